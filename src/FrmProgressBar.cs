/*
 * Performs one FTP download in a small modal dialog, then reports the outcome in a message box
 * when the dialog closes. The five-argument constructor stores the display name, local folder,
 * remote path, sign and flag. The work starts in the Shown handler and runs synchronously. strFlag
 * chooses between two download-and-extract sequences and a plain download that records the saved
 * path in a text file picked by strSign. strTagTxt carries the result text from the Shown handler
 * to FormClosed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using LibUtil;
using System.Configuration;

namespace ObvoVio
{
    public class FrmProgressBar : Form
    {
        /// <summary>
        /// FTP credentials and folder names are read from the app config in the same way as in
        /// FrmFtp.
        /// </summary>
        private string ftpServerIp = ConfigurationSettings.AppSettings["ftpServerIp"];
        private string ftpUserId = ConfigurationSettings.AppSettings["ftpUserId"];
        private string ftpPassword = ConfigurationSettings.AppSettings["ftpPassword"];
        private string remotingFolder = ConfigurationSettings.AppSettings["remotingFolder"];
        private string remotingFolderData = ConfigurationSettings.AppSettings["remotingFolderData"];
        private string remotingFolderUpdateData = ConfigurationSettings.AppSettings["remotingFolderUpdateData"];
        private string localFolder = ConfigurationSettings.AppSettings["localFolder"];
        private string port = ConfigurationSettings.AppSettings["port"];
        private Label lblMsg;
        private string localSetupFolder = ConfigurationSettings.AppSettings["localSetupFolder"];
        /// <summary>
        /// Filled by the five-argument constructor; with the parameterless constructor they stay
        /// empty strings.
        /// </summary>
        public string strSign = "";
        public string strPath = "";
        public string strName = "";
        public string fileName = "";
        public string strFlag = "";
        /// <summary>
        /// Written by the Shown handler and shown by FormClosed. It stays empty after a successful
        /// plain download, so the final message then shows only the name.
        /// </summary>
        private string strTagTxt = "";

        private ProgressBar pgBarShow;

        private IContainer components = null;
        public FrmProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// name is the display name and local archive name, path is the local folder, and filename
        /// is the full remote path.
        /// </summary>
        public FrmProgressBar(string name, string path, string filename,string sign,string flag)
        {
            InitializeComponent();
            strName = name;
            strPath = path;
            fileName = filename;
            strSign = sign;
            strFlag = flag;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgressBar));
            this.pgBarShow = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.pgBarShow.BackColor = System.Drawing.Color.Blue;
            this.pgBarShow.ForeColor = System.Drawing.Color.Red;
            this.pgBarShow.Location = new System.Drawing.Point(0x2c, 0x22);
            this.pgBarShow.Name = "pgBarShow";
            this.pgBarShow.Size = new System.Drawing.Size(0xf5, 0x17);
            this.pgBarShow.Style = ProgressBarStyle.Continuous;
            this.pgBarShow.TabIndex = 1;
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0xff);
            this.lblMsg.Location = new System.Drawing.Point(0x66, 0x13);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0x71, 12);
            this.lblMsg.TabIndex = 8;
            this.lblMsg.Text = "正在下载...请稍等!";
            this.lblMsg.Visible = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x160, 0x5c);
            base.ControlBox = false;
            base.Controls.Add(this.lblMsg);
            base.Controls.Add(this.pgBarShow);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmProgressBar";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmProgressBar";
            base.TopMost = true;
            base.Load += new System.EventHandler(this.FrmProgressBar_Load);
            base.Shown += new System.EventHandler(this.FrmProgressBar_Shown);
            base.FormClosed += new FormClosedEventHandler(this.FrmProgressBar_FormClosed);
            base.FormClosing += new FormClosingEventHandler(this.FrmProgressBar_FormClosing);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        #region Load and Shown 事件

        private void FrmProgressBar_Load(object sender, EventArgs e)
        {
            // The title shows the file name followed by a "downloading" notice.
            this.Text = string.Format("{0}{1}", strName, "正在下载中...");          
        }

        /// <summary>
        /// Shown fires once, after the dialog is first displayed, so the dialog is visible before
        /// the blocking download starts.
        /// </summary>
        private void FrmProgressBar_Shown(object sender, EventArgs e)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                //文件下载                
                bool result ;
                // After the first download, the setup folder on ObvoVio.strDrive is created if
                // needed and the archive is extracted there. Two fixed archives from the data and
                // update folders are then downloaded and extracted in turn. The nesting stops at
                // the first failing step and records a failure text.
                if (strFlag == "YJSJ")//下载地图文件
                {
                    result = ftpClient.Download(strPath, fileName, lblMsg);
                    if (result)
                    {
                        // Opacity 0 hides the dialog but keeps it open until Close runs.
                        this.Opacity = 0;
                        if (WinRARCSharp.Exists())
                        {
                            //判断本地目录是否已经创建
                            if (!Directory.Exists(ObvoVio.strDrive + ":\\" + localSetupFolder))
                            {
                                Directory.CreateDirectory(ObvoVio.strDrive + ":\\" + localSetupFolder);
                            }
                            // unCompressRAR receives the setup folder, the local download folder
                            // with a trailing "/", and the archive name.
                            if (WinRARCSharp.unCompressRAR(ObvoVio.strDrive + ":\\" + this.localSetupFolder, strPath + "/", strName))
                            {
                                if (ftpClient.Download(strPath, remotingFolderData + "/FenleRex.rar", pgBarShow))
                                {
                                    if (WinRARCSharp.unCompressRAR(ObvoVio.strDrive + ":\\" + this.localSetupFolder, strPath + "/", "FenleRex.rar"))
                                    {
                                        // The && means the archive is only extracted when its
                                        // download succeeded.
                                        if (ftpClient.Download(strPath, remotingFolderUpdateData + "/17版.rar", pgBarShow)
                                            && WinRARCSharp.unCompressRAR(ObvoVio.strDrive + ":\\" + this.localSetupFolder, strPath + "/", "17版.rar"))
                                        {
                                            strTagTxt = "安装成功！";
                                        }
                                        else
                                        {
                                            strTagTxt = "安装失败！";
                                        }
                                    }
                                    else
                                    {
                                        strTagTxt = "安装失败！";
                                    }
                                }
                                else
                                {
                                    strTagTxt = "安装失败！";
                                }
                            }
                            else
                            {
                                strTagTxt = "安装失败！";
                            }
                        }
                        else
                        {
                            strTagTxt = string.Format("{0}","安装失败，请先下载WinRAR软件！");
                        }                      
                    }
                    else
                    {
                        strTagTxt = string.Format("{0}{1}", strName, "下载失败，请检查网络连接！");
                    } 
                    this.Close();
                    return;
                }
                // Works like the branch above with a single archive, but the setup folder is never
                // created here. If it is missing, a device connection message is recorded instead.
                if (strFlag == "ZLGX")//资料更新
                {
                    result = ftpClient.Download(strPath, fileName, pgBarShow);
                    if (result)
                    {
                        this.Opacity = 0;
                        if (WinRARCSharp.Exists())
                        { 
                            if (System.IO.Directory.Exists(ObvoVio.strDrive + ":\\" + this.localSetupFolder))
                            {
                                if (WinRARCSharp.unCompressRAR(ObvoVio.strDrive + ":\\" + this.localSetupFolder, strPath + "/", strName))
                                {
                                    strTagTxt = string.Format("{0}", "安装成功！");
                                }
                                else
                                {
                                    strTagTxt = string.Format("{0}", "安装失败！");
                                }
                            }
                            else
                            {
                                strTagTxt = string.Format("{0}", "请检查设备连接是否正常！");
                            }
                        }
                        else
                        {
                            strTagTxt = string.Format("{0}", "安装失败，请先下载WinRAR软件！！");
                        }
                    }
                    else
                    {
                        strTagTxt = string.Format("{0}{1}", strName, "下载失败，请检查网络连接！");
                    }
                    this.Close();
                    return;
                }
                //软件下载                
                result = ftpClient.Download(strPath, fileName, lblMsg);
                bool sign = false;                
                if (result)
                {
                    //将下载的路径写进文件
                    if(this.strSign == "soft")
                    { sign = LibUtil.FileIO.writeFile(Application.StartupPath + "/SoftDownPath.txt", strPath + "/" + strName); }
                    else
                    {
                        if(this.strSign == "data")
                        sign = LibUtil.FileIO.writeFile(Application.StartupPath + "/DataDownPath.txt", strPath + "/" + strName);                    
                    }
                    if (this.strSign == "mdb")
                    { sign = LibUtil.FileIO.writeFile(Application.StartupPath + "/MdbDownPath.txt", strPath + "/" + strName); }
                    this.Opacity = 0;
                }
                else
                {
                    strTagTxt = string.Format("{0}{1}", strName, "下载失败，请检查网络连接！");                    
                }
                // Closing raises FormClosed, which shows the result.
                this.Close(); 
               
            }
            catch (Exception ex)
            {
                // Any exception is reported here. Close then raises FormClosed, which shows a
                // second box with the name and whatever strTagTxt holds.
                DialogResult result = MessageBox.Show(string.Format("{0}{1}", strName, "下载失败，请检查网络连接！" + ex.Message.ToString()), "道道通助手：",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
        } 
        #endregion

        /// <summary>
        /// Runs on every close path and shows the name followed by the result text, even when that
        /// text is empty.
        /// </summary>
        private void FrmProgressBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            MessageBox.Show(string.Format("{0}{1}", strName, strTagTxt), "道道通助手：",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void FrmProgressBar_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
