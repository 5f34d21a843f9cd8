/*
 * Main borderless window of a desktop helper that watches removable drives and works out which
 * parts of the software kept on them need updating. It hosts one child page at a time inside
 * panelShow. Drive arrival and removal messages reach DefWndProc, which turns the volume bit mask
 * into drive letters and passes them to AddVolumes or RemoveVolumes. A one-second timer also
 * rescans every removable drive and refreshes the user name and picture. Both paths write the
 * shared statics strDrive, strMsg and strTag, and they call Detecting when the install folder and
 * the activation file exist. Detecting compares a version file on the drive with a copy fetched
 * over FTP, and the navigation buttons swap the pages kept in aList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Management;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;//引用此命名空间
using BLL;
using LibUtil;
using System.Configuration;

namespace ObvoVio
{
    /// <summary>
    /// A borderless form: the minimise and close buttons, the mouse-drag handler and the open and
    /// close animations stand in for the missing window frame.
    /// </summary>
    public class ObvoVio : Form
    {
        /// <summary>
        /// //在这定义要传递的消息常量
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// SC_MOVE plus HTCAPTION gives 0xF012. Sent with WM_SYSCOMMAND, this starts a window move
        /// as if the caption bar had been dragged.
        /// </summary>
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        /// <summary>
        /// AnimateWindow flags. They are OR-ed together, for example AW_SLIDE | AW_HIDE |
        /// AW_VER_POSITIVE when the form closes.
        /// </summary>
        private const int AW_SLIDE = 0x00040000;
        private const int AW_ACTIVATE = 0x00020000;
        private const int AW_BLEND = 0x00080000;
        private const int AW_HIDE = 0x00010000;
        private const int AW_CENTER = 0x00000010;
        private const int AW_HOR_POSITIVE = 0x00000001;
        private const int AW_VER_POSITIVE = 0x00000004;
        private const int AW_HOR_NEGATIVE = 0x00000002;
        private const int AW_VER_NEGATIVE = 0x00000008;
        private Label lblUSBMessage;
        private Label lblWebLink;
        private Timer timerLoad;
        private OpenFileDialog openFileDialog_USB;
        private Button btnMini;
        private Button btnClose;
        private Panel panelShow;
        private Button btnDown;
        private PictureBox picBoxLogo;
        private Button btnDeviceManage;
        private Button btnUpdate;
        private Button btnValidation;
        private Button btnHome;
        private Label lblUserName;
        private Label lblCurTime;
        private Label lblVersion;
        public PictureBox picFace;
        public PictureBox pictureBoxFace;
        //
        private string ftpServerIp = System.Configuration.ConfigurationSettings.AppSettings["ftpServerIp"];
        /// <summary>
        /// These settings are read from appSettings once, when the form is built. ActivationCode
        /// and VersionsInfo are read again later, by the timer and by Detecting, so their current
        /// values are used there.
        /// </summary>
        private string ftpUserId = System.Configuration.ConfigurationSettings.AppSettings["ftpUserId"];
        private string ftpPassword = System.Configuration.ConfigurationSettings.AppSettings["ftpPassword"];
        private string remotingFolder = System.Configuration.ConfigurationSettings.AppSettings["remotingFolder"];
        private string localSetupFolder = System.Configuration.ConfigurationSettings.AppSettings["localSetupFolder"];
        private string VersionsInfo = System.Configuration.ConfigurationSettings.AppSettings["VersionsInfo"];
        private string SerialID = System.Configuration.ConfigurationSettings.AppSettings["SerialID"];
        private string ActivationCode = System.Configuration.ConfigurationSettings.AppSettings["ActivationCode"];
        /// <summary>
        /// Holds the folder part of VersionsInfo computed by Detecting. Within this file it is only
        /// tested for being blank.
        /// </summary>
        string strPath = "";
        //
        #region DLL导入
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32", EntryPoint = "AnimateWindow")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        /// <summary>
        ///  KERNEL32.DLL 中的 GetVolumeInformation 函数
        /// </summary>
        /// <param name="lpRootPathName"></param>
        /// <param name="lpVolumeNameBuffer"> 查找名称 </param>
        /// <param name="nVolumeNameSize"> 长度 </param>
        /// <param name="lpVolumeSerialNumber"> 保存硬盘编号 </param>
        /// <param name="lpMaximumComponentLength"></param>
        /// <param name="lpFileSystemFlags"> 过滤目录 </param>
        /// <param name="lpFileSystemNameBuffer"></param>
        /// <param name="nFileSystemNameSize"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        static extern int GetVolumeInformation(
         string lpRootPathName,
         string lpVolumeNameBuffer,               //查找名称
         int nVolumeNameSize,                     //长度
         ref int lpVolumeSerialNumber,   //保存硬盘编号
         int lpMaximumComponentLength,
         int lpFileSystemFlags,                   //过滤目录
         string lpFileSystemNameBuffer,
         int nFileSystemNameSize);
        /// <summary>
        /// 设置进程的内存占用数值
        /// </summary>
        /// <param name="process">进程句柄</param>
        /// <param name="minSize">进程最小占用内存数值</param>
        /// <param name="maxSize">进程最大占用内存数值</param>
        /// <returns>true</returns>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        #endregion
        /// <summary>
        /// These are public static fields, so they are shared across instances and reachable from
        /// other classes. Here strUserName is only read, while strTag, strDrive and strMsg are
        /// overwritten by the drive handlers and by Detecting.
        /// </summary>
        public static string strUserName = "";
        public static string strTag = "";
        public static string strDrive = "";
        public static string strMsg = "";
        /// <summary>
        /// Pages currently hosted in panelShow. Every entry is a Form, and the button handlers
        /// match entries by their Text.
        /// </summary>
        ArrayList aList = new ArrayList();
        TblUsersInfoBLL tblUsersInfoBLL = new TblUsersInfoBLL();
        /// <summary>
        /// Only the download button uses this, to show an overlay on panelShow while its page is
        /// being built.
        /// </summary>
        OpaqueCommand cmd = new OpaqueCommand();
        private IContainer components = null;

        /// <summary>
        /// The network status label is set once, here. Nothing else in this class updates it later.
        /// </summary>
        public ObvoVio()
        {
            InitializeComponent();
            if (LibUtil.WebLink.LocalConnectionStatus())
            {
                lblWebLink.Text = "网络连接成功！";
            }
            else
            {
                lblWebLink.Text = "网络没有连接！";
            }
        }

        /// <summary>
        /// USB设备连接直接响应方法，监控U盘的插入与拔出
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            /**监控USB的插入**/
            if (m.Msg == 0x219)
            {
                // WParam carries the device event code: 0x8000 is the arrival event and 0x8004 is
                // the removal-complete event. Other codes pass straight through to the base
                // handler.
                switch (m.WParam.ToInt32())
                {
                    //在U盘连接转载完成可读时执行
                    case 0x8000:
                        // The common header is read first. Its device type decides whether the
                        // buffer can be read as the larger volume structure.
                        DEV_BROADCAST_HDR dbh = (DEV_BROADCAST_HDR)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

                        // Device type 2 is the volume type. Only then does the buffer contain a
                        // unit mask of drive letters.
                        if (dbh.dbch_devicetype == 2)
                        {
                            DEV_BROADCAST_VOLUME dbv = (DEV_BROADCAST_VOLUME)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));

                            // With flags of 0, notifications for media changes and network volumes
                            // are ignored. Only physical volumes that are added or removed get
                            // through.
                            if (dbv.dbcv_flags == 0)
                            {

                                // The unit mask is decoded into letters, and each letter is then
                                // processed by AddVolumes.
                                AddVolumes(GetVolumes(dbv.dbcv_unitmask));
                            }
                        }
                        break;
                    //在USB断开连接后执行
                    case 0x8004:
                        // Reuses the dbh local declared in the arrival case. The switch body
                        // shares one scope.
                        dbh = (DEV_BROADCAST_HDR)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

                        if (dbh.dbch_devicetype == 2)
                        {
                            DEV_BROADCAST_VOLUME dbv = (DEV_BROADCAST_VOLUME)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));

                            if (dbv.dbcv_flags == 0)
                            {

                                // Removal only resets the status. RemoveVolumes ignores which
                                // letters were given.
                                RemoveVolumes(GetVolumes(dbv.dbcv_unitmask));
                            }
                        }
                        break;
                }
            }

            //将消息回发给Base类处理函数处理
            base.DefWndProc(ref m);
        }
        //判断设备类型为USB（2）
        struct DEV_BROADCAST_HDR
        {
            /// <summary>
            /// The field order and sizes follow the Win32 header layout, so PtrToStructure can copy
            /// them straight from LParam.
            /// </summary>
            public uint dbch_size;
            public uint dbch_devicetype;
            public uint dbch_reserved;
        }
        //USB位判断
        struct DEV_BROADCAST_VOLUME
        {
            /// <summary>
            /// These are the header fields followed by the unit mask and the flags, in Win32 order.
            /// Layout is sequential by default for a C# struct.
            /// </summary>
            public uint dbcv_size;
            public uint dbcv_devicetype;
            public uint dbcv_reserved;
            public uint dbcv_unitmask;
            public ushort dbcv_flags;
        }

        /// <summary>
        /// Turns a drive bit mask into letters, where bit 0 is A and bit i is 'A'+i. For example,
        /// mask 0x14 has bits 2 and 4 set and returns C and E. A mask of 0 returns an empty array.
        /// </summary>
        public static char[] GetVolumes(uint Mask)//判断设备类型为USB（2）
        {
            List<char> Volumes = new List<char>() { };
            for (int i = 0; i < 32; i++)//获取插入USB盘符
            {
                // Gives 2 to the power i as the single-bit test value. Even at i = 31, 2147483648
                // still fits in a uint.
                uint x = (uint)(Math.Pow(2, i));
                if ((x & Mask) == x)
                {
                    // The letters come out in ascending order, because the bits are tested from
                    // low to high.
                    Volumes.Add((char)('A' + i));
                }
            }
            return Volumes.ToArray();
        }
        /// <summary>
        /// For each new drive letter, builds a welcome and disk summary in strMsg, then checks for
        /// the install folder and the activation file. Everything runs inside one try, so an
        /// exception on any letter (for example a drive that is not ready) stops the loop and shows
        /// a warning box.
        /// </summary>
        public void AddVolumes(char[] Volumes)
        {
            try
            {
                // strDrive and strMsg are rebuilt on every pass, so when several letters arrive at
                // once, only the last letter's values remain.
                foreach (char Letter in Volumes)
                {

                    lblUSBMessage.Text = "设备连接成功";
                    // A bare letter such as E. The path code below adds the colon itself.
                    strDrive = Letter.ToString();
                    System.IO.DriveInfo k = new System.IO.DriveInfo(strDrive);
                    btnUpdate.Enabled = true;
                    // These locals are not used again. The message below reads the DriveInfo
                    // properties directly.
                    long TotalSize = k.TotalSize;//总共容量
                    long FreeSize = k.TotalFreeSpace;//U盘剩余容量
                    // Resets strMsg for this drive. The size lines that follow are appended to it.
                    strMsg = "欢迎" + strUserName + "成功登录" + "\n\n" + "磁盘符号：(" + k.Name + ")" + "\n\n" + "磁盘名称：" + k.VolumeLabel + "\n\n" + "磁盘文件格式：" + k.DriveFormat;
                    //磁盘剩余容量：（KB 和 MB 转换）
                    if ((k.TotalFreeSpace / 1024 / 1024) <= 0)
                    {
                        // Under 1 MB the size is shown in whole KB. For example, 512000 bytes
                        // gives 500KB.
                        strMsg = strMsg + "\n\n" + "磁盘剩余容量：" + (k.TotalFreeSpace / 1024).ToString() + "KB";
                    }
                    else
                    {
                        // At 1 MB or more, whole MB plus two truncated decimal digits are shown.
                        // For 1572864 bytes: 1572864/1048576 is 1, the remainder 524288 times 100
                        // divided by 1048576 is 50, giving 1.50MB.
                        strMsg = strMsg + "\n\n" + "磁盘剩余容量：" + (k.TotalFreeSpace / 1024 / 1024).ToString() + "." + (k.TotalFreeSpace % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB";
                    }
                    //磁盘已用容量：（KB 和 MB 转换）
                    if (((k.TotalSize - k.TotalFreeSpace) / 1024 / 1024) <= 0)
                    {
                        // Used space is the total minus the free space, formatted with the same KB
                        // and MB rule.
                        strMsg = strMsg + "\n\n" + "磁盘已用容量：" + ((k.TotalSize - k.TotalFreeSpace) / 1024).ToString() + "KB";
                    }
                    else
                    {
                        strMsg = strMsg + "\n\n" + "磁盘已用容量：" + ((k.TotalSize - k.TotalFreeSpace) / 1024 / 1024).ToString() + "." + ((k.TotalSize - k.TotalFreeSpace) % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB";
                    }
                    //总容量：（KB 和 MB 转换）
                    if ((k.TotalSize / 1024 / 1024) <= 0)
                    {

                        strMsg = strMsg + "\n\n" + "总容量：" + (k.TotalSize / 1024).ToString() + "KB";
                    }
                    else
                    {
                        // Total size uses the same rule. For example, 8589934592 bytes gives
                        // 8192.00MB.
                        strMsg = strMsg + "\n\n" + "总容量：" + (k.TotalSize / 1024 / 1024).ToString() + "." + (k.TotalSize % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB";
                    }
                    // The install folder is looked for at the root of the drive, for example E:\
                    // followed by localSetupFolder.
                    if (Directory.Exists(strDrive + ":\\" + localSetupFolder))
                    {
                        // The activation file named in ActivationCode must be inside the install
                        // folder before any version check runs.
                        if (File.Exists(strDrive + ":/" + localSetupFolder + "/"+ ActivationCode))
                        {
                            Detecting();
                        }
                        else
                        {
                            lblVersion.Text = "你还未激活导航软件";
                        }
                    }
                    else
                    {
                        // With no install folder, strTag is cleared but the update button stays
                        // enabled, so an install can still be started.
                        lblVersion.Text = "你还未安装道道通导航软件";
                        strTag = "";
                        btnUpdate.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请检查移动设备是否连接正常！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //U盘拔取信息判断
        public void RemoveVolumes(char[] Volumes)
        {
            // Any removal resets the shared state and the labels, whichever letter went away. An
            // empty array leaves everything unchanged.
            foreach (char Letter in Volumes)
            {
                // strMsg is cut back to just the welcome text, or to empty when nobody is logged
                // in.
                strDrive ="";
                if ("" != strUserName)
                {
                    strMsg = "欢迎" + strUserName + "成功登录";
                }
                else
                {
                    strMsg = "";
                }
                lblUSBMessage.Text = "设备未连接！";
                btnUpdate.Enabled = false;
                lblVersion.Text = "设备未连接";
            }
        }

        /// <summary>
        /// 时间事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Runs every second once the form has loaded. ActivationCode is read again from
            // settings on each tick.
            ActivationCode = System.Configuration.ConfigurationSettings.AppSettings["ActivationCode"];
            // "HH" is the 24-hour clock, so an afternoon time is not mistaken for a morning one.
            lblCurTime.Text = "当前时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The user label and picture are refreshed from the database on every tick.
            if ("" != strUserName)
            {
                lblUserName.Text = "欢迎" + strUserName + "成功登录";
                // Rows[0] assumes the query returns at least one row for the logged-in name.
                DataTable dtTmp = tblUsersInfoBLL.GetProcSelectTbUsersForUserName(strUserName);
                byte[] buffer = null;
                MemoryStream stream = new MemoryStream();
                // A face column that converts to an empty string is treated as no picture.
                if (dtTmp.Rows[0]["face"].ToString() != "")
                {
                    buffer = (byte[])dtTmp.Rows[0]["face"];
                    stream = new MemoryStream(buffer, 0, buffer.Length);
                    Bitmap img = new Bitmap(stream);
                    // The previous second's picture is released, and the box gets a copy that does
                    // not need the stream closed below.
                    if (pictureBoxFace.Image != null) pictureBoxFace.Image.Dispose();
                    // The picture box receives a copy, so the bitmap made from the stream can be
                    // disposed at once.
                    pictureBoxFace.Image = new Bitmap(img);
                    img.Dispose();
                    stream.Close();
                }
                else
                {
                    // Clearing the picture here does not dispose the previous image.
                    pictureBoxFace.Image = null;
                }
            }
            else
            {
                lblUserName.Text = "未登录";
                pictureBoxFace.Image = null;
            }
            //检测驱动器类型
            DriveInfo[] drives = System.IO.DriveInfo.GetDrives();

            foreach (DriveInfo drive in drives)
            {

                // Only removable drives are examined. If several are present, strDrive ends up
                // holding the last one processed.
                if (drive.DriveType == DriveType.Removable)//U盘连接
                {
                    try
                    {
                        // Cuts the name down to its letter. For E:\ the length is 3 and the last
                        // colon is at index 1, so 3 - 1 - 1 gives a length of 1, which is E.
                        strDrive = drive.Name.ToString().Substring(0, drive.Name.ToString().Length - drive.Name.ToString().LastIndexOf(":") - 1);
                        if ("" != strDrive)
                        {
                            lblUSBMessage.Text = "设备连接成功";
                            btnUpdate.Enabled = true;
                            // The same folder and activation checks as AddVolumes. Detecting
                            // therefore runs on every tick while an activated drive is present.
                            if (Directory.Exists(strDrive + ":\\" + localSetupFolder))
                            {
                                if (File.Exists(strDrive + ":/" + localSetupFolder + "/"+ ActivationCode))
                                {
                                    Detecting();
                                }
                                else
                                {
                                    lblVersion.Text = "你还未激活导航软件";
                                }
                            }
                            else
                            {
                                lblVersion.Text = "你还未安装道道通导航软件";
                                strTag = "";
                                btnUpdate.Enabled = true;
                            }
                        }
                        else
                        {
                            lblUSBMessage.Text = "设备未连接";
                            lblVersion.Text = "设备未连接";
                            strMsg = "欢迎" + strUserName + "成功登录";
                        }
                    }
                    catch (Exception)
                    {
                        // The return skips any removable drives not yet examined on this tick. The
                        // next tick scans them all again.
                        MessageBox.Show("设备已断开！", "道道通助手：");
                        lblVersion.Text = "设备未连接";
                        btnUpdate.Enabled = false;
                        strMsg = "欢迎" + strUserName + "成功登录";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// aList is still empty when the form loads, so the welcome page is always created and
        /// shown here. Then the window fades in from its centre over one second, the update button
        /// is disabled, and the one-second timer starts.
        /// </summary>
        private void ObvoVio_Load(object sender, EventArgs e)
        {
            FrmWelcome frm = new FrmWelcome();
            // Unlike the button handlers, this loop closes no pages. It only brings a matching
            // page to the front.
            for (int i = 0; i < aList.Count; i++)
            {
                Form f = (Form)aList[i];

                if (f.Text == frm.Text)
                {
                    panelShow.Controls.SetChildIndex(f, 0);
                    return;
                }
            }
            frm.TopLevel = false;
            frm.TopMost = true;
            frm.Dock = DockStyle.Fill;
            frm.Show();
            this.panelShow.Controls.Add(frm);
            panelShow.Controls.SetChildIndex(frm, 0);
            aList.Add(frm);
            // Runs after the page is added, so the animation shows the finished content.
            AnimateWindow(this.Handle, 1000, AW_CENTER);
            btnUpdate.Enabled = false;
            //
            timerLoad.Interval = 1000;
            // Ticks start only after the welcome page exists and the update button has been
            // disabled.
            timerLoad.Start();
        }
        /// <summary>
        /// 读取磁盘卷标号
        /// </summary>
        /// <param name="driver"> 驱动器盘符 </param>
        ///<returns>  返回磁盘编号 </returns>
        public string GetDriverNumber(string driver)
        {
            // Reads the volume serial number of a drive letter and returns it as uppercase hex.
            int serialNumber = 0;
            // Called as, for example, E:\ with null name buffers. Only the serial number is
            // wanted.
            GetVolumeInformation(driver + ":\\", null, 256, ref serialNumber, 0, 0, null, 256);
            // The value is formatted as hex with no padding. A serial of 0x1A2B3C4D gives
            // 1A2B3C4D, and a negative int gives eight digits in two's complement, such as
            // FFFFFFFF for -1.
            return serialNumber.ToString("X");     //性能参数为X
        }

        /// <summary>
        /// 检测软件是否存在新版本
        /// </summary>
        private void Detecting()
        {
            try
            {
                // Splits the VersionsInfo path into a folder and a file name. Both the drive's
                // version file and the downloaded one use this file name.
                VersionsInfo = System.Configuration.ConfigurationSettings.AppSettings["VersionsInfo"];
                int iFileNameLenght = VersionsInfo.Length;
                // For a value of /ver/version.txt the last slash is at 4, so the file name is
                // version.txt and strPath is /ver. Without any slash, the folder length works out
                // to -1 and Substring throws, which the catch turns into the warning box.
                int iLenght = VersionsInfo.LastIndexOf("/") + 1;
                string strDownFileName = VersionsInfo.Substring(iLenght, iFileNameLenght - iLenght);
                //从上传文件路径字符串中提取出路径
                strPath = VersionsInfo.Substring(0, iFileNameLenght - strDownFileName.Length - 1);
                // Returns early for a path whose folder part is blank, before anything is
                // downloaded.
                if (strPath.Trim() == "")
                {
                    return;
                }
                // No version file on the drive is treated as needing every part, and the else
                // branch sets strTag to all three.
                if (File.Exists(strDrive + ":/" +localSetupFolder+"/"+strDownFileName))
                {
                    string lineLocal = FileIO.PrintText(strDrive + ":/" + localSetupFolder + "/" + strDownFileName);
                    // Each line is expected to look like NAME:value. Empty lines are dropped.
                    string[] lines = lineLocal.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);//local
                    FtpUpDown ftpdown = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                    // The server copy is expected to end up as the same file name under
                    // Application.StartupPath. If the download fails, the labels and strTag are
                    // left as they were.
                    bool downSuccess = ftpdown.Download(Application.StartupPath, VersionsInfo, ref VersionsInfo);
                    if (downSuccess)
                    {
                        if (File.Exists(Application.StartupPath + "/" + strDownFileName))
                        {
                            string line = "";
                            string BdbVersion = "";
                            string BdbLocalVersion = "";
                            string MdbVersion = "";
                            string MdbLocalVersion = "";
                            string SoftVersion = "";
                            string SoftLocalVersion = "";
                            // For each named line in the drive's file, the server file is searched
                            // for the same name. Only BDB, MDB and Soft are compared.
                            for (int i = 0; i < lines.Count(); i++)//local
                            {
                                int endLinesIndex = lines[i].Length;
                                // The value starts after the last colon. For BDB:2.1, startIndex
                                // is 4, the name is BDB and the value is 2.1. A line with no colon
                                // gives a length of -1 and throws.
                                int startIndex = lines[i].LastIndexOf(":") + 1;
                                // A line starting with a colon gives an empty name, which sends
                                // control to the else branch below.
                                string strVersionsName = lines[i].Substring(0, startIndex - 1);
                                // The server file is read and split again for every line of the
                                // drive's file.
                                string lineServer = FileIO.PrintText(Application.StartupPath + "/" + strDownFileName);
                                string[] linesServer = lineServer.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);//remoting
                                // A non-empty name that matches none of the three parts is skipped
                                // without any effect.
                                if ((strVersionsName != null) && ("" != strVersionsName))
                                {
                                    if ("BDB" == strVersionsName)
                                    {
                                        for (int j = 0; j < linesServer.Count(); j++)
                                        {
                                            int endLinesIndexInit = linesServer[j].Length;
                                            int startIndexInit = linesServer[j].LastIndexOf(":") + 1;
                                            string strVersionsNameInit = linesServer[j].Substring(0, startIndexInit - 1);
                                            // When a name appears more than once on the server,
                                            // the last match wins. A part missing on either side
                                            // leaves both strings empty, so it counts as up to
                                            // date.
                                            if (strVersionsNameInit == strVersionsName)
                                            {
                                                // Despite the names, the Version fields hold the
                                                // value from the drive's file and the LocalVersion
                                                // fields hold the value from the downloaded server
                                                // file.
                                                BdbVersion = lines[i].Substring(startIndex, endLinesIndex - startIndex);
                                                BdbLocalVersion = linesServer[j].Substring(startIndexInit, endLinesIndexInit - startIndexInit);
                                            }
                                        }
                                    }
                                    if ("MDB" == strVersionsName)
                                    {
                                        for (int j = 0; j < linesServer.Count(); j++)
                                        {
                                            int endLinesIndexInit = linesServer[j].Length;
                                            int startIndexInit = linesServer[j].LastIndexOf(":") + 1;
                                            string strVersionsNameInit = linesServer[j].Substring(0, startIndexInit - 1);
                                            if (strVersionsNameInit == strVersionsName)
                                            {
                                                MdbVersion = lines[i].Substring(startIndex, endLinesIndex - startIndex);
                                                MdbLocalVersion = linesServer[j].Substring(startIndexInit, endLinesIndexInit - startIndexInit);
                                            }
                                        }
                                    }
                                    if ("Soft" == strVersionsName)
                                    {
                                        for (int j = 0; j < linesServer.Count(); j++)
                                        {
                                            int endLinesIndexInit = linesServer[j].Length;
                                            int startIndexInit = linesServer[j].LastIndexOf(":") + 1;
                                            string strVersionsNameInit = linesServer[j].Substring(0, startIndexInit - 1);
                                            if (strVersionsNameInit == strVersionsName)
                                            {
                                                SoftVersion = lines[i].Substring(startIndex, endLinesIndex - startIndex);
                                                SoftLocalVersion = linesServer[j].Substring(startIndexInit, endLinesIndexInit - startIndexInit);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // An empty name marks everything as new, but the comparison
                                    // chain after the loop still overwrites the label and strTag.
                                    lblVersion.Text = "存在新版本";
                                    strTag = "BDB MDB SOFT ";
                                    btnUpdate.Enabled = true;
                                }
                            }
                            // The chain covers all eight equal or differing combinations of the
                            // three parts. All equal disables updating; any other combination
                            // lists the differing parts in strTag, always in the order BDB, MDB,
                            // SOFT, each followed by a space.
                            if ((BdbVersion == BdbLocalVersion) && (MdbVersion == MdbLocalVersion) && (SoftVersion == SoftLocalVersion))
                            {
                                lblVersion.Text = "已是最新版本！";
                                btnUpdate.Enabled = false;
                            }
                            else if ((BdbVersion != BdbLocalVersion) && (MdbVersion != MdbLocalVersion) && (SoftVersion != SoftLocalVersion))
                            {
                                // All three parts differ, so all three are listed.
                                lblVersion.Text = "需要更新？";
                                strTag = "BDB MDB SOFT ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion != BdbLocalVersion) && (MdbVersion != MdbLocalVersion) && (SoftVersion == SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "BDB MDB ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion == BdbLocalVersion) && (MdbVersion != MdbLocalVersion) && (SoftVersion != SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "MDB SOFT ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion != BdbLocalVersion) && (MdbVersion == MdbLocalVersion) && (SoftVersion != SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "BDB SOFT ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion != BdbLocalVersion) && (MdbVersion == MdbLocalVersion) && (SoftVersion == SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "BDB ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion == BdbLocalVersion) && (MdbVersion != MdbLocalVersion) && (SoftVersion == SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "MDB ";
                                btnUpdate.Enabled = true;
                            }
                            else if ((BdbVersion == BdbLocalVersion) && (MdbVersion == MdbLocalVersion) && (SoftVersion != SoftLocalVersion))
                            {
                                lblVersion.Text = "需要更新？";
                                strTag = "SOFT ";
                                btnUpdate.Enabled = true;
                            }

                        }
                    }
                }
                else
                {
                    // Reached when the drive holds no version file.
                    lblVersion.Text = "存在新版本";
                    strTag = "BDB MDB SOFT ";
                    btnUpdate.Enabled = true;
                }
            }
            catch (Exception)
            {
                // Any exception in the whole check lands here, including a failed download, a
                // malformed version line or a file read error.
                MessageBox.Show("下载失败，请检查网络连接！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult dr;
            // The second button, No, is the default, so pressing Enter does not exit.
            dr = MessageBox.Show("你确定要退出么？", "退出", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == (DialogResult.Yes))
            {
                // Exit is requested first, then memory is trimmed while the message loop winds
                // down.
                Application.Exit();
                FlushMemory();//优化代码
            }


        }
        /// <summary>
        /// 内存优化
        /// </summary>
        private static void FlushMemory()
        {
            //回收垃圾
            GarbageCollect();
            //关闭窗含有IntPtr句柄的体
            Boolean isClosed = CloseFormIsOpen();
            // CloseFormIsOpen always returns true, so the minimum working set is always changed
            // here.
            if (isClosed == true)//如果含IntPtr句柄的对象可以干净的销毁
            {
                //调用平台来释放无效的内存
                Process.GetCurrentProcess().MinWorkingSet = (IntPtr)5;
            }
            //显式调用垃圾回收
            System.GC.Collect();
            // Finalizers run before the working set is trimmed, so memory they free can be
            // released too.
            System.GC.WaitForPendingFinalizers();
            //如果是win平台，使用调用win平台Kernel.dll库的释放方法
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to trim the process working set as far as
                // it can.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        /// <summary>
        /// 垃圾回收
        /// </summary>
        public static void GarbageCollect()
        {
            // Collect, wait for finalizers, then collect again, so objects freed by those
            // finalizers are reclaimed in the second pass.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
        /// <summary>
        /// 关闭窗含有IntPtr句柄的体
        /// </summary>
        private static Boolean CloseFormIsOpen()
        {
            // Application.OpenForms changes when a form closes, so enumeration cannot safely
            // continue after a Close.
            foreach (Form form in Application.OpenForms)//关闭程序中所有打开的体
            {
                if (form.GetType() != typeof(ObvoVio))//除了当前主窗体体
                {
                    form.Close();
                    // Leaving after the first Close means at most one form other than the main
                    // window is closed per call.
                    break;
                }
            }
            // The result does not depend on whether any form was closed.
            return true;

        }
        /// <summary>
        /// mini
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMini_Click(object sender, EventArgs e)
        {
            // Needed because the form has no border and so no system minimise button.
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// 移动窗体//利用鼠标拖动窗体移动位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObvoVio_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse capture must be released first, or the system move started by the message
            // below does not take over the drag.
            ReleaseCapture();
            // Also wired to the logo's MouseDown, so either surface can be dragged to move the
            // window.
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }
        //窗体关闭动画效果
        private void ObvoVio_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Slides the window out downward over one second before it closes.
            AnimateWindow(this.Handle, 1000, AW_SLIDE | AW_HIDE | AW_VER_POSITIVE);
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // The overlay covers panelShow while the page is built. Every exit path below hides it
            // again.
            cmd.ShowOpaqueLayer(this.panelShow, 50, true);
            FrmFtp frm = new FrmFtp();
            // Pages are matched by form Text. Each page checked before a match is closed and leaves
            // aList. An existing page is brought to the front instead of creating a duplicate.
            for (int i = 0; i < aList.Count; i++)
            {
                Form f = (Form)aList[i];
                if (f.Text == frm.Text)
                {
                    panelShow.Controls.SetChildIndex(f, 0);
                    cmd.HideOpaqueLayer();
                    return;
                }
                f.Close();
                // i-- compensates for RemoveAt shifting the next page into slot i. With [A, B] and
                // B wanted, A is closed and removed, i goes from 0 to -1 and back to 0, and B is
                // found.
                aList.RemoveAt(i--);
            }
            frm.TopLevel = false;
            frm.TopMost = true;
            frm.Dock = DockStyle.Fill;
            frm.Show();
            cmd.HideOpaqueLayer();
            this.panelShow.Controls.Add(frm);
            panelShow.Controls.SetChildIndex(frm, 0);
            aList.Add(frm);
        }
        private void btnHome_Click(object sender, EventArgs e)
        {

            // Same page switch as the download button, without the overlay.
            FrmWelcome frm = new FrmWelcome();
            for (int i = 0; i < aList.Count; i++)
            {
                Form f = (Form)aList[i];
                if (f.Text == frm.Text)
                {
                    panelShow.Controls.SetChildIndex(f, 0);
                    return;
                }
                // Pages checked before a match are closed and dropped. The i-- keeps the shifted
                // next entry from being skipped.
                f.Close();
                aList.RemoveAt(i--);
            }
            frm.TopLevel = false;
            frm.TopMost = true;
            frm.Dock = DockStyle.Fill;
            frm.Show();
            this.panelShow.Controls.Add(frm);
            panelShow.Controls.SetChildIndex(frm, 0);
            aList.Add(frm);
        }
        private void btnDeviceManage_Click(object sender, EventArgs e)
        {
            // Same switch logic, used for the device management page.
            FrmDeviceManage frm = new FrmDeviceManage();
            for (int i = 0; i < aList.Count; i++)
            {
                Form f = (Form)aList[i];
                if (f.Text == frm.Text)
                {
                    panelShow.Controls.SetChildIndex(f, 0);
                    return;
                }
                f.Close();
                aList.RemoveAt(i--);
            }
            frm.TopLevel = false;
            frm.TopMost = true;
            frm.Dock = DockStyle.Fill;
            frm.Show();
            this.panelShow.Controls.Add(frm);
            panelShow.Controls.SetChildIndex(frm, 0);
            aList.Add(frm);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Same switch logic, used for the update page. Detecting and the drive handlers decide
            // whether this button is enabled.
            FrmUpdate frm = new FrmUpdate();
            for (int i = 0; i < aList.Count; i++)
            {
                Form f = (Form)aList[i];
                if (f.Text == frm.Text)
                {
                    panelShow.Controls.SetChildIndex(f, 0);
                    return;
                }
                f.Close();
                aList.RemoveAt(i--);
            }
            frm.TopLevel = false;
            frm.TopMost = true;
            frm.Dock = DockStyle.Fill;
            frm.Show();
            this.panelShow.Controls.Add(frm);
            panelShow.Controls.SetChildIndex(frm, 0);
            aList.Add(frm);
        }

        private void btnValidation_Click(object sender, EventArgs e)
        {
            try
            {
                // The switch runs inside a try, so an exception from building or showing this page
                // is reported instead of reaching the caller.
                FrmGenuineValidation frm = new FrmGenuineValidation();
                for (int i = 0; i < aList.Count; i++)
                {
                    Form f = (Form)aList[i];
                    if (f.Text == frm.Text)
                    {
                        panelShow.Controls.SetChildIndex(f, 0);
                        return;
                    }
                    f.Close();
                    aList.RemoveAt(i--);
                }
                frm.TopLevel = false;
                frm.TopMost = true;
                frm.Dock = DockStyle.Fill;
                frm.Show();
                this.panelShow.Controls.Add(frm);
                panelShow.Controls.SetChildIndex(frm, 0);
                aList.Add(frm);

            }
            catch (Exception ex)
            {
                // The exception message is added after the fixed warning text.
                MessageBox.Show("请检查设备连接！"+ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it also stops and releases timerLoad.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires the events: Tick for timerLoad, Click for the buttons,
        /// MouseDown on both the form and the logo, plus Load and FormClosing. The form has no
        /// border and starts centred on screen, and lblUSBMessage is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObvoVio));
            this.lblUSBMessage = new System.Windows.Forms.Label();
            this.lblWebLink = new System.Windows.Forms.Label();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog_USB = new System.Windows.Forms.OpenFileDialog();
            this.btnMini = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelShow = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.picBoxLogo = new System.Windows.Forms.PictureBox();
            this.btnDeviceManage = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnValidation = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblCurTime = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBoxFace = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFace)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUSBMessage
            // 
            this.lblUSBMessage.AutoSize = true;
            this.lblUSBMessage.Location = new System.Drawing.Point(88, 402);
            this.lblUSBMessage.Name = "lblUSBMessage";
            this.lblUSBMessage.Size = new System.Drawing.Size(65, 12);
            this.lblUSBMessage.TabIndex = 1;
            this.lblUSBMessage.Text = "无设备连接";
            this.lblUSBMessage.Visible = false;
            // 
            // lblWebLink
            // 
            this.lblWebLink.AutoSize = true;
            this.lblWebLink.ForeColor = System.Drawing.Color.Green;
            this.lblWebLink.Location = new System.Drawing.Point(12, 404);
            this.lblWebLink.Name = "lblWebLink";
            this.lblWebLink.Size = new System.Drawing.Size(53, 12);
            this.lblWebLink.TabIndex = 2;
            this.lblWebLink.Text = "网络连接";
            // 
            // timerLoad
            // 
            this.timerLoad.Interval = 1000;
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // openFileDialog_USB
            // 
            this.openFileDialog_USB.FileName = "openFileDialog1";
            // 
            // btnMini
            // 
            this.btnMini.BackColor = System.Drawing.SystemColors.Control;
            this.btnMini.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMini.Font = new System.Drawing.Font("宋体", 12F);
            this.btnMini.Location = new System.Drawing.Point(623, 12);
            this.btnMini.Name = "btnMini";
            this.btnMini.Size = new System.Drawing.Size(27, 24);
            this.btnMini.TabIndex = 4;
            this.btnMini.Text = "_";
            this.btnMini.UseVisualStyleBackColor = false;
            this.btnMini.Click += new System.EventHandler(this.btnMini_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Yellow;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(656, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(27, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelShow
            // 
            this.panelShow.BackColor = System.Drawing.Color.LightGray;
            this.panelShow.Location = new System.Drawing.Point(23, 134);
            this.panelShow.Name = "panelShow";
            this.panelShow.Size = new System.Drawing.Size(652, 265);
            this.panelShow.TabIndex = 5;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(276, 71);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 57);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "下载中心";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // picBoxLogo
            // 
            this.picBoxLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.picBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.Image")));
            this.picBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.picBoxLogo.Name = "picBoxLogo";
            this.picBoxLogo.Size = new System.Drawing.Size(697, 63);
            this.picBoxLogo.TabIndex = 7;
            this.picBoxLogo.TabStop = false;
            this.picBoxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ObvoVio_MouseDown);
            // 
            // btnDeviceManage
            // 
            this.btnDeviceManage.Location = new System.Drawing.Point(357, 71);
            this.btnDeviceManage.Name = "btnDeviceManage";
            this.btnDeviceManage.Size = new System.Drawing.Size(75, 57);
            this.btnDeviceManage.TabIndex = 6;
            this.btnDeviceManage.Text = "设备管理";
            this.btnDeviceManage.UseVisualStyleBackColor = true;
            this.btnDeviceManage.Click += new System.EventHandler(this.btnDeviceManage_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(438, 71);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 57);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "安装升级";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnValidation
            // 
            this.btnValidation.Location = new System.Drawing.Point(519, 71);
            this.btnValidation.Name = "btnValidation";
            this.btnValidation.Size = new System.Drawing.Size(75, 57);
            this.btnValidation.TabIndex = 6;
            this.btnValidation.Text = "正版验证";
            this.btnValidation.UseVisualStyleBackColor = true;
            this.btnValidation.Click += new System.EventHandler(this.btnValidation_Click);
            // 
            // btnHome
            // 
            this.btnHome.Location = new System.Drawing.Point(600, 71);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(75, 57);
            this.btnHome.TabIndex = 6;
            this.btnHome.Text = "首页";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblUserName.Font = new System.Drawing.Font("宋体", 12F);
            this.lblUserName.ForeColor = System.Drawing.Color.Red;
            this.lblUserName.Location = new System.Drawing.Point(501, 37);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(56, 16);
            this.lblUserName.TabIndex = 9;
            this.lblUserName.Text = "未登录";
            // 
            // lblCurTime
            // 
            this.lblCurTime.AutoSize = true;
            this.lblCurTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblCurTime.Location = new System.Drawing.Point(502, 404);
            this.lblCurTime.Name = "lblCurTime";
            this.lblCurTime.Size = new System.Drawing.Size(53, 12);
            this.lblCurTime.TabIndex = 9;
            this.lblCurTime.Text = "当前时间";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(88, 116);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(65, 12);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "无设备连接";
            // 
            // pictureBoxFace
            // 
            this.pictureBoxFace.Location = new System.Drawing.Point(23, 71);
            this.pictureBoxFace.Name = "pictureBoxFace";
            this.pictureBoxFace.Size = new System.Drawing.Size(59, 57);
            this.pictureBoxFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFace.TabIndex = 10;
            this.pictureBoxFace.TabStop = false;
            // 
            // ObvoVio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(697, 425);
            this.Controls.Add(this.pictureBoxFace);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblCurTime);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnValidation);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDeviceManage);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.panelShow);
            this.Controls.Add(this.btnMini);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblWebLink);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblUSBMessage);
            this.Controls.Add(this.picBoxLogo);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObvoVio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "道道通导航助手";
            this.Load += new System.EventHandler(this.ObvoVio_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ObvoVio_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ObvoVio_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
