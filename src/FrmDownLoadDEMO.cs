/*
 * Checks a removable drive for the software folder, reads the serial number from its activation
 * file, asks the update service and a remote XML file whether a newer map exists, and installs it.
 * Device-change messages in DefWndProc and the timer1 poll both run that check, and both fill the
 * shared fields strDrive, strSerial and sMapVer that later steps read. The upgrade button either
 * unpacks an archive already recorded in a local text file or downloads one with WebClient. The
 * completion handler records the download and runs setupBRILERO on the window thread. After
 * unpacking, timer2 polls the order until an activation code can be written back to the drive.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ObvoVio.BRILEROUpdate;
using System.Net;
using System.Threading;
using System.Xml;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ObvoVio
{
    public class FrmDownLoadDEMO : Form
    {
        /// <summary>
        /// Holds the two timers, the error provider and the context menu created in
        /// InitializeComponent, so Dispose can release them together.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Fixed-size record read by GetSoftVer. Under the struct's default Ansi marshaling each
        /// char takes one byte, so three 100-element arrays make Marshal.SizeOf return 300.
        /// </summary>
        public struct student
        {
            //字符数组，长度确保为100，占据100*1个字节的空间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] s1;
            //同上
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] s2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] s3;
            //构造函数以使用默认参数，这里不是必须的
            public student(char[] str1, char[] str2, char[] str3)
            {
                s1 = str1;
                s2 = str2;
                s3 = str3;
            }
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        /// <summary>
        /// Polls for a removable drive at the default 100 ms interval. Load starts it, a finished
        /// version check stops it, and removal handling starts it again.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shows one row per download. Each row is also kept in the matching SynFileInfo.RowObject,
        /// so the progress handler can write to its cells.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDownLoad;
        private System.Windows.Forms.Label lblDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblUSBMessage;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnDownAndUpdate;
        private System.Windows.Forms.ToolStripMenuItem 打开文件ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 打开文件夹ToolStripMenuItem;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Ticks once a second after a successful install, to poll the order for an activation
        /// code.
        /// </summary>
        private System.Windows.Forms.Timer timer2;

        private long filelength1;
        private long filelength2;
        /// <summary>
        /// Local path of the downloaded archive. AddBatchDownload sets it, the completion handler
        /// writes it into the record file, and setupBRILERO unpacks it.
        /// </summary>
        private string dest1;
        /// <summary>
        /// Archive URL, chosen by map family in AddBatchDownload. It keeps its previous value when
        /// sMapVer is empty there.
        /// </summary>
        private string sour1;
        /// <summary>
        /// Service client, created anew before each version or order check.
        /// </summary>
        private BRILEROUpdateService pndUpdate;
        /// <summary>
        /// Downloads still in progress. AddBatchDownload fills it and the completion handler
        /// removes each finished item. Recording and installing start only when it becomes empty.
        /// </summary>
        private List<SynFileInfo> m_SynFileInfoList;
        public SetUpBRILEROUpdate updateBRILERO;

        /// <summary>
        /// Kept ending in a backslash so a file name can be appended directly; button4_Click keeps
        /// this rule when the user picks another folder.
        /// </summary>
        private string filepath = @"D:\Downloads\";                                  //下载到本地的目录
        /// <summary>
        /// Record files beside the executable, one per map family. Each holds the archive path and
        /// its version joined by '-', written by the completion handler and split by readTxtFile.
        /// </summary>
        private string strDataPath_00 = "DataPath00.txt";
        private string strDataPath_10 = "DataPath10.txt";
        /// <summary>
        /// Record file for the current family, set just before each read or write.
        /// </summary>
        private string strDataPath = "";
        /// <summary>
        /// Archive for family "00"; every other family downloads remotingFolderH. The local copy is
        /// always named after the last '/' of this first URL.
        /// </summary>
        private string remotingFolder = "http://www.mapupdate.example:722/DDTMAP/FenleRex.rar";
        private string remotingFolderH = "http://www.mapupdate.example:722/DDTMAP/FenleRexH.rar";
        /// <summary>
        /// Server root. GetWebXmlValue appends the path of the update XML to it.
        /// </summary>
        private string strUrl = "http://www.mapupdate.example:722/";
        /// <summary>
        /// Folder on the device that marks it as carrying the software. Installation deletes it,
        /// recreates it and unpacks into it.
        /// </summary>
        private string localSetupFolder = "FenleRex";
        private string VersionsInfo = "ueconfig.dat";
        private string SerialID = "SerialID.txt";
        /// <summary>
        /// Activation file inside localSetupFolder. GetMapVer reads it and CreateActiveCodeFile
        /// rewrites it.
        /// </summary>
        private string ActivationCode = "cda.dat";
        private string strPath = "";
        /// <summary>
        /// Current drive letter without colon or backslash, such as "E". Paths are built as
        /// strDrive + ":\" + folder. AddVolumes, the arrival handler and timer1 all write it.
        /// </summary>
        public static string strDrive = "";
        /// <summary>
        /// Ready drive letters seen on arrival, each stored once. RemoveVolumes takes them out
        /// again.
        /// </summary>
        private ArrayList alist = new ArrayList();
        /// <summary>
        /// Drive chosen on arrival because it holds localSetupFolder. It is cleared on any removal.
        /// </summary>
        private string sUSB = "";
        private string sSerialID = "";
        /// <summary>
        /// Serial text read by GetMapVer from the activation file. An empty value blocks the
        /// version check and the order polling.
        /// </summary>
        private string strSerial = "";
        private string strActive = "";
        /// <summary>
        /// Map version reported by the service for the serial. Characters 8 and 9 select the map
        /// family ("00", "10" or other), so the string needs at least ten characters wherever
        /// Substring(8, 2) is applied.
        /// </summary>
        private string sMapVer = "";
        /// <summary>
        /// Newest version read from the remote XML. It is compared with sMapVer and passed to the
        /// purchase page.
        /// </summary>
        private string sWebMapVer = "";
        public static string strUserName = "";
        private static bool flag1 = true;
        private static bool flag2 = true;
        /// <summary>
        /// Counts ready drives seen by AddVolumes; it is only ever incremented.
        /// </summary>
        private static int n = 0;
        /// <summary>
        /// Disk-space summary built on arrival. Removal resets it to a welcome text, or to empty
        /// when no user name is set.
        /// </summary>
        public static string strMsg = "";
        /// <summary>
        /// Fixed once per run from the start time: 17 digits (a 4-digit year, then month, day,
        /// hour, minute and second with 2 digits each, then 3 digits of milliseconds). The purchase
        /// page receives it and timer2 polls it.
        /// </summary>
        public static string strOrderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
        /// <summary>
        /// Becomes non-empty only when every download has finished; setupBRILERO installs only
        /// then.
        /// </summary>
        public string str;
        private long KB = 1024;
        public static string t1;
        public static string t2;
        public static string t3;
        public static string strTag = "";

        #region Win32 API declare
        //移动窗口
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// Reports whether Windows sees a network connection. It says nothing about whether the
        /// update server answers.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);
        #endregion

        #region usb
        /// <summary>
        /// Common header of device-change payloads. It is read first so dbch_devicetype can be
        /// checked before the same buffer is read as the larger volume struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_HDR
        {
            public uint dbch_size;
            public uint dbch_devicetype;
            public uint dbch_reserved;
        }
        /// <summary>
        /// Volume payload. In dbcv_unitmask, bit 0 stands for drive A, bit 1 for B, and so on;
        /// GetVolumes turns the mask into letters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_VOLUME
        {
            public uint dbcv_size;
            public uint dbcv_devicetype;
            public uint dbcv_reserved;
            public uint dbcv_unitmask;
            public ushort dbcv_flags;
        }

        #endregion

        #region constructor
        //定义委托
        /// <summary>
        /// 这里就是一个线程中不能在其他线程访问另外一个线程创建的内容，
        /// 否则会出现“线程间操作无效: 从不是创建控件的线程访问它。”
        /// 这样的错误，有些人可以通过设置控件中的 checkForillegalCrossThread Calls属性为true
        /// 来关闭安全机制，使其支持线程的操作。
        /// 其实是在更新界面的方法中使用委托，而不是强行的不支持线程的操作。
        /// </summary>
        /// <param name="msg"></param>
        public delegate void SetUpBRILEROUpdate(string msg);

        /// <summary>
        /// The controls must exist before the text box can show the default download folder, so
        /// InitializeComponent runs first.
        /// </summary>
        public FrmDownLoadDEMO()
        {
            InitializeComponent();
            this.m_SynFileInfoList = new List<SynFileInfo>();

            this.textBox2.Text = this.filepath;
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Releases the component container (timers, error provider, menu) only on explicit
        /// disposal, then lets the base form free the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the window. panel1 (download grid) and panel2 (folder choice) share one
        /// position, with panel1 hidden; panel3 sits over them; the upgrade button starts hidden
        /// until a device check finds a newer map. timer2 gets a 1000 ms interval and timer1 keeps
        /// the default. The Load and FormClosing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownLoadDEMO));
            this.panel2 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDownLoad = new System.Windows.Forms.DataGridView();
            this.lblDown = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblUSBMessage = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnDownAndUpdate = new System.Windows.Forms.Button();
            this.打开文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownLoad)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(37, 146);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(434, 93);
            this.panel2.TabIndex = 29;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button4.Location = new System.Drawing.Point(319, 9);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(81, 24);
            this.button4.TabIndex = 7;
            this.button4.Text = "更改路径";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox2.Location = new System.Drawing.Point(126, 8);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(187, 25);
            this.textBox2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "由于数据文件较大,您可以更改临时文件路径以便临时存储下载文件.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "临时文件路径：";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel6});
            this.statusStrip1.Location = new System.Drawing.Point(0, 303);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(526, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(176, 17);
            this.toolStripStatusLabel1.Text = "示例导航软件";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(161, 17);
            this.toolStripStatusLabel5.Text = "    网址：http://www.mapupdate.example";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(174, 17);
            this.toolStripStatusLabel4.Text = "         客服电话：4000000000";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(131, 17);
            this.toolStripStatusLabel6.Text = "toolStripStatusLabel6";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVersion.Location = new System.Drawing.Point(3, 17);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(435, 50);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "正在验证您的设备连接中...";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.dgvDownLoad);
            this.panel1.Controls.Add(this.lblDown);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Location = new System.Drawing.Point(37, 146);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(434, 92);
            this.panel1.TabIndex = 28;
            this.panel1.Visible = false;
            // 
            // dgvDownLoad
            // 
            this.dgvDownLoad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDownLoad.Location = new System.Drawing.Point(0, 0);
            this.dgvDownLoad.Name = "dgvDownLoad";
            this.dgvDownLoad.RowTemplate.Height = 23;
            this.dgvDownLoad.Size = new System.Drawing.Size(434, 92);
            this.dgvDownLoad.TabIndex = 16;
            // 
            // lblDown
            // 
            this.lblDown.Location = new System.Drawing.Point(386, 66);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(48, 23);
            this.lblDown.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(23, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 23);
            this.label3.TabIndex = 12;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(27, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(353, 22);
            this.progressBar1.TabIndex = 15;
            this.progressBar1.Visible = false;
            // 
            // lblUSBMessage
            // 
            this.lblUSBMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblUSBMessage.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblUSBMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblUSBMessage.Location = new System.Drawing.Point(29, 7);
            this.lblUSBMessage.Name = "lblUSBMessage";
            this.lblUSBMessage.Size = new System.Drawing.Size(302, 20);
            this.lblUSBMessage.TabIndex = 25;
            this.lblUSBMessage.Text = "正在验证您的设备是否连接...";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblVersion);
            this.groupBox1.Location = new System.Drawing.Point(30, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 70);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前状态";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnDownAndUpdate
            // 
            this.btnDownAndUpdate.FlatAppearance.BorderSize = 0;
            this.btnDownAndUpdate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDownAndUpdate.Location = new System.Drawing.Point(367, 244);
            this.btnDownAndUpdate.Name = "btnDownAndUpdate";
            this.btnDownAndUpdate.Size = new System.Drawing.Size(104, 46);
            this.btnDownAndUpdate.TabIndex = 26;
            this.btnDownAndUpdate.Text = "一键升级";
            this.btnDownAndUpdate.UseVisualStyleBackColor = false;
            this.btnDownAndUpdate.Visible = false;
            this.btnDownAndUpdate.Click += new System.EventHandler(this.btnDownAndUpdate_Click);
            // 
            // 打开文件ToolStripMenuItem
            // 
            this.打开文件ToolStripMenuItem.Name = "打开文件ToolStripMenuItem";
            this.打开文件ToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开文件ToolStripMenuItem,
            this.打开文件夹ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(69, 48);
            // 
            // 打开文件夹ToolStripMenuItem
            // 
            this.打开文件夹ToolStripMenuItem.Name = "打开文件夹ToolStripMenuItem";
            this.打开文件夹ToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(30, 139);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(441, 100);
            this.panel3.TabIndex = 32;
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FrmDownLoadDEMO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 325);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblUSBMessage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDownAndUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmDownLoadDEMO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "道道通一键升级助手V0.1";
            this.Load += new System.EventHandler(this.FrmDownLoadDEMO_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDownLoadDEMO_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownLoad)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region usb
        /// <summary>
        /// Handles WM_DEVICECHANGE (0x219). On arrival (0x8000) of a non-network volume it records
        /// the ready letters, picks the one holding localSetupFolder, summarizes its space, reads
        /// the serial and compares versions. On removal (0x8004) it forgets the letters and
        /// restarts the timer1 poll.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x219)
            {
                // 设备事件
                // 系统事件 : 当设备状态发生变化时发送
                switch (m.WParam.ToInt32())
                {
                    case 0x8000:        // 设备插入
                        DEV_BROADCAST_HDR bdhdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                        // Type 2 is a logical volume. For any other device type only the header is
                        // read and nothing else happens.
                        if (bdhdr.dbch_devicetype == 2)                // 设备类型为 logical volume
                        {
                            // The same pointer is read as the larger volume struct only after the
                            // header confirmed it holds one.
                            DEV_BROADCAST_VOLUME bdvol = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                            if (bdvol.dbcv_flags == 0)    // dbcv_flags == 0 标识 CD、DVD、移动设备等，dbcv_flags = 1 标识网络映射驱动器
                            {
                                lblUSBMessage.Text = "设备正在连接中...";
                                lblVersion.Text = "设备正在连接中...";
                                // Adds every ready letter from the mask to alist. The scan below
                                // then picks the device.
                                AddVolumes(GetVolumes(bdvol.dbcv_unitmask));
                                btnDownAndUpdate.Enabled = true;

                                // With several ready drives, the loop keeps the last entry in
                                // alist that has localSetupFolder. If no drive has it, sUSB keeps
                                // whatever it held before.
                                if (alist.Count == 1)
                                {
                                    // DriveInfo accepts a bare letter such as "E". The folder path
                                    // below adds ":\" itself.
                                    DriveInfo driveinfo = new System.IO.DriveInfo(alist[0].ToString());
                                    if (driveinfo.IsReady)
                                    {
                                        if (Directory.Exists(alist[0].ToString() + @":\" + localSetupFolder))
                                        {
                                            sUSB = alist[0].ToString();
                                        }
                                    }
                                }
                                else if (alist.Count > 1)
                                {
                                    for (int i = 0; i < alist.Count; i++)
                                    {
                                        DriveInfo driveinfo = new System.IO.DriveInfo(alist[i].ToString());
                                        if (driveinfo.IsReady)
                                        {
                                            if (Directory.Exists(alist[i].ToString() + @":\" + localSetupFolder))
                                            {
                                                sUSB = alist[i].ToString();
                                            }
                                        }
                                    }
                                }

                                if (sUSB != "")
                                {
                                    strDrive = sUSB;

                                    System.IO.DriveInfo driveinfo = new System.IO.DriveInfo(sUSB);

                                    // 该返回值表示此磁盘上的总可用空间大小(以字节为单位)。 
                                    float totalBytes = driveinfo.TotalSize;
                                    // 该返回值表示驱动器上可用空闲空间的总大小，以字节为单位。
                                    float totalFreeSpace = driveinfo.TotalFreeSpace;

                                    strMsg = "以下是你当前" + "磁盘信息：" + "\n\n";

                                    // Sizes are shown in MB with two decimals, or in KB below 1
                                    // MB. Example: 1,572,864 free bytes gives 1 whole MB and a
                                    // remainder of 524,288; that times 100, divided by 1,048,576,
                                    // is 50, so the text is "1.50MB".
                                    if ((driveinfo.TotalFreeSpace / KB / KB) <= 0)
                                    {
                                        strMsg += "\n\n" + "磁盘剩余容量：" + (driveinfo.TotalFreeSpace / KB).ToString() + "KB";
                                    }
                                    else
                                    {
                                        strMsg += "\n\n" + "磁盘剩余容量：" + (driveinfo.TotalFreeSpace / KB / KB).ToString() + "." + (driveinfo.TotalFreeSpace % (KB * KB) * 100 / (KB * KB)).ToString("00") + "MB";
                                    }
                                    // Used space is total minus free, formatted the same way.
                                    if (((driveinfo.TotalSize - driveinfo.TotalFreeSpace) / KB / KB) <= 0)
                                    {
                                        strMsg = strMsg + "\n\n" + "磁盘已用容量：" + ((driveinfo.TotalSize - driveinfo.TotalFreeSpace) / KB).ToString() + "KB";
                                    }
                                    else
                                    {
                                        strMsg = strMsg + "\n\n" + "磁盘已用容量：" + ((driveinfo.TotalSize - driveinfo.TotalFreeSpace) / KB / KB).ToString() + "." + ((driveinfo.TotalSize - driveinfo.TotalFreeSpace) % (KB * KB) * 100 / (KB * KB)).ToString("00") + "MB";
                                    }
                                    if ((driveinfo.TotalSize / KB / KB) <= 0)
                                    {
                                        strMsg = strMsg + "\n\n" + "总容量：" + (driveinfo.TotalSize / KB).ToString() + "KB";
                                    }
                                    else
                                    {
                                        strMsg = strMsg + "\n\n" + "总容量：" + (driveinfo.TotalSize / KB / KB).ToString() + "." + (driveinfo.TotalSize % (KB * KB) * 100 / (KB * KB)).ToString("00") + "MB";
                                    }
                                    if (driveinfo.IsReady)
                                    {
                                        lblUSBMessage.Text = "设备连接成功:" + sUSB;
                                        lblVersion.Text = "设备连接成功,正在验证中...";

                                        // Windows accepts '/' as a path separator, so this tests
                                        // the same folder as the backslash form above.
                                        if (Directory.Exists(sUSB + ":/" + localSetupFolder))
                                        {
                                            if (System.IO.File.Exists(sUSB + ":/" + localSetupFolder + "/" + ActivationCode))
                                            {
                                                // Fills strSerial and strActive from the activation
                                                // file. If the file cannot be read, they keep their
                                                // earlier values.
                                                GetMapVer(sUSB + ":/" + localSetupFolder + "/" + ActivationCode);
                                                lblVersion.Text = "序列号:" + strSerial;
                                                if (strSerial != "")
                                                {
                                                    // The default MapVer is fetched first. It is
                                                    // replaced below once the family in sMapVer is
                                                    // known.
                                                    sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");

                                                    pndUpdate = new BRILEROUpdateService();
                                                    // CheckVerInfo fills sMapVer by reference. An empty
                                                    // return means success; any other text is shown as
                                                    // the status.
                                                    string str = pndUpdate.CheckVerInfo(strSerial, ref sMapVer);
                                                    if (str == "")
                                                    {
                                                        if (sMapVer != "")
                                                        {                                                                
                                                            // Characters 8 and 9 select the remote attribute:
                                                            // "10" reads MapVer10, while "00" and anything else
                                                            // read MapVer.
                                                            string temp = sMapVer.Substring(8, 2);
                                                            if (temp == "00")
                                                            {
                                                              sWebMapVer =  GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                                                            }
                                                            else if (temp == "10")
                                                            {
                                                              sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer10");
                                                            }
                                                            else
                                                            {
                                                                sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                                                            }
                                                        }
                                                        // Polling stops as soon as the service has answered,
                                                        // whatever the comparison gives.
                                                        timer1.Enabled = false;
                                                        string compareResult = pndUpdate.GetNewCompareTwoMapVer(sMapVer, sWebMapVer);
                                                        
                                                        // An empty comparison result leaves the status as it
                                                        // is and the button hidden.
                                                        if (compareResult != "")
                                                        {
                                                            //--------正常的地图版本小于0或者大于1--------
                                                            switch (compareResult)
                                                            {
                                                                case "0":
                                                                    lblVersion.Text = "您当前的版本已是最新版本，无需升级！";
                                                                    break;
                                                                case "1":
                                                                    lblVersion.Text = "您当前的版本已是最新版本，无需升级！";
                                                                    break;
                                                                // Any other result means an upgrade is available.
                                                                // The current version is appended to the status and
                                                                // the upgrade button is revealed.
                                                                default:
                                                                    lblVersion.Text += ",版本号:" + sMapVer + ",可以免费升级至最新版本！";
                                                                    panel3.Visible = false;
                                                                    btnDownAndUpdate.Visible = true;
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        lblVersion.Text = str;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                lblVersion.Text = "没有找到道道通地图数据！";
                                                panel3.Visible = true;
                                            }
                                        }
                                        else
                                        {
                                            lblVersion.Text = "请先安装道道通软件！";
                                            panel3.Visible = true;
                                        }
                                    }

                                }

                            }

                            break;
                        }
                        break;
                    // On removal, letters are dropped only for non-network volumes. The status
                    // still resets and polling restarts for any removed volume.
                    case 0x8004:        // 设备移除
                        if (((DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR))).dbch_devicetype == 2)                // 设备类型为 logical volume
                        {
                            DEV_BROADCAST_VOLUME bdvol = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                            if (bdvol.dbcv_flags == 0)
                            {
                                RemoveVolumes(GetVolumes(bdvol.dbcv_unitmask));
                            }
                            lblUSBMessage.Text = "设备未连接";
                            lblVersion.Text = "";
                            panel3.Visible = true;
                            timer1.Enabled = true;
                        }
                        break;
                }
            }
            // Always passes the message on, so default processing still happens.
            base.DefWndProc(ref m);

        }


        /// <summary>
        /// Turns a drive bit mask into letters, lowest bit first. Example: mask 0x14 has bits 2 and
        /// 4 set, which gives C and E.
        /// </summary>
        public static char[] GetVolumes(uint Mask)
        {
            List<char> volumes = new List<char>();

            for (int i = 0; i < 32; i++)
            {
                // 2 to the power i as an unsigned mask. Even for i = 31, the value 2147483648 fits
                // in uint.
                uint n = (uint)Math.Pow(2, i);

                if ((n & Mask) == n)
                {
                    volumes.Add((char)('A' + i));
                }
            }

            return volumes.ToArray();
        }

        /// <summary>
        /// Records each ready letter in alist once. strDrive ends up holding the last letter of the
        /// array, whether or not that drive was ready. A DriveInfo failure stops the loop and shows
        /// a warning.
        /// </summary>
        public void AddVolumes(char[] Volumes)
        {
            try
            {
                foreach (char letter in Volumes)
                {
                    strDrive = letter.ToString();
                    System.IO.DriveInfo di = new System.IO.DriveInfo(strDrive);
                    if (di.IsReady)
                    {
                        n++;
                        if (!alist.Contains(strDrive))
                        {
                            alist.Add(strDrive);
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请检查移动设备是否连接正常！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// For every removed letter it clears strDrive and sUSB, even when the removed drive was
        /// not the chosen one. It also resets the status labels and restarts polling.
        /// </summary>
        public void RemoveVolumes(char[] Volumes)
        {
            foreach (char drive in Volumes)
            {
                strDrive = "";
                // The removed letter is no longer a candidate when the next device arrives.
                alist.Remove(drive.ToString());
                sUSB = "";
                if ("" != strUserName)
                {
                    strMsg = "欢迎" + strUserName + "成功登录";
                }
                else
                {
                    strMsg = "";
                }
                lblUSBMessage.Text = "设备未连接！";
                lblVersion.Text = "设备未连接";
                panel3.Visible = true;
                timer1.Enabled = true;
            }
        }

        /*********************文本读取*****************************************************/
        #region    几个IO操作
        //***********************读取TXT文件读出来是乱码**************************
        /// <summary>
        /// 读文件
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <returns></returns>
        public static string ReadFile(string Path)
        {
            // Returns the whole file decoded as GB2312. A missing file yields the fixed message
            // text in place of content.
            string s = ""; 
            if (!File.Exists(Path))
                s = "不存在相应的目录";
            else
            {
                StreamReader f2 = new StreamReader(Path, System.Text.Encoding.GetEncoding("gb2312"));
                s = f2.ReadToEnd();
                f2.Close();
                f2.Dispose();

            }
            return s;

        }
        #endregion
        #endregion

        #region methodsDown
        /// <summary>
        /// 本地升级
        /// </summary>
        private void setupBRILERO()
        {
            // Installs the downloaded archive: it empties localSetupFolder on strDrive and unpacks
            // dest1 into it. On success it opens the purchase page for strOrderNo and starts
            // timer2. It is queued onto the window thread by the completion handler, and any
            // exception ends in a warning box.
            try
            {
                DateTime startDateTime = System.DateTime.Now;
                Control.CheckForIllegalCrossThreadCalls = false;

                int threadTime = Convert.ToInt32("1");
                int threadID = Convert.ToInt32(Thread.CurrentThread.Name);
                // str is set by client_DownloadFileCompleted only after every download has
                // finished.
                if (str != "")
                {
                    if (Directory.Exists(strDrive + @":\" + localSetupFolder))
                    {
                        lblVersion.Text = "正在删除旧数据..请稍后！";
                        // FolderCreate deletes the folder with its contents and recreates it
                        // empty. If that fails, the old files stay and unpacking still runs.
                        if (FolderCreate(strDrive + @":\" + localSetupFolder))
                        {
                            lblVersion.Text = "已删除旧数据！";
                        }
                        lblVersion.Text = "正在安装新版本...请稍等！";
                        Winrar winrar = new Winrar(Application.StartupPath + @"\tools\");
                        string rarfilename = dest1;
                        // Unpacks dest1 into the emptied folder, using the helper in the tools
                        // folder beside the executable.
                        bool result = winrar.Decompress(rarfilename, strDrive + @":\" + localSetupFolder + @"\", false);

                        if (result)
                        {
                            panel3.Visible = false;
                            btnDownAndUpdate.Enabled = false;
                            lblVersion.Text = "新版本已经安装成功，请激活使用！";
                            if (IsConnected())
                            {
                                // This local str shadows the field only inside this block. The
                                // purchase page receives the order number, serial and newest
                                // version as query values, and timer2 then polls the same order
                                // number.
                                string str = "http://shop.mapupdate.example/B2C/BuyActiveCodeForPC.aspx?orderno=" + strOrderNo + "&xlh=" + strSerial + "&ver=" + sWebMapVer;
                                Process.Start(str);
                                // timer2 keeps polling until the activation file has been written.
                                timer2.Enabled = true;
                            }
                            else
                            {
                                lblVersion.Text = "您的网络出问题了，请保持网络可用！";
                            }
                        }
                        else
                        {
                            MessageBox.Show("  安装失败!", "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            panel3.Visible = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(" 请检查设备连接是否正常!", "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        panel3.Visible = false;
                    }
                }

                lock (this)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("出错了！ " + ex.Message, "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 本地一件升级
        /// </summary>
        private void localSetUp()
        {
                // Reinstalls from an archive downloaded in an earlier run. The family picks the
                // record file, whose first '-'-separated part is the archive path, and that
                // archive is unpacked into the emptied localSetupFolder. It needs sMapVer of at
                // least ten characters and an existing record file, because readTxtFile returns
                // null otherwise. On success the application exits after the user confirms.
                Control.CheckForIllegalCrossThreadCalls = false;

                string temp = sMapVer.Substring(8, 2);

                if (temp == "00")
                {
                    strDataPath = strDataPath_00;
                }
                else
                {
                    strDataPath = strDataPath_10;
                }

                string path = Application.StartupPath + @"/" + strDataPath;

                string[] files = readTxtFile(path);

                if (Directory.Exists(strDrive + @":\" + localSetupFolder))
                {
                    lblVersion.Text = "正在删除旧数据..请稍后！";
                    string dir = strDrive + @":\" + localSetupFolder;
                    if (FolderCreate(dir))
                    {
                        lblVersion.Text = "已删除旧数据！";
                    }
                    lblVersion.Text = "正在安装新版本...请稍等！";
                    Winrar winrar = new Winrar(Application.StartupPath + @"\tools\");
                    // files[0] is the archive path written by the completion handler; the part
                    // after '-' is its version.
                    string rarfilename = files[0];  //本地地图数据文件路径
                    bool result = winrar.Decompress(rarfilename, strDrive + @":\" + localSetupFolder + @"\", false);

                    if (result)
                    {
                        panel3.Visible = false;
                        btnDownAndUpdate.Enabled = false;
                        lblVersion.Text = "您的系统已经更新到最新版本！";
                        if (DialogResult.OK == MessageBox.Show("恭喜你，升级成功! ", "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Information))
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        MessageBox.Show("  安装失败!", "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        panel3.Visible = false;
                    }
                }
        }
        #endregion

        #region Down browse event
        private void DownloadFile(string URL, string filename, object sender, DoWorkEventArgs e, ref bool flag, ref long filelength)
        {
            System.ComponentModel.BackgroundWorker bw = sender as System.ComponentModel.BackgroundWorker;
            try
            {
                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse();
                long totalBytes = myrp.ContentLength;
                filelength = totalBytes;
                if (myrp.ContentLength != 0)
                {
                    System.IO.Stream st = myrp.GetResponseStream();
                    System.IO.Stream so = new System.IO.FileStream(filename, System.IO.FileMode.Create);
                    long totalDownloadedByte = 0;
                    byte[] by = new byte[202400000];
                    int osize = st.Read(by, 0, by.Length);
                    while (osize > 0)
                    {
                        if (bw.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (flag)
                        {
                            totalDownloadedByte = osize + totalDownloadedByte;
                            so.Write(by, 0, osize);
                            osize = st.Read(by, 0, by.Length);
                            long a = totalDownloadedByte;
                            if (a < 0)
                            {
                                a = osize + totalDownloadedByte;
                            }
                            bw.ReportProgress((int)a);
                        }
                    }
                    so.Close();
                    st.Close();
                }
                else
                {
                    MessageBox.Show("  文件不存在！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ep)
            {
                bw.CancelAsync();
                MessageBox.Show("异常了: " + ep.Message, "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// Lets the user pick the download folder. Example: choosing D:\Data shows D:\Data in the
        /// box but stores D:\Data\ in filepath, so a file name can be appended.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                filepath = textBox2.Text = folderBrowserDialog1.SelectedPath;
                if (folderBrowserDialog1.SelectedPath.LastIndexOf('\\') != folderBrowserDialog1.SelectedPath.Length - 1)
                    filepath = filepath + @"\";
            }
        }



        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            textBox2.Text = filepath + remotingFolder.Substring(remotingFolder.LastIndexOf('/') + 1);
            for (int i = 1; File.Exists(textBox2.Text); i++)
            {
                char[] chars = new char[] { '(', '.' };
                string start = textBox2.Text.Substring(textBox2.Text.LastIndexOf('\\') + 1);
                string str;
                if (i == 1)
                    str = start.Substring(0, start.LastIndexOf('.')) + "(" + i.ToString() + ")" + start.Substring(start.LastIndexOf('.'));
                else
                    str = start.Substring(0, start.LastIndexOf('(')) + "(" + i.ToString() + ")" + start.Substring(start.LastIndexOf('.'));
                textBox2.Text = filepath + str;
            }
        }

        /// <summary>
        /// Prepares the download grid, then starts polling for a device only when a network
        /// connection is present. Without one, the status asks for a connection and nothing polls.
        /// The window hides itself when the v2.0.50727 registry subkey is absent.
        /// </summary>
        private void FrmDownLoadDEMO_Load(object sender, EventArgs e)
        {
            #region 执行下载
            InitDataGridView(dgvDownLoad);
            AddGridViewColumns(dgvDownLoad);

            if(IsConnected())
            {
                panel1.Visible = true;
                timer1.Enabled = true;

                if (!RegeditItemExist("v2.0.50727"))
                {
                    this.Visible = false;
                }
            }
            else
            {
                lblVersion.Text = "您的网络断了，请连接网络！";
            }
            #endregion
        }

        #region dataGridView

        /// <summary>
        /// 初始化dataGridView
        /// </summary>
        private void InitDataGridView(DataGridView dgv)
        {
            // Makes the grid a read-only display with single full-row selection. Automatic column
            // generation is off, so AddGridViewColumns supplies the columns.
            dgv.AutoGenerateColumns = false;           //禁用DGV自动创建列的功能
            dgv.AllowUserToAddRows = false;            //禁用DGV自动创建行的功能
            dgv.AllowUserToDeleteRows = false;         //禁用DGV用户删除行的功能
            dgv.AllowUserToResizeColumns = false;      //禁用DGV的手动调整列宽的功能
            dgv.AllowUserToResizeRows = false;         //禁用DGV的手动调整行高的功能
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;  //设置自动调整列宽模式为通过单元格内容来自动调整列宽
            dgv.BackgroundColor = Color.White;
            dgv.BorderStyle = BorderStyle.Fixed3D;
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;         //设置单元格的边框为水平边框
            dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;           //设置列头的边框为Nnoe
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;      //禁用DGV的手动调整列头高的功能
            dgv.ColumnHeadersHeight = 30;    //设置列名默认行高度为30px
            dgv.MultiSelect = false;   //禁止多选，设置单选
            dgv.ReadOnly = true;       //禁止编辑DGV的任何的单元格
            dgv.RowHeadersVisible = false;    //隐藏最前面的列
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;     //设置选择模式为：整行选择
        }

        /// <summary>
        /// 添加DataGridView的绑定列
        /// </summary>
        private void AddGridViewColumns(DataGridView dgv)
        {

            // Adds eight columns in the same order as the values AddBatchDownload puts in a row,
            // so Rows.Add(object[]) fills them by position. The ID, URL, save path and async flag
            // columns stay hidden, and the progress handler writes SynProgress and SynSpeed by
            // name.
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "DocID",
                HeaderText = "文件ID",
                Visible = false,
                Name = "DocID",

            });


            // Only the file-name column has a fixed 200-pixel width. The others size to their
            // content under the grid's AllCells mode.
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataPropertyName = "DocName",
                HeaderText = "文件名",
                Name = "DocName",
                Width = 200,
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "FileSize",
                HeaderText = "大小",
                Name = "FileSize",
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "SynSpeed",
                HeaderText = "速度",
                Name = "SynSpeed",
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "SynProgress",
                HeaderText = "进度",
                Name = "SynProgress",
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "DownPath",
                HeaderText = "下载地址",
                Visible = false,
                Name = "DownPath",
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "SavePath",
                HeaderText = "保存地址",
                Visible = false,
                Name = "SavePath",
            });
            dgv.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Async",
                HeaderText = "是否异步",
                Visible = false,
                Name = "Async",
            });
        }
        /// <summary>
        /// 这个应该根据地图不同自主变化的
        /// </summary>
        private void AddBatchDownload()
        {
            // Builds the single download item. It chooses a free local file name, creates the
            // folder, asks the server for the archive size, then adds a grid row and a matching
            // SynFileInfo. When sMapVer is empty, sour1 keeps its previous value and the size
            // stays 0.
            dgvDownLoad.Rows.Clear();
            List<ArrayList> arrayLists = new List<ArrayList>();
            textBox2.Text = filepath + remotingFolder.Substring(remotingFolder.LastIndexOf('/') + 1);
            strPath = filepath;
            int i = 0;
            string start = textBox2.Text.Substring(textBox2.Text.LastIndexOf('\\') + 1);
            string str = start;
            // Numbers from the original name until a free one is found: name.rar, then
            // name(1).rar, then name(2).rar, and so on.
            while (File.Exists(textBox2.Text) && ++i != 0)
            {
                str = start.Substring(0, start.LastIndexOf('.')) + "(" + i.ToString() + ")" + start.Substring(start.LastIndexOf('.'));
                textBox2.Text = filepath + str;
            }

            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
            long t = 0;
            if (sMapVer != "")
            {
                // Family "00" downloads remotingFolder; every other family downloads
                // remotingFolderH.
                string temp = sMapVer.Substring(8, 2);

                if (temp == "00")
                {
                    sour1 = remotingFolder;
                }
                else
                {
                    sour1 = remotingFolderH;
                }
                // A server that cannot be reached throws WebException here, and nothing in this
                // method catches it.
                System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(sour1);
                System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse();

                // Only the headers are used, for the size shown in the grid, and the body is never
                // read. An unknown length of -1 is shown as "-1B".
                t = myrp.ContentLength;
                myrp.Close();
            }
            dest1 = textBox2.Text;		       //文件保存路径
            string sourFileName = Path.GetFileName(sour1);
            // Row values in column order: ID, name, size text, speed, progress, URL, save path,
            // async flag.
            arrayLists.Add(new ArrayList
            {
                "0",sourFileName,FileOperate.GetAutoSizeString(t,2),"0 KB/S","0%",sour1,dest1,true
            });
            foreach (ArrayList arrList in arrayLists)
            {
                int index = dgvDownLoad.Rows.Add(arrList.ToArray());
                // The size text would not convert to Int64 in SynFileInfo, so it becomes 0 once
                // the row is added. The row itself is appended as the ninth value, for RowObject.
                arrList[2] = 0;
                arrList.Add(dgvDownLoad.Rows[index]);
                m_SynFileInfoList.Add(new SynFileInfo(arrList.ToArray()));
            }
        }

        /// <summary>
        /// DataGridView下载并显示下载进度和下载速度（异步下载）
        /// </summary>
        /// <param name="o"></param>
        private void StartDownLoad(object o)
        {
            // Starts one WebClient per item. An async item reports progress and completion through
            // the handlers below, with the item as user state. A non-async item downloads
            // synchronously on the calling thread and fires neither handler.
            SynFileInfo MySynFinInfo = (SynFileInfo)o;
            // Marks the start time, so the speed computed later is an average over the whole
            // transfer.
            MySynFinInfo.LastTime = DateTime.Now;
            WebClient wc = new WebClient();
            if (MySynFinInfo.Async)
            {
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                // The item travels as user state, so each event can find its own row.
                wc.DownloadFileAsync(new Uri(MySynFinInfo.DownPath), MySynFinInfo.SavePath, MySynFinInfo);
            }
            else
                wc.DownloadFile(new Uri(MySynFinInfo.DownPath), MySynFinInfo.SavePath);
        }

        /// <summary>
        /// Average speed is bytes received divided by seconds since the start. Example: 5,242,880
        /// bytes after 10 s is 524,288 B/s, shown as "512KB/s". WebClient started on the window
        /// thread raises these events through that thread's context, so the cells are written
        /// directly.
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            SynFileInfo MySynFinInfo = (SynFileInfo)e.UserState;
            MySynFinInfo.SynProgress = e.ProgressPercentage.ToString() + "%";
            double finTime = (DateTime.Now - MySynFinInfo.LastTime).TotalSeconds;
            MySynFinInfo.SynSpeed = FileOperate.GetAutoSizeString(Convert.ToDouble(e.BytesReceived / finTime), 2) + "/s";
            MySynFinInfo.RowObject.Cells["SynProgress"].Value = MySynFinInfo.SynProgress;
            MySynFinInfo.RowObject.Cells["SynSpeed"].Value = MySynFinInfo.SynSpeed;
        }

        /// <summary>
        /// Removes the finished item and stops on error or cancellation. When no item is left, it
        /// writes the record file (archive path, then '-' and the newest version for the family)
        /// and queues setupBRILERO on the window thread.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            string localMapVer = "";
            SynFileInfo mySynFinInfo = (SynFileInfo)e.UserState;
            // The item leaves the pending list before the outcome is checked, so neither a failure
            // nor a success keeps it counted.
            m_SynFileInfoList.Remove(mySynFinInfo);
            // A failed or cancelled download leaves a partial archive: it is neither recorded nor
            // installed, and the upgrade can be started again.
            if (e.Error != null || e.Cancelled)
            {
                lblVersion.Text = "下载失败，请检查网络连接！";
                btnDownAndUpdate.Enabled = true;
                return;
            }

            #region 下载完成 保存文件版本 解压到设备
            // Only the last download to finish goes on; with a single item, that is the first
            // completion.
            if (m_SynFileInfoList.Count <= 0)
            {
                string sMapVerTemp = sMapVer.Substring(8, 2);
                if (sMapVerTemp == "00")
                {
                    strDataPath = strDataPath_00;
                    // The version recorded is the newest one the server lists for the family.
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                }
                else if (sMapVerTemp == "10")
                {
                    strDataPath = strDataPath_10;
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer10");
                }
                else
                {
                    strDataPath = strDataPath_00;
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                }

                string path = Application.StartupPath + @"/" + strDataPath;

                // WriteFile replaces the whole record with the path. The version is then appended
                // to the same line, giving for example D:\Downloads\name.rar-V, which readTxtFile
                // later splits at '-'.
                WriteFile(path, dest1);

                string addmsg = "-" + localMapVer;
                FileStream fsAdd = new FileStream(path, FileMode.Append);
                StreamWriter swAdd = new StreamWriter(fsAdd);
                swAdd.Write(addmsg);
                swAdd.Close();
                fsAdd.Close();

                // setupBRILERO checks this field before installing.
                str = "下载成功！";
                lblVersion.Text = "下载完成！";
                panel1.Visible = false;

                #region 立即升级
                // The install changes the window's labels and panels and shows message boxes, so it
                // runs on the window's own thread, once this handler has returned.
                ThreadStart childref = new ThreadStart(setupBRILERO);
                this.BeginInvoke(childref);
                #endregion

            }
            #endregion
        }
        #endregion

        #region 验证设备是否安装相应的驱动
        /// <summary>
        /// .net2.0框架是否安装框架
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="build"></param>
        /// <returns></returns>
        private static bool IsDotNet2VersionInstalled(int major, int minor, int build)
        {
            // Builds the registry key for one framework version with invariant digits; for example
            // 2, 0, 50727 gives ...\NDP\v2.0.50727. It reports whether the key's Install value is
            // the DWORD 1.
            string keyName = string.Format("Software\\Microsoft\\NET Framework Setup\\NDP\\v{0}.{1}.{2}", major.ToString(System.Globalization.CultureInfo.InvariantCulture), minor.ToString(System.Globalization.CultureInfo.InvariantCulture), build.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return CheckForRegValueEquals1(keyName, "Install");
        }
        /// <summary>
        /// 检测是否安装 .net framework 框架
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="build"></param>
        /// <returns></returns>
        private static bool IsDotNet3VersionInstalled(int major, int minor, int build)
        {
            // Checks the Setup key's InstallSuccess value, first in the normal registry view and
            // then under Wow6432Node. The first one equal to 1 decides.
            bool result = false;
            if (!result)
            {
                string keyName = string.Format("Software\\Microsoft\\NET Framework Setup\\NDP\\v{0}.{1}\\Setup", major, minor);
                result |= CheckForRegValueEquals1(keyName, "InstallSuccess");
            }
            if (!result)
            {
                string keyName2 = string.Format("Software\\Wow6432Node\\Microsoft\\NET Framework Setup\\NDP\\v{0}.{1}\\Setup", major, minor);
                result |= CheckForRegValueEquals1(keyName2, "InstallSuccess");
            }
            return result;
        }
        /// <summary>
        /// 检测注册表信息
        /// </summary>
        /// <param name="regKeyName"></param>
        /// <param name="regValueName"></param>
        /// <returns></returns>
        private static bool CheckForRegValueEquals1(string regKeyName, string regValueName)
        {
            // Opens the key read-only under HKLM. A missing key or value, or a value that is not
            // an int, counts as false. The finally block closes the key even when reading throws.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyName, false);
            bool result;
            try
            {
                object regKeyValue = null;
                if (key != null)
                {
                    regKeyValue = key.GetValue(regValueName);
                }
                result = (regKeyValue is int && (int)regKeyValue == 1);
            }
            finally
            {
                if (key != null)
                {
                    key.Dispose();
                }
            }
            return result;
        }
        #endregion

        #region 验证激活码
        /// <summary>
        /// Scans the file as consecutive 300-byte student records. It returns the trimmed s2 of the
        /// last record whose s1 starts with VERSIONAV, and ignores a trailing partial record. An
        /// empty result means no such record; any exception returns its message text.
        /// </summary>
        public string GetSoftVer(string strFile)
        {
            try
            {
                string filepath = strFile;
                student stu;
                stu.s1 = new char[100];
                stu.s2 = new char[100];
                stu.s3 = new char[100];

                int length = 0;
                // The record length comes from the marshaling rules and is 300 here. The
                // whole-record count below is then, for example, 3 for a 950-byte file.
                length = Marshal.SizeOf(stu);

                long iFileSize = FileSize(filepath);

                int nStudents = int.Parse(iFileSize.ToString()) / length;

                FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.ReadWrite);
                string s = "";
                student[] st = new student[nStudents];

                student stutemp = new student();

                //接收数据缓冲区
                byte[] bytes = new byte[System.Runtime.InteropServices.Marshal.SizeOf(stutemp)];
                int pReadPos = 0;
                //分段读指定数据长度
                while (fs.Read(bytes, 0, bytes.Length) == bytes.Length)
                {
                    stutemp = rawDeserialize(bytes);
                    string strt1 = new string(stutemp.s1);
                    string strt2 = new string(stutemp.s2);
                    // Substring(0, 9) needs nine characters. A string built from the marshaled
                    // 100-element array always has 100.
                    strt1 = strt1.Substring(0, 9);
                    if (strt1.Equals("VERSIONAV"))
                    {
                        s = strt2.Trim();
                    }
                    pReadPos += bytes.Length;
                    //重新定位到文件的新位置
                    fs.Seek(pReadPos, SeekOrigin.Begin);
                }
                fs.Close();
                return s;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        //struct to byte array byte[]
        public static byte[] rawSerialize(object obj)
        {
            // Copies a struct's marshaled bytes out through a temporary unmanaged buffer, which is
            // freed before the array is returned.
            int rawsize = Marshal.SizeOf(obj);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(obj, buffer, false);
            byte[] rawdatas = new byte[rawsize];
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawdatas;
        }

        // byte[] to struct
        public static student rawDeserialize(byte[] rawdatas)
        {
            // Reverse of rawSerialize: the first rawsize bytes are copied into unmanaged memory
            // and marshaled back into a student. Too few bytes gives a default student whose
            // arrays are null; extra bytes are ignored.
            Type structType = typeof(student);
            int rawsize = Marshal.SizeOf(structType);

            //1.
            if (rawsize > rawdatas.Length)
                return new student();
            //2.
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawdatas, 0, buffer, rawsize);
            //3.
            object retobj = Marshal.PtrToStructure(buffer, structType);
            Marshal.FreeHGlobal(buffer);
            return (student)retobj;
        }

        /// <summary>
        /// Length in bytes. FileInfo.Length throws FileNotFoundException when the file is missing.
        /// </summary>
        public long FileSize(string TargetFile)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(TargetFile);
            return file.Length;
        }
        #endregion

        #region 判断是否安装过.net framework框架
        /// <summary>
        /// True when HKLM\SOFTWARE\Microsoft\.NETFramework has a direct subkey with exactly this
        /// name, such as "v2.0.50727". A missing parent key gives false.
        /// </summary>
        public static bool RegeditItemExist(string itemName)
        {
            RegistryKey HKLM = Registry.LocalMachine;
            RegistryKey rkServices = HKLM.OpenSubKey("SOFTWARE\\Microsoft\\.NETFramework\\");
            if (rkServices == null) return false;
            string[] subKeyNames = rkServices.GetSubKeyNames();
            foreach (string subKeyName in subKeyNames)
            {
                if (subKeyName == itemName)
                {
                    rkServices.Close();
                    HKLM.Close();
                    return true;
                }
            }
            rkServices.Close();
            HKLM.Close();
            return false;
        }
        #endregion

        #region 本地升级
        /// <summary>
        /// Matches the SetUpBRILEROUpdate signature, so installation can be started through that
        /// delegate. The message is ignored.
        /// </summary>
        public void UpdateBRILEROMethod(string msg)
        {
            setupBRILERO();
        }

        public void ThreadMethodTxt(int n)
        {

            this.BeginInvoke(updateBRILERO, new object[] { "线程开始执行，执行" + n + "次，每一秒执行一次" });

            this.BeginInvoke(updateBRILERO);

            Thread.Sleep(1000);
            this.BeginInvoke(updateBRILERO, new object[] { "线程结束" });

        }
        #endregion

        /// <summary>
        /// 进入下载窗口
        /// </summary>
        private void btnDownAndUpdate_Click(object sender, EventArgs e)
        {
            // After the user confirms, it fetches the newest version for the device's family and
            // looks for the record file of a previous download. If the recorded archive still
            // exists and the comparison gives "0" or "1", localSetUp reinstalls it. Any other
            // non-empty result, a missing record or a missing archive starts a fresh download; an
            // empty comparison does nothing.
            DialogResult result = MessageBox.Show("由于数据包较大，升级需要一段时间，\r\n确认现在升级吗？\r\n1.升级过程切勿断网；\r\n2.升级时切勿插拔其他移动设备；\r\n3.保证移动设备中只有唯一RtNavi文件夹；", "道道通升级助手：", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (DialogResult.OK == result)
            {
                #region 获取网络端最新的地图版本号

                #region 比较是否存在新数据文件和是否正在下载

                string localMapVer = "";
                // Needs sMapVer of at least ten characters; the device check that revealed this
                // button filled it.
                string MapSign = sMapVer.Substring(8, 2);
                if (MapSign == "00")
                {
                    strDataPath = strDataPath_00;
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                }
                else if (MapSign == "10")
                {
                    strDataPath = strDataPath_10;
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer10");
                }
                else
                {
                    strDataPath = strDataPath_00;
                    localMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                }

                string tmp = Application.StartupPath + @"/" + strDataPath;

                if (File.Exists(tmp))                                          //判断数据记录文件是否存在
                {
                    string metaDataFileName = GetFileText(tmp);              //本地自动记录地图数据信息的txt文件
                    if (File.Exists(tmp))
                    {
                        string[] datas = readTxtFile(tmp);
                        // datas[0] is the archive path and datas[1] the version recorded with it.
                        if (File.Exists(datas[0].Trim()))                         //读取本地地图数据文件路径
                        {
                            pndUpdate = new BRILEROUpdateService();
                            // Compares the recorded version with the newest one listed on the
                            // server.
                            string compareResult = pndUpdate.GetNewCompareTwoMapVer(datas[1].ToString().Trim(), localMapVer);
                            if (compareResult != "")
                            {
                                switch (compareResult)
                                {
                                    case "0":
                                        // Queued with BeginInvoke, so the install runs on the
                                        // window thread after this handler returns.
                                        ThreadStart childref = new ThreadStart(localSetUp);
                                        this.BeginInvoke(childref);
                                        break;
                                    case "1":
                                        ThreadStart childref1 = new ThreadStart(localSetUp);
                                        this.BeginInvoke(childref1);
                                        break;
                                    default:
                                        #region 不是最新版本，进行联网下载所有文件
                                        // Locks the button and the path box and swaps the folder
                                        // panel for the download grid before the transfer starts.
                                        lblVersion.Text = "正在联网下载新版软件数据，请稍等！";
                                        btnDownAndUpdate.Enabled = false;
                                        textBox2.Enabled = false;
                                        panel2.Visible = false;
                                        panel1.Visible = true;
                                        panel1.Visible = true;

                                        if (IsConnected())
                                        {
                                            // Caps the thread pool at three worker threads and
                                            // three I/O threads before downloads start.
                                            ThreadPool.SetMaxThreads(3, 3);
                                            // AddBatchDownload runs only when no item is pending,
                                            // so an item left from an earlier attempt is started
                                            // as it is.
                                            if (m_SynFileInfoList.Count <= 0)
                                                AddBatchDownload();
                                            foreach (SynFileInfo MySynFinInfo in m_SynFileInfoList)
                                            {
                                                StartDownLoad(MySynFinInfo);
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("网络异常!");
                                        }
                                        #endregion
                                        break;
                                }
                            }
                            }
                        else
                        {
                            //--------没有可更新的地图文件--------
                            #region 不是最新版本，进行联网下载所有文件
                            lblVersion.Text = "正在联网下载新版软件数据，请稍等！";
                            btnDownAndUpdate.Enabled = false;
                            textBox2.Enabled = false;
                            panel2.Visible = false;
                            panel1.Visible = true;
                            panel1.Visible = true;

                            if (IsConnected())
                            {
                                ThreadPool.SetMaxThreads(3, 3);
                                if (m_SynFileInfoList.Count <= 0)
                                    AddBatchDownload();
                                foreach (SynFileInfo MySynFinInfo in m_SynFileInfoList)
                                {
                                    StartDownLoad(MySynFinInfo);
                                }
                            }
                            else
                            {
                                MessageBox.Show("网络异常!");
                            }

                            #endregion
                        }
                    }
                    else
                    {
                        //--------本地没有地图数据--------
                        #region 不是最新版本，进行联网下载所有文件
                        lblVersion.Text = "正在联网下载新版软件数据，请稍等！";
                        btnDownAndUpdate.Enabled = false;
                        textBox2.Enabled = false;
                        panel2.Visible = false;
                        panel1.Visible = true;
                        panel1.Visible = true;

                        if (IsConnected())
                        {
                            ThreadPool.SetMaxThreads(3, 3);
                            if (m_SynFileInfoList.Count <= 0)
                                AddBatchDownload();
                            foreach (SynFileInfo MySynFinInfo in m_SynFileInfoList)
                            {
                                StartDownLoad(MySynFinInfo);
                            }
                        }
                        else
                        {
                            MessageBox.Show("网络异常!");
                        }

                        #endregion
                    }
                }
                else
                {
                    #region 不是最新版本，进行联网下载所有文件
                    lblVersion.Text = "正在联网下载新版软件数据，请稍等！";
                    btnDownAndUpdate.Enabled = false;
                    textBox2.Enabled = false;
                    panel2.Visible = false;
                    panel1.Visible = true;
                    panel1.Visible = true;

                    if (IsConnected())
                    {
                        ThreadPool.SetMaxThreads(3, 3);
                        if (m_SynFileInfoList.Count <= 0)
                            AddBatchDownload();
                        foreach (SynFileInfo MySynFinInfo in m_SynFileInfoList)
                        {
                            StartDownLoad(MySynFinInfo);
                        }
                    }
                    else
                    {
                        MessageBox.Show("网络异常!");
                    }
                    #endregion
                }
                #endregion

                #endregion
            }
        }

        #region 窗体关闭事件
        /// <summary>
        /// Closing the window ends the whole application, including any download in progress.
        /// </summary>
        private void FrmDownLoadDEMO_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
        #endregion

        #region 获取激活码文件信息到txt文件中
        /// <summary>
        /// 获取客户序列号
        /// </summary>
        /// <param name="strFilePath"></param>
        private void GetMapVer(string strFilePath)
        {
            // Reads the activation file in 128-byte records, the layout CreateActiveCodeFile
            // writes. In each record, character i of the serial is in byte i*8 and character i of
            // the activation code in byte i*8+4, each stored 100 higher. The last full record sets
            // strSerial and strActive, and a short read stops the loop. Other errors are
            // swallowed, so both fields may keep their earlier values.
            try
            {
                if (File.Exists(strFilePath))
                {
                    FileStream read = new FileStream(strFilePath.Trim(), FileMode.Open);
                    byte[] buffer = new byte[128];
                    int count = 0;

                    while (read.Position < read.Length) //替代EOF(1)
                    {
                        if (read.Read(buffer, 0, 128) != 128)
                        {
                            break;
                        }
                        else
                        {
                            String szStr1;
                            String szStr2;
                            szStr1 = "";
                            szStr2 = "";

                            //* 目前没有起始字符的规定, 每8个字节中的4, 4个字节组成对应的字符,
                            //* 起始位置为0
                            count++;
                            for (int i = 0; i < 16; i++)
                            {
                                try
                                {
                                    // A byte below 100 gives a negative value, and Convert.ToChar
                                    // throws OverflowException, which ends the read with a
                                    // warning. Example: byte 149 gives 49, the character '1'.
                                    szStr1 += Convert.ToChar(buffer[i * 8] - 100);
                                    szStr2 += Convert.ToChar(buffer[i * 8 + 4] - 100);
                                }
                                catch (OverflowException ex)
                                {
                                    MessageBox.Show("反查过程中出现错误,请检查文件是否有效");
                                    read.Close();
                                    return;
                                }
                            }
                            strSerial = szStr1;
                            strActive = szStr2;
                        }
                    }
                    read.Close();
                }
                else
                {
                    MessageBox.Show("文件不存在！", "道道通升级助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {

            }
        }
        #endregion

        #region usb
        /// <summary>
        /// Polling counterpart of the arrival handler. For each ready removable drive with
        /// localSetupFolder, it takes the letter, reads the serial, checks the version with the
        /// service and shows the result. Polling stops once the service answers or an exception
        /// occurs; it keeps running while the folder, activation file or serial is missing. Without
        /// a network connection only the status changes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (System.IO.DriveInfo driveinfo in drives)
                {
                    if (driveinfo.DriveType == System.IO.DriveType.Removable)
                    {
                        try
                        {
                            lblUSBMessage.Text = "设备连接成功:" + strDrive;
                            if (driveinfo.IsReady)
                            {
                                lblUSBMessage.Text = "设备正在连接中...";
                                lblVersion.Text = "设备正在连接中...";
                                lblUSBMessage.Text = "设备连接成功:" + strDrive;
                                // driveinfo.Name already ends with a backslash, as in "E:\", so
                                // the folder name is appended directly.
                                if (Directory.Exists(driveinfo.Name.ToString() + localSetupFolder))
                                {
                                    // Keeps only the letter. For "E:\" the length is 3 and ':' is
                                    // at index 1, so Substring(0, 3 - 1 - 1) gives "E".
                                    strDrive = driveinfo.Name.ToString().Substring(0, driveinfo.Name.ToString().Length - driveinfo.Name.ToString().LastIndexOf(":") - 1);
                                }
                                else
                                {
                                    lblVersion.Text = "请先安装道道通软件！";
                                }
                                if ("" != strDrive)
                                {
                                    lblUSBMessage.Text = "设备连接成功:" + strDrive;
                                    lblVersion.Text = "设备连接成功,正在验证中...";
                                    if (Directory.Exists(strDrive + @":\" + localSetupFolder))
                                    {
                                        if (System.IO.File.Exists(strDrive + @":/" + localSetupFolder + "/" + ActivationCode))
                                        {
                                            GetMapVer(strDrive + @":/" + localSetupFolder + "/" + ActivationCode);

                                            // An empty serial means the activation file gave no
                                            // full record, and polling continues.
                                            if (strSerial != "")
                                            {
                                                lblVersion.Text = "您的序列号:" + strSerial;
                                                sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                                                pndUpdate = new BRILEROUpdateService();
                                                string str = pndUpdate.CheckVerInfo(strSerial, ref sMapVer);
                                                if (str == "")
                                                {
                                                    if (sMapVer != "")
                                                    {
                                                        string temp = sMapVer.Substring(8, 2);

                                                        if (temp == "00")
                                                        {
                                                            sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                                                        }
                                                        else if (temp == "10")
                                                        {
                                                            sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer10");
                                                        }
                                                        else
                                                        {
                                                            sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                                                        }
                                                    }
                                                    string compareResult = pndUpdate.GetNewCompareTwoMapVer(sMapVer, sWebMapVer);
                                                    if (compareResult != "")
                                                    {
                                                        //--------正常的地图版本小于0或者大于1--------
                                                        switch (compareResult)
                                                        {
                                                            case "0":
                                                            // Both "0" and "1" count as already current.
                                                            case "1":
                                                                lblVersion.Text = "您当前的版本已是最新版本，无需升级";
                                                                timer1.Enabled = false;
                                                                break;
                                                            default:
                                                                lblVersion.Text += ",版本号:" + sMapVer + ",可以升级至最新版本！";
                                                                panel3.Visible = false;
                                                                btnDownAndUpdate.Visible = true;
                                                                timer1.Enabled = false;
                                                                break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    lblVersion.Text = str;
                                                    timer1.Enabled = false;
                                                }
                                            }
                                            else
                                            {
                                                lblVersion.Text = "您的激活文件已损坏，请联系道道通客服：4000000000！";
                                            }
                                        }
                                        else
                                        {
                                            lblVersion.Text = "没有找到道道通地图数据！";
                                            panel3.Visible = true;
                                        }
                                    }
                                    else
                                    {
                                        lblVersion.Text = "请先安装道道通软件！";
                                        panel3.Visible = true;
                                    }
                                }
                                else
                                {
                                    lblVersion.Text = "请先安装道道通软件！";

                                    panel3.Visible = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, such as the service or server not answering, stops
                            // polling and shows the message.
                            timer1.Enabled = false;
                            MessageBox.Show(ex.Message, "道道通助手：");
                            lblVersion.Text = "服务器无法连接";
                            panel3.Visible = true;
                            return;
                        }

                    }
                }
            }
            else
            {
                lblVersion.Text = "您的网络断了，请保持网络连接可用！";
            }
        }
        #endregion

        #region 写文件
        //*************************标准的写文件操作***********
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <param name="Strings">待写人内容</param>
        public static void WriteFile(string Path, string Strings)
        {
            // Replaces the file's content with the text encoded as GB2312, creating the file first
            // if needed.
            if (!File.Exists(Path))
            {
                FileStream f = File.Create(Path);
                f.Close();
            }
            StreamWriter f2 = new StreamWriter(Path, false, System.Text.Encoding.GetEncoding("gb2312"));
            f2.Write(Strings);
            f2.Close();
            f2.Dispose();
        }

        //***********************读取TXT文件读出来是乱码**************************
        /// <summary>
        /// 读文件
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <returns></returns>
        public static string ReadFile2(string Path)
        {
            // Same as ReadFile: the whole file as GB2312, or the fixed missing-file text.
            string s = "";
            if (!File.Exists(Path))
                s = "不存在相应的目录";
            else
            {
                StreamReader f2 = new StreamReader(Path, System.Text.Encoding.GetEncoding("gb2312"));
                s = f2.ReadToEnd();
                f2.Close();
                f2.Dispose();
            }
            return s;

        }
        #endregion

        #region 读写文本信息
        /// <summary>
        /// 特定目的的文本分割（str value）
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string[] readTxtFile(string path)
        {
            // Joins all lines with spaces and splits the result at every '-'. For the record line
            // D:\x.rar-V it yields the path and the version, and callers trim both parts. A
            // missing file writes to and reads from the console, then returns null; an IOException
            // also returns null.
            string[] strArray = null;

            /********************把文件安行打开以字符串数组的形式返回文件内容********** begin****/
            if (!File.Exists(path))
            {
                System.Console.WriteLine("文件不存在！");
                System.Console.WriteLine("按回车键退出！");
                System.Console.ReadLine();
                return null;
            }
            else
            {
                try
                {
                    StreamReader sr = new StreamReader(path, System.Text.Encoding.GetEncoding("gb2312"));
                    StringBuilder strb = new StringBuilder();
                    string stringValue = sr.ReadLine();
                    while (stringValue != null)
                    {
                        strb.Append(stringValue);
                        strb.Append(" ");
                        stringValue = sr.ReadLine();
                    }
                    strb.Remove(strb.ToString().LastIndexOf(""), 1);
                    sr.Close();
                    char[] delimiter = new char[] { '-' };
                    return (strb.ToString().Split(delimiter));
                }
                catch (IOException e)
                {
                    System.Console.WriteLine("读文件出错！请检查文件是否正确。");
                    System.Console.WriteLine(e.ToString());
                    return strArray;
                }
            }
        }

        /// <summary>
        /// 在文本文件基础上新增的记录
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="strings"></param>
        public static void FileAdd(string Path, string strings)
        {
            // Appends the text and a line break, creating the file if it is missing.
            StreamWriter sw = File.AppendText(Path);
            sw.WriteLine(strings);
            sw.Flush();
            sw.Close();
        }
        #endregion

        #region 判断文本文件编码
        /// <summary>
        /// 读取含编码的文本文件
        /// </summary>
        /// <param name="path">文件全路径</param>
        /// <returns>文件内容</returns>
        public static string GetFileText(string path)
        {
            // Reads the whole file with the encoding its byte-order mark names, or with GB18030
            // when there is no mark.
            Encoding encoding = GetEncoding(path, Encoding.GetEncoding("GB18030"));   //文件编码处理
            using (StreamReader reader = new StreamReader(path, encoding))
            {
                return reader.ReadToEnd();
            }
        }
        /// <summary>
        /// 判断文件编码格式――根据文件开头的字节顺序标记判断UTF32、UTF8、Unicode、BigEndianUnicode编码
        /// 没有字节顺序标记时返回默认编码
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <param name="defEnc">如果都不是的情况下返回的默认编码格式</param>
        /// <returns>文件编码格式</returns>
        private static Encoding GetEncoding(string file, Encoding defEnc)
        {
            // UTF-32 marks are tested before UTF-16 marks, because the little-endian UTF-32 mark
            // FF FE 00 00 begins with the UTF-16 mark FF FE. Example: a file starting EF BB BF
            // gives UTF-8, and a file shorter than two bytes gets the default.
            using (FileStream fs = File.OpenRead(file))
            {
                if (!fs.CanRead) return null;
                byte[] bom = new byte[4];
                int length = fs.Read(bom, 0, 4);
                //以FF FE开始的为Unicode  
                //以FE FF开始的为BigEndianUnicode  
                //以EF BB BF 开始的为UTF8  

                if (length >= 2)
                {
                    if (length >= 4)
                    {
                        if (CheckBytes(bom, 4, 0x00, 0x00, 0xfe, 0xff)) return new UTF32Encoding(true, true);
                        if (CheckBytes(bom, 4, 0xff, 0xfe, 0x00, 0x00)) return new UTF32Encoding(false, true);
                    }
                    if (length >= 3 && CheckBytes(bom, 3, 0xef, 0xbb, 0xbf)) return new UTF8Encoding(true);
                    if (CheckBytes(bom, 2, 0xfe, 0xff)) return new UnicodeEncoding(true, true);
                    if (CheckBytes(bom, 2, 0xff, 0xfe)) return new UnicodeEncoding(false, true);
                }
                return defEnc;
            }
        }
        /// <summary>
        /// True when the first count bytes equal the given values; values must hold at least count
        /// entries.
        /// </summary>
        private static bool CheckBytes(Byte[] bytes, int count, params int[] values)
        {
            for (int i = 0; i < count; i++)
                if (bytes[i] != values[i]) return false;
            return true;
        }
        #endregion

        #region 创建激活文件
        /// <summary>
        /// 创建激活码文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strSerialNumber"></param>
        /// <param name="strActiveCode"></param>
        private bool CreateActiveCodeFile(string strPath, string strSerialNumber, string strActiveCode)
        {
            // Rewrites cda.dat in the given folder as 16 pairs of 4-byte little-endian ints: a
            // serial character, then an activation character, each raised by 100. That makes 128
            // bytes, the record GetMapVer reads back; for example '1' (49) is stored as 149. The
            // local strActive and strSerial shadow the fields. Strings shorter than 16 characters,
            // like any I/O error, return false, possibly after the old file was already deleted.
            try
            {
                string strFilePt = strPath + "cda.dat";
                string strActive = "";
                string strSerial = "";
                int[] tempActive = new int[16];
                int[] tempSerial = new int[16];
                if (File.Exists(strFilePt))
                {
                    File.Delete(strFilePt);
                }

                FileStream f = new FileStream(strFilePt, FileMode.CreateNew);
                BinaryWriter w = new BinaryWriter(f);

                strActive = strActiveCode;
                strSerial = strSerialNumber;

                for (int i = 0; i < 16; i++)
                {
                    tempActive[i] = (int)strActive[i] + 100;
                    tempSerial[i] = (int)strSerial[i] + 100;
                }
                for (int i = 0; i < 16; i++)
                {
                    w.Write(tempSerial[i]);
                    w.Write(tempActive[i]);
                }
                w.Close();
                f.Close();
                return true;

            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 验证网络连接
        /// <summary>
        /// Wraps InternetGetConnectedState and ignores the connection-type flags it returns.
        /// </summary>
        private bool IsConnected()
        {
            int i = 0;
            return InternetGetConnectedState(out i, 0);
        }
        #endregion

        /// <summary>
        /// 判断远程指定的图片文件或文件是否存在
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        private bool RemoteFileExists(string fileUrl)
        {
            // True for any response whose length is not 0, including -1 for an unknown length. Any
            // exception, such as the WebException raised for a 404 status, gives false.
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(fileUrl);
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                if (res.ContentLength != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }

        #region 通过XMLreader文本的值获取最新地图的版本号
        /// <summary>
        /// 从指定URL中装载XML数据流
        /// </summary>
        /// <param name="URL"></param>
        /// <returns></returns>
        public System.Xml.XmlDocument ProcessItem(string URL)
        {
            //设置Request对象使用URL  
            System.Net.WebRequest myRequest = System.Net.WebRequest.Create(URL);
            //使用Request对象的GetResponse方法获取HTTP响应  
            System.Net.WebResponse myResponse = myRequest.GetResponse();
            //从响应中获取数据流  
            System.IO.Stream receiveStream = myResponse.GetResponseStream();
            // Parses the XML streamed from the URL. With XmlResolver null, external DTDs and
            // entities are not fetched. Request and parse errors propagate to the caller.
            System.Xml.XmlDocument result = new System.Xml.XmlDocument();
            result.XmlResolver = null;
            result.Load(receiveStream);
            return result;
        }
        #endregion

        #region 读写配置文件（config）
        /// <summary>
        /// Returns the value attribute of the first add element with the key anywhere in the
        /// document, because '//' searches from the root. It returns "" when no such element exists
        /// or the XML cannot be parsed. A missing file, or a document without appSettings, throws
        /// past the XmlException handler.
        /// </summary>
        internal static string GetConfigValue(string path, string appKey)
        {

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.Load(path);
                System.Xml.XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
                System.Xml.XmlElement ele = (System.Xml.XmlElement)node.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
                if (ele != null)
                    return ele.GetAttribute("value");
            }
            catch (System.Xml.XmlException xmlEx)
            {

            }
            return "";
        }

        /// <summary>
        /// Sets the key's value, or appends a new add element under appSettings. It then saves
        /// under the executable's folder joined with path, so path is taken as relative. An
        /// unparsable file is left unchanged.
        /// </summary>
        internal static void SetConfigValue(string path, string appKey, string appValue)
        {

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(path);
                System.Xml.XmlNode node = xmlDoc.SelectSingleNode("//appSettings");

                System.Xml.XmlElement ele = (System.Xml.XmlElement)node.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
                if (ele != null)
                    ele.SetAttribute("value", appValue);
                else
                {
                    System.Xml.XmlElement element = xmlDoc.CreateElement("add");
                    element.SetAttribute("key", appKey);
                    element.SetAttribute("value", appValue);
                    node.AppendChild(element);
                }
                xmlDoc.Save(Application.StartupPath + "\\" + path);
            }
            catch (System.Xml.XmlException xmlEx)
            {

            }
        }
        #endregion


        #region 指定节点的属性值
        /// <summary>
        /// 指定节点的属性值
        /// </summary>
        /// <param name="Dir"></param>
        /// <param name="sNodeName"></param>
        /// <param name="sAttribute"></param>
        /// <returns></returns>
        private static string GetWebXmlValue(string Dir, string sNodeName, string sAttribute)
        {
            // Streams strUrl plus DDTMAP/UpdateConfig.xml and returns the named attribute of the
            // first element called sNodeName; for example, MapVer10 read from a MapInfo element.
            // No matching element gives "", and a missing attribute gives null. A WebException
            // returns its message text, and other exceptions propagate.
            string mapver = "";
            string strValue = Dir + "DDTMAP/UpdateConfig.xml";
            try
            {
                WebClient wc = new WebClient();
                System.IO.Stream stream = wc.OpenRead(strValue);
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    // 根据节点的名称读出节点中的值
                    if (reader.Name == sNodeName)
                    {
                        mapver = reader.GetAttribute(sAttribute);
                        break;
                    }
                }
                reader.Close();
                stream.Close();
            }
            catch (WebException ex)
            {
                return ex.Message;
            }
            return mapver;
        }
        #endregion

        #region 文件夹创建

        /// <summary>
        /// Empties a folder by deleting it recursively and creating it again. A missing folder
        /// makes Delete throw, so the method returns false without creating anything; callers test
        /// Directory.Exists first.
        /// </summary>
        public bool FolderCreate(string TargetFolder)
        {
            try
            {
                System.IO.Directory.Delete(TargetFolder, true);
                System.IO.Directory.CreateDirectory(TargetFolder);
                return (true);
            }
            catch
            {
                return (false);
            }
        }
        #endregion

        #region 文件夹删除
        /// <summary>
        /// 删除指定目录下的文件和空子文件夹，非空子文件夹递归处理
        /// </summary>
        /// <param name="dir">指定目录</param>		
        public static void DeleteFolder(string dir)
        {
            // Deletes every file in dir, clearing ReadOnly first. A subfolder that directly holds
            // files is processed recursively but kept itself. One without direct files is removed,
            // together with its subfolders, by DeleteADirectory. dir itself remains; for example
            // a\b\f.txt loses f.txt, but a\b stays.
            foreach (string d in System.IO.Directory.GetFileSystemEntries(dir))
            {
                if (System.IO.File.Exists(d))
                {
                    //直接删除其中的文件  
                    System.IO.FileInfo fi = new System.IO.FileInfo(d);
                    // Attributes.ToString() lists the flag names, so ReadOnly is found among
                    // combined flags. The whole attribute set is then reset to Normal.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = System.IO.FileAttributes.Normal;
                    System.IO.File.Delete(d);
                }
                else
                {
                    //递归删除子文件夹 
                    System.IO.DirectoryInfo d1 = new System.IO.DirectoryInfo(d);
                    if (d1.GetFiles().Length != 0)
                    {
                        DeleteFolder(d1.FullName);
                    }
                    else
                    {
                        DeleteADirectory(d);
                    }
                }
            }

        }

        /// <summary>
        /// Deletes the files, then the subfolders depth first, then the folder itself. The first
        /// failure, such as a read-only file, returns false and leaves whatever was not yet
        /// deleted.
        /// </summary>
        public static bool DeleteADirectory(string strPath)
        {
            try
            {
                string[] strFiles = System.IO.Directory.GetFiles(strPath);
                foreach (string strFile in strFiles)
                {
                    System.IO.File.Delete(strFile);
                }

                strFiles = System.IO.Directory.GetDirectories(strPath);
                foreach (string strFile in strFiles)
                {
                    DeleteADirectory(strFile);
                }

                System.IO.Directory.Delete(strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Like DeleteFolder, except that each subfolder is emptied and then removed.
        /// Directory.Delete here is not recursive, so it throws when DeleteFolder left nested
        /// subfolders behind.
        /// </summary>
        public static void DeleteFolder1(string dir)
        {
            foreach (string d in System.IO.Directory.GetFileSystemEntries(dir))
            {
                if (System.IO.File.Exists(d))
                {
                    //直接删除其中的文件  
                    System.IO.FileInfo fi = new System.IO.FileInfo(d);
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = System.IO.FileAttributes.Normal;
                    System.IO.File.Delete(d);
                }
                else
                {
                    DeleteFolder(d);
                    //删除已空文件夹                    
                    System.IO.Directory.Delete(d);
                }

            }

        }
        #endregion

        #region 加密信息
        //Base64编码
        private string GetUrlToSend(string Str_Temp)
        {
            // Base64 of the text's bytes in Encoding.Default. Example: "ab" becomes "YWI=".
            return Convert.ToBase64String(Encoding.Default.GetBytes(Str_Temp));
        }
        #endregion

        /// <summary>
        /// Runs every second after installation and asks the service for the state of strOrderNo.
        /// An empty answer means no code has been bought and "未付款" means unpaid. Any other text is
        /// taken as the activation code and written to the device with the serial. Once that file
        /// is written, the downloaded archive is deleted and polling stops; a failed write is
        /// retried on the next tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                sWebMapVer = GetWebXmlValue(strUrl, "MapInfo", "MapVer");
                if (strSerial != "")
                {
                    pndUpdate = new BRILEROUpdateService();
                    string activeCode = "";
                    string strActiveCode = pndUpdate.GetB2COfOrderStateForOrderId(strOrderNo);
                    if (strActiveCode == "")
                    {
                        lblVersion.Text = "请购买激活码！";
                    } 
                    else if (strActiveCode == "未付款")
                    {
                        lblVersion.Text = "您的订单还没有付款，请付款！";
                    }
                    else
                    {
                        activeCode = strActiveCode;
                        bool bstr = CreateActiveCodeFile(strDrive + @":\" + localSetupFolder + @"\", strSerial, activeCode);
                        if (bstr)
                        {
                            lblVersion.Text = "您的系统已经更新到最新版本！";
                            // textBox2 still holds dest1, the archive path AddBatchDownload set.
                            File.Delete(textBox2.Text.Trim());
                            timer2.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                lblVersion.Text = "您的网络出问题了，请保持网络可用！";
            }
        }

        #region Down
        /// <summary>
        /// Formats byte counts with binary units, each step 1024 times the previous one.
        /// </summary>
        public class FileOperate
        {
            /// <summary>
            /// KB方法
            /// </summary>
            private const double KBCount = 1024.0;
            /// <summary>
            /// MB方法
            /// </summary>
            private const double MBCount = 1024.0 * 1024.0;
            /// <summary>
            /// GB方法
            /// </summary>
            private const double GBCount = 1024.0 * 1024.0 * 1024.0;
            /// <summary>
            /// TB方法 
            /// </summary>
            private const double TBCount = 1024.0 * 1024.0 * 1024.0 * 1024.0;

            /// <summary>
            /// 大小自动转换
            /// </summary>
            /// <param name="size">字节数</param>
            /// <param name="roundCount">精确小数位数</param>
            /// <returns></returns>
            public static string GetAutoSizeString(double size, int roundCount)
            {
                // Uses the largest unit not above the size. For example, 1536 bytes gives "1.5KB"
                // and 3,221,225,472 gives "3GB". Negative values fall into the byte case.
                if (KBCount > size) return Math.Round(size, roundCount) + "B";
                if (MBCount > size) return Math.Round(size / KBCount, roundCount) + "KB";
                if (GBCount > size) return Math.Round(size / MBCount, roundCount) + "MB";
                if (TBCount > size) return Math.Round(size / GBCount, roundCount) + "GB";
                else return Math.Round(size / TBCount, roundCount) + "TB";
            }
        }
        //定义泛型集合存储异步下载的文件集合
        /// <summary>
        /// 存储异步下载的文件信息类
        /// </summary>
        private class SynFileInfo
        {
            /// <summary>
            /// 文件标识
            /// </summary>
            public string DocID { get; set; }

            public string DocName { get; set; }
            /// <summary>
            /// 文件大小
            /// </summary>
            public Int64 FileSize { get; set; }

            /// <summary>
            /// Formatted average speed such as "512KB/s", copied into the grid cell of the same
            /// name.
            /// </summary>
            public string SynSpeed { get; set; }

            /// <summary>
            /// Percentage text such as "45%", copied into the grid cell of the same name.
            /// </summary>
            public string SynProgress { get; set; }
            /// <summary>
            /// 下载地址
            /// </summary>
            public string DownPath { get; set; }
            /// <summary>
            /// 保存地址
            /// </summary>
            public string SavePath { get; set; }
            /// <summary>
            /// 下载所绑定的当行对像
            /// </summary>
            public DataGridViewRow RowObject { get; set; }
            /// <summary>
            /// 是否异步
            /// </summary>
            public bool Async { get; set; }

            /// <summary>
            /// Start time of the transfer, set by StartDownLoad and used to compute the speed.
            /// </summary>
            public DateTime LastTime { get; set; }
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="objectArr">object参数集合</param>
            public SynFileInfo(object[] objectArr)
            {
                // Reads the nine values in the order AddBatchDownload builds them: ID, name, size,
                // speed, progress, URL, save path, async flag, row. The size must convert to Int64
                // and the last value must be a DataGridViewRow, otherwise the constructor throws.
                int index = 0;
                this.DocID = objectArr[index].ToString();
                index++;

                this.DocName = objectArr[index].ToString();
                index++;

                this.FileSize = Convert.ToInt64(objectArr[index]);
                index++;

                this.SynSpeed = objectArr[index].ToString();
                index++;

                this.SynProgress = objectArr[index].ToString();
                index++;

                this.DownPath = objectArr[index].ToString();
                index++;

                this.SavePath = objectArr[index].ToString();
                index++;

                this.Async = Convert.ToBoolean(objectArr[index]);
                index++;

                this.RowObject = (DataGridViewRow)objectArr[index];
            }
        }
        #endregion
    }
}
