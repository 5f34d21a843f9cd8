using System.Drawing;
using System.Windows.Forms;

namespace LibUtil
{
    /// <summary>
    /// 页面加载时盖在面板上的半透明遮罩层
    /// </summary>
    public class OpaqueCommand
    {
        private OpaqueLayer layer = null;

        /// <summary>
        /// 显示遮罩层
        /// </summary>
        /// <param name="control">被遮住的控件</param>
        /// <param name="alpha">透明度 0-255</param>
        /// <param name="isShowLoadingImage">是否显示"正在加载"的提示</param>
        public void ShowOpaqueLayer(Control control, int alpha, bool isShowLoadingImage)
        {
            if (layer == null)
            {
                layer = new OpaqueLayer();
                control.Controls.Add(layer);
            }
            layer.BackColor = Color.FromArgb(alpha, Color.Black);
            layer.Text = isShowLoadingImage ? "正在加载..." : "";
            layer.Dock = DockStyle.Fill;
            layer.BringToFront();
            layer.Visible = true;
            layer.Refresh();
        }

        /// <summary>
        /// 隐藏遮罩层
        /// </summary>
        public void HideOpaqueLayer()
        {
            if (layer != null)
            {
                layer.Visible = false;
            }
        }

        private class OpaqueLayer : Control
        {
            public OpaqueLayer()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                ForeColor = Color.White;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
