using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObvoVio
{
    /// <summary>
    /// 首页：显示主窗口维护的欢迎语和磁盘信息 ObvoVio.strMsg，每秒刷新一次。
    /// </summary>
    public class FrmWelcome : Form
    {
        private Label lblMsg;
        private Timer timerMsg;
        private IContainer components = null;

        public FrmWelcome()
        {
            InitializeComponent();
        }

        private void FrmWelcome_Load(object sender, EventArgs e)
        {
            timerMsg_Tick(sender, e);
            timerMsg.Start();
        }

        private void timerMsg_Tick(object sender, EventArgs e)
        {
            lblMsg.Text = "" != ObvoVio.strMsg ? ObvoVio.strMsg : "欢迎使用道道通导航助手！\n\n请连接导航设备。";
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
            this.components = new System.ComponentModel.Container();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timerMsg = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Padding = new System.Windows.Forms.Padding(20);
            // 
            // timerMsg
            // 
            this.timerMsg.Interval = 1000;
            this.timerMsg.Tick += new System.EventHandler(this.timerMsg_Tick);
            // 
            // FrmWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(652, 265);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWelcome";
            this.Text = "FrmWelcome";
            this.Load += new System.EventHandler(this.FrmWelcome_Load);
            this.ResumeLayout(false);
        }
    }
}
