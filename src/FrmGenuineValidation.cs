using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using LibUtil;

namespace ObvoVio
{
    /// <summary>
    /// 正版验证：把设备安装目录中的序列号和激活码文件与由磁盘卷序列号算出的值比较。
    /// </summary>
    public class FrmGenuineValidation : Form
    {
        private string localSetupFolder = ConfigurationSettings.AppSettings["localSetupFolder"];
        private string SerialID = ConfigurationSettings.AppSettings["SerialID"];
        private string ActivationCode = ConfigurationSettings.AppSettings["ActivationCode"];
        private Label lblResult;
        private IContainer components = null;

        public FrmGenuineValidation()
        {
            InitializeComponent();
            string folder = ObvoVio.strDrive + ":/" + localSetupFolder;
            if (!Directory.Exists(folder))
            {
                lblResult.Text = "你还未安装道道通导航软件！";
            }
            else if (!File.Exists(folder + "/" + SerialID) || !File.Exists(folder + "/" + ActivationCode))
            {
                lblResult.Text = "你的导航软件还未激活！";
            }
            else
            {
                // 序列号取自主窗口读出的磁盘卷序列号
                ObvoVio main = (ObvoVio)Application.OpenForms["ObvoVio"];
                string strDes = DES.getStrDes(main.GetDriverNumber(ObvoVio.strDrive));
                if (FileIO.readFile(folder + "/" + SerialID) == strDes && FileIO.readFile(folder + "/" + ActivationCode) == DES.getRNum(strDes))
                {
                    lblResult.Text = "验证通过，你的导航软件是正版软件！";
                }
                else
                {
                    lblResult.Text = "验证失败，你的导航软件不是正版软件！";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.lblResult.Name = "lblResult";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGenuineValidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(652, 265);
            this.Controls.Add(this.lblResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmGenuineValidation";
            this.Text = "FrmGenuineValidation";
            this.ResumeLayout(false);
        }
    }
}
