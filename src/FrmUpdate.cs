using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LibUtil;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;
using DES = LibUtil.DES;
namespace ObvoVio
{
    public partial class FrmUpdate : Form
    {
        //iocn
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttribute, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint Flags);


        public enum SHGFI
        {
            SHGFI_ICON = 0x000000100,     // get icon 
            SHGFI_LARGEICON = 0x000000000,     // get large icon 
            SHGFI_USEFILEATTRIBUTES = 0x000000010     // use passed dwFileAttribute 
        }
        /// <summary>
        /// 根据文件获取图标
        /// </summary>
        /// <param name="fileName">文件名: 比如 text.txt</param>
        /// <param name="smallIcon">是否小图标</param>
        /// <returns></returns>
        public static Icon GetFileIcon(string fileName, bool smallIcon)
        {
            SHFILEINFO info = new SHFILEINFO();
            Icon ic = null;
            int nRet = (int)SHGetFileInfo(fileName, 100,
                ref info,//该结构接收文件信息
                0,//指定 psfi 结构大小
                (uint)(SHGFI.SHGFI_ICON | SHGFI.SHGFI_LARGEICON | SHGFI.SHGFI_USEFILEATTRIBUTES) | (smallIcon ? 1u : 0u)//函数将检查dwFileAttribute参数，包括在uFlags中
                );
            if (nRet > 0)
            {
                ic = Icon.FromHandle(info.hIcon);
            }
            return ic;
        }
        /// <summary>
        /// 获取文件的缩略图标
        /// </summary>
        /// <param name="p_Path">文件名字</param>
        /// <returns>返回一个缩略图</returns>
        public Icon GetFileIcon(string p_Path)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            if (IntPtr.Zero.Equals(SHGetFileInfo(p_Path, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), (uint)(SHGFI.SHGFI_LARGEICON | SHGFI.SHGFI_ICON | SHGFI.SHGFI_USEFILEATTRIBUTES))))
                return null;
            return System.Drawing.Icon.FromHandle(shinfo.hIcon);
        }
        /// <summary>
        /// 获取对应扩展名的系统图标
        /// </summary>
        /// <returns></returns>
        public Icon GetDirectoryIcon()
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            if (IntPtr.Zero.Equals(SHGetFileInfo("", 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), (uint)(SHGFI.SHGFI_LARGEICON | SHGFI.SHGFI_ICON))))
                return null;
            return System.Drawing.Icon.FromHandle(shinfo.hIcon);
        }

        [DllImport("shell32", CharSet = CharSet.Auto)]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, int[] phiconLarge, int[] phiconSmall, uint nIcons);

        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);

        //得到的值图标-----End


        string ftpServerIp = System.Configuration.ConfigurationSettings.AppSettings["ftpServerIp"];
        string ftpUserId = System.Configuration.ConfigurationSettings.AppSettings["ftpUserId"];
        string ftpPassword = System.Configuration.ConfigurationSettings.AppSettings["ftpPassword"];
        //需要升级的软件包
        string remotingFolder = System.Configuration.ConfigurationSettings.AppSettings["remotingFolder"];
        //需要升级的数据包
        string remotingFolderData = System.Configuration.ConfigurationSettings.AppSettings["remotingFolderData"];
        //需要升级的数据包
        string remotingFolderUpdateData = System.Configuration.ConfigurationSettings.AppSettings["remotingFolderUpdateData"];
        //需要安装的软件包
        string localSetupFolder = System.Configuration.ConfigurationSettings.AppSettings["localSetupFolder"];

        string strRemotingFolder = "";

        /****************************
		 * 如果增加串口序列号和注册码可以这样
		 ****************************/
        //增加串口序列号SerialID
        string VersionsInfo = System.Configuration.ConfigurationSettings.AppSettings["VersionsInfo"];
        string SerialID = System.Configuration.ConfigurationSettings.AppSettings["SerialID"];
        string ActivationCode = System.Configuration.ConfigurationSettings.AppSettings["ActivationCode"];


        string localFolder = System.Configuration.ConfigurationSettings.AppSettings["localFolder"];

        string strPath = "";

        bool bSetup = false;

        string str = "";

        Thread thdAddFile;
        #region "动画返回函数申明"
        private const int AW_SLIDE = 0x40000;
        private const int AW_ACTIVATE = 0x20000;
        private const int AW_BLEND = 0x80000;
        private const int AW_HIDE = 0x10000;
        private const int AW_CENTER = 0x00000010;
        private const int AW_HOR_POSITIVE = 0x00000001;
        private const int AW_VER_POSITIVE = 0x00000004;
        private const int AW_HOR_NEGATIVE = 0x00000002;
        private const int AW_VER_NEGATIVE = 0x00000008;
        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <param name="lpRootPathName">盘符</param>
        /// <param name="lpVolumeNameBuffer"></param>
        /// <param name="nVolumeNameSize"></param>
        /// <param name="lpVolumeSerialNumber"></param>
        /// <param name="lpMaximumComponentLength"></param>
        /// <param name="lpFileSystemFlags"></param>
        /// <param name="lpFileSystemNameBuffer"></param>
        /// <param name="nFileSystemNameSize"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern int GetVolumeInformation(string lpRootPathName, string lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, int lpMaximumComponentLength, int lpFileSystemFlags, string lpFileSystemNameBuffer, int nFileSystemNameSize);

        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        #endregion
        public FrmUpdate()
        {
            InitializeComponent();
        }

        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }

        public string CurrentUSBDriveName
        {
            get
            {
                if (_CurrentUSBDriveName == "")
                {
                    string[] logicalDrives = Environment.GetLogicalDrives();
                    _CurrentUSBDriveName = logicalDrives[logicalDrives.Length - 1];
                }
                return _CurrentUSBDriveName;
            }
            set { this._CurrentUSBDriveName = value; }
        }
        private string _CurrentUSBDriveName = "";



        public string GetDriverNumber(string driver)
        {
            int serialNumber = 0;
            GetVolumeInformation(driver + ":\\", null, 256, ref serialNumber, 0, 0, null, 256);
            return serialNumber.ToString("X");
        }

        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            #region
            try
            {
                txtTargetFile.Text = ObvoVio.strDrive + ":\\" + localSetupFolder;
                if (ObvoVio.strTag != null && "" != ObvoVio.strTag)
                {
                    char[] charSeparators = new char[] { ' ' };
                    string[] result;
                    result = ObvoVio.strTag.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                    if (result.Count() == 3)
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    else if (result.Count() == 2)
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    else if (result.Count() == 1)
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    else
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    label1.Text = "需要更新" + ObvoVio.strTag;
                }
                else
                {
                    this.tabControl1.TabPages.Remove(tabPage2);
                    this.tabControl1.TabPages.Remove(tabPage3);
                    this.tabControl1.TabPages.Remove(tabPage4);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络连接！" + ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion
        }
        private void setup(string strTxt, string strFile)
        {
            #region
            strPath = "";
            if (System.IO.File.Exists(Application.StartupPath + "/" + strTxt))
            {
                strPath = FileIO.readFile(Application.StartupPath + "/" + strTxt);
                int len = strPath.Length;
                int j = strPath.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                string file = strPath.Substring(j, len - j);
                string strSite = strPath.Substring(0, len - file.Length - 1);
                if (System.IO.File.Exists(strPath))
                {
                    if (System.IO.Directory.Exists(strFile))
                    {
                        if (WinRARCSharp.Exists())
                        {
                            bool setupB = WinRARCSharp.unCompressRAR(strFile, strSite, file);
                            if (setupB)
                            {
                                bSetup = true;
                            }
                            else
                            {
                                bSetup = false;
                            }
                        }
                        else
                        {
                            bSetup = false;
                            return;
                        }
                    }
                    else
                    {
                        if (WinRARCSharp.Exists())
                        {
                            bool setupB = WinRARCSharp.unCompressRAR(strFile, strSite, file);
                            if (setupB)
                            {
                                bSetup = true;
                            }
                            else
                            {
                                bSetup = false;
                            }
                        }
                        else
                        {
                            bSetup = false;
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(strPath, "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            #endregion
        }
        private void btnAutoSetup_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                if (!System.IO.File.Exists(Application.StartupPath + "/DataDownPath.txt") && !System.IO.File.Exists(Application.StartupPath + "/SoftDownPath.txt"))
                {
                    MessageBox.Show("您还没有下载软件和数据！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dlgRs = MessageBox.Show("确定要安装升级吗？", "道道通助手：", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (DialogResult.OK == dlgRs)
                {
                    bSetup = false;
                    string folder = ObvoVio.strDrive + ":/" + localSetupFolder;
                    char[] charSeparators = new char[] { ' ' };
                    string[] result;
                    result = ObvoVio.strTag.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < result.Count(); i++)
                    {
                        if (result[i] == "BDB")
                        {
                            setup("DataDownPath.txt", folder);
                        }
                        if (result[i] == "SOFT")
                        {
                            setup("SoftDownPath.txt", folder);
                        }
                        if (result[i] == "MDB")
                        {
                            setup("MdbDownPath.txt", folder);
                        }
                    }

                    if (bSetup)
                    {
                        MessageBox.Show("安装成功！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("安装失败，请检查软件数据是否正确！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络连接！" + ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            #endregion
        }

        private void btnDetectingSys_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string file = "/DownLoad.log";
                int k = file.Length;
                //截取文件
                int i1 = file.LastIndexOf("/") + 1;
                string downFileName = file.Substring(i1, k - i1);
                string sr = FileIO.PrintText("D:/VersionInfo.dat");
                char[] tempStr = new char[] { '\n' };

                string[] result = sr.Split(tempStr, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < result.Count(); i++)
                {
                    int k1 = result[i].Length;
                    //截取文件
                    int i2 = result[i].LastIndexOf(":") + 1;
                    string strVersionsName = result[i].Substring(0, i2 - 1);
                    if ("BDB" == strVersionsName)
                    {
                        MessageBox.Show(result[i].Substring(i2, k1 - i2));
                    }
                    Console.WriteLine(result[i]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载失败，请检查网络连接！" + ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion
        }

        private void btnChoice_Click(object sender, EventArgs e)
        {
            if (openFileChoice.ShowDialog() == DialogResult.OK)
                txtChoiceFile.Text = openFileChoice.FileName;
        }

        private void btnTarget_Click(object sender, EventArgs e)
        {
            if (folderSetup.ShowDialog() == DialogResult.OK)
                txtTargetFile.Text = folderSetup.SelectedPath;
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            #region
            if (txtChoiceFile.Text.Length == 0 || txtTargetFile.Text.Length == 0)
            {
                MessageBox.Show("请选择原文件路径或目的文件路径。", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                int len = txtChoiceFile.Text.Length;
                int j = txtChoiceFile.Text.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                string file = txtChoiceFile.Text.Substring(j, len - j);
                strPath = txtChoiceFile.Text.Substring(0, len - file.Length - 1);
                if (WinRARCSharp.unCompressRAR(txtTargetFile.Text, strPath, file))
                {
                    bool bWrite = FileIO.writeFile(ObvoVio.strDrive + ":/" + localSetupFolder + "/" + SerialID, DES.getStrDes(GetDriverNumber(ObvoVio.strDrive)));
                    if (bWrite)
                    {
                        FileIO.writeFile(ObvoVio.strDrive + ":/" + localSetupFolder + "/" + ActivationCode, DES.getRNum(DES.getStrDes(GetDriverNumber(ObvoVio.strDrive))));
                        MessageBox.Show("安装成功！", "道道通提示：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("安装失败！", "道道通提示：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            #endregion
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            #region
            try
            {
                if (ObvoVio.strTag != null && "" != ObvoVio.strTag)
                {
                    char[] charSeparators = new char[] { ' ' };
                    string[] result;
                    result = ObvoVio.strTag.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                    if (result.Count() >= 2)
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    else if (result.Count() == 1)
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    else
                    {
                        if ("" != ObvoVio.strUserName)
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Remove(tabPage2);
                            this.tabControl1.TabPages.Remove(tabPage3);
                            this.tabControl1.TabPages.Remove(tabPage4);
                        }
                    }
                    label1.Text = "需要更新" + ObvoVio.strTag;
                }
                else
                {
                    this.tabControl1.TabPages.Remove(tabPage2);
                    this.tabControl1.TabPages.Remove(tabPage3);
                    this.tabControl1.TabPages.Remove(tabPage4);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络连接！" + ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion
        }

        private void btnAutoUpdate_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                if (lstView.SelectedItems.Count > 0)
                {
                    string folder = lstView.SelectedItems[0].Text;
                    if (!IsPlainFileName(folder))
                    {
                        MessageBox.Show("文件名无效！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    strPath = localFolder;
                    if (strPath.Trim() == "")
                    {
                        return;
                    }
                    if (!Directory.Exists(strPath))//如果不存在就创建file文件
                    {
                        Directory.CreateDirectory(strPath);
                    }
                    FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                    string remotingFile = strRemotingFolder + "/" + lstView.SelectedItems[0].Text;
                        
                    DialogResult dlgRs = MessageBox.Show("确认要升级吗？", "道道通助手：", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (DialogResult.OK == dlgRs)
                    {
                        FrmProgressBar f = new FrmProgressBar(lstView.SelectedItems[0].Text, strPath, remotingFile,"","YJSJ");

                        f.ShowDialog();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("请选择要下载的内容！", "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载失败，请检查网络连接！" + ex.Message.ToString(), "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion
        }

        private void LoadData(string folderPath)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string[] fileArray = ftpClient.GetFileList(folderPath);
                if (null != fileArray)
                {
                    lstView.Items.Clear();
                    imgListFile.Images.Clear();
                    this.lstView.BeginUpdate();
                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        if (fileArray[i] != null && "" != fileArray[i])
                        {
                            //获取文件扩展名
                            string fileExt = Path.GetExtension(fileArray[i]);
                            Icon icon = GetFileIcon(fileExt, true);
                            imgListFile.Images.Add(icon);
                            DestroyIcon(icon.Handle);
                            long fileSize = ftpClient.GetFileSize(folderPath + "/" + fileArray[i]);
                            string modTime = ftpClient.getFileDate(folderPath + "/" + fileArray[i]);
                            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                            item.ImageIndex = i;
                            item.Text = fileArray[i];
                            if (fileSize / 1024 / 1024 <= 0)
                            {
                                item.SubItems.Add((fileSize / 1024).ToString() + "KB");
                            }
                            else
                            {
                                item.SubItems.Add((fileSize / 1024 / 1024).ToString() + "." + (fileSize % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB");
                            }
                            item.SubItems.Add(modTime);
                            item.SubItems.Add((i + 1).ToString());
                            lstView.Items.Add(item);
                        }
                    }
                    this.lstView.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络是否正常！" + ex.Message, "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void LoadFileData(string folderPath)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string[] fileArray = ftpClient.GetDirectoryAllList(folderPath);
                if (null != fileArray)
                {
                    for (int i = 0; i < fileArray.Length - 1; i++)
                    {
                        if (fileArray[i] != null && "" != fileArray[i])
                        {
                            cboCompany.Items.Add(fileArray[i]);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络是否正常！" + ex.Message, "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        private void lblChoiceCompany_Click(object sender, EventArgs e)
        {
            cboCompany.Visible = true;
            cboCompany.Items.Clear();
            LoadFileData("FenleRex/soft");
        }

        private void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ("" == cboCompany.Text.Trim())
            {
                strRemotingFolder = remotingFolder + "标准版";
            }
            else
            {
                strRemotingFolder = remotingFolder + cboCompany.Text.Trim();
            }
            LoadData(strRemotingFolder);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
            bool bDown = ftpClient.DownloadRar("C:/", "FenleRex/soft/", "RT-H1A03-17AW-K.rar");
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }



        private void btnUpdateData_Click(object sender, EventArgs e)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string[] fileArray = ftpClient.GetFileList(remotingFolderUpdateData);
                strPath = localFolder;
                if (strPath.Trim() == "")
                {
                    return;
                }
                if (!Directory.Exists(strPath))//如果不存在就创建file文件
                {
                    Directory.CreateDirectory(strPath);
                }
                if (null != fileArray)
                {
                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        if (fileArray[i] != null && "" != fileArray[i] && IsPlainFileName(fileArray[i]))
                        {
                            FrmProgressBar f = new FrmProgressBar(fileArray[i], strPath, remotingFolderUpdateData + "/" + fileArray[i],"","ZLGX");

                            f.ShowDialog();                        
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络是否正常！" + ex.Message, "道道通助手：", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
    }
}
