/*
 * Splash form: each timer tick advances the progress bar one step, draws the percentage over it
 * and shows a randomly chosen status message. When the bar reaches its maximum, the timer stops,
 * the form hides and the ObvoVio form opens modally.
 */
using System;
using System.Drawing;

using System.Windows.Forms;


namespace ObvoVio
{
    public partial class FrmLoading : Form
    {
        public FrmLoading()
        {
            InitializeComponent();
        }

        #region 公共方法
        public void up()
        {

            // Refreshing first repaints the bar, wiping the previous tick's text before the new
            // percentage is drawn.
            progressBar1.Refresh();
            // Integer arithmetic: a value of 37 with a maximum of 100 gives 37%.
            string text = progressBar1.Value * 100 / progressBar1.Maximum + "%";
            Font font = new Font("微软雅黑", 10f, FontStyle.Regular);
            PointF PointF = new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 10);
            using (Graphics graphics = progressBar1.CreateGraphics())
            {
                graphics.DrawString(text, font, System.Drawing.Brushes.Black, PointF);
            }
            font.Dispose();
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (progressBar1.Value == progressBar1.Maximum)
            {
                lblLoadMsg.Text="加载完成";
                // Disabling the timer before ShowDialog matters because ShowDialog blocks inside
                // this handler while its message loop would keep delivering ticks.
                timer1.Enabled = false;
                this.Hide();
                ObvoVio f = new ObvoVio();
                f.ShowDialog();
            }
            else
            {
                // Step is 1, so with the default maximum of 100 the bar fills after 100 ticks.
                progressBar1.PerformStep();
                up();

                string str = null;
                for (int i = 0; i < 5; i++)
                {
                    str = str + i + ",";
                }
                str = str.Substring(0, str.Length - 1);
                // str is 0,1,2,3,4 here, so the split yields the five strings 0 through 4.
                String[] temp = str.Split(",".ToCharArray(), str.Length);
                Random rd = new Random((int)DateTime.Now.Ticks);
                // rd.Next(5) picks an index from 0 to 4, which selects one of the five status
                // messages.
                switch (Convert.ToInt32(temp[rd.Next(temp.Length)]))
                {
                    case 0:
                        lblLoadMsg.Text = "正在检测设备连接...";
                        break;
                    case 1:
                        lblLoadMsg.Text = "正在检测网络连接...";
                        break;
                    case 2:
                        lblLoadMsg.Text = "正在检测远程数据库连接...";
                        break;
                    case 3:
                        lblLoadMsg.Text = "正在加载数据...";
                        break;
                    case 4:
                        lblLoadMsg.Text = "正在启动中...";
                        break;
                }
            }

        }
    }
}
