/*
 * Lists files from FTP folders named in the app config, and lets the user download one of them.
 * Each list button stores a remote folder in strRemotingFolder and a tag in strSign, then calls
 * LoadData, which fills the ListView with shell icons, sizes and modification dates. The Download
 * button and the context menu both use TSMnuDown_Click. That handler reads those two fields, asks
 * for a local folder, and opens FrmProgressBar as a modal dialog to do the transfer. Clicking the
 * label loads server directory names into cboCompany, and the chosen name narrows the software
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LibUtil;
using System.Configuration;

namespace ObvoVio
{
    public class FrmFtp : Form
    {

        #region 文件图表同步
        /// <summary>
        /// Imports from coredll.dll that KillMessageBox uses to find a window by its title and post
        /// it a close message.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public const int WM_CLOSE = 0x0010;
        public const int SW_MINIMIZE = 6;
        [DllImport("coredll")]
        public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        /// <summary>
        /// Sequential layout and the fixed 260 and 80 character buffers match the native structure
        /// that SHGetFileInfo fills in, so the returned icon handle lands in hIcon.
        /// </summary>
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
        /// <summary>
        /// These flags are OR-ed together in GetFileIcon. SHGFI_LARGEICON is zero, so adding it
        /// changes nothing, and the small-icon case passes a literal 1u instead.
        /// </summary>
        public enum SHGFI : int
        {
            SHGFI_ICON = 0x000000100,
            SHGFI_LARGEICON = 0x000000000,
            SHGFI_USEFILEATTRIBUTES = 0x000000010

        }
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttribute, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint Flags);
        [DllImport("shell32.dll")]
        public static extern uint ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, int[] phiconLarge, int[] phiconSmall, uint nIcons);
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);

        private string _caption;
        private Button btnShowSoft;
        private Button btnDown;
        /// <summary>
        /// The FTP connection settings and folder names are read from the app config when the form
        /// is built; a missing key yields null.
        /// </summary>
        private string ftpServerIp = ConfigurationSettings.AppSettings["ftpServerIp"];
        private string ftpUserId = ConfigurationSettings.AppSettings["ftpUserId"];
        private string ftpPassword = ConfigurationSettings.AppSettings["ftpPassword"];
        private string remotingFolder = ConfigurationSettings.AppSettings["remotingFolder"];
        private string remotingFolderData = ConfigurationSettings.AppSettings["remotingFolderData"];
        private string remotingFolderUpdateData = ConfigurationSettings.AppSettings["remotingFolderUpdateData"];
        private string localFolder = ConfigurationSettings.AppSettings["localFolder"];
        private ListView lstView;
        private string port = ConfigurationSettings.AppSettings["port"];
        /// <summary>
        /// Set by the three list buttons and read later by TSMnuDown_Click, so a download uses
        /// whichever folder was listed last.
        /// </summary>
        private string strRemotingFolder = "";
        private string strSign = "";
        /// <summary>
        /// Folder part of the path chosen in the save dialog; it is passed to FrmProgressBar as the
        /// download target.
        /// </summary>
        private string strPath = "";
        private SaveFileDialog DownSaveFileDialog;
        private ToolTip toolTipMsg;
        private ColumnHeader 文件名;
        public static string CodePath = "";
        private ContextMenuStrip cMnuStripLstView;
        private LibUtil.OpaqueCommand cmd = new OpaqueCommand();
        private ToolStripMenuItem TSMnuDown;
        private Button btnLookData;
        private Button btnIncrementalData;
        private ColumnHeader 编号;
        private ImageList imgListFile;
        private ColumnHeader 文件大小;
        private FolderBrowserDialog folderDialoglocalPath;
        private ColumnHeader 修改时间;
        private string localSetupFolder = ConfigurationSettings.AppSettings["localSetupFolder"];
        private ComboBox cboCompany;
        private Label lblChoiceCompany;
        private IContainer components = null;
        private ImageList imgListType;

        #endregion
        public FrmFtp()
        {
            InitializeComponent();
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
            this.btnShowSoft = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lstView = new System.Windows.Forms.ListView();
            this.文件名 = new System.Windows.Forms.ColumnHeader();
            this.文件大小 = new System.Windows.Forms.ColumnHeader();
            this.修改时间 = new System.Windows.Forms.ColumnHeader();
            this.编号 = new System.Windows.Forms.ColumnHeader();
            this.cMnuStripLstView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMnuDown = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListFile = new System.Windows.Forms.ImageList(this.components);
            this.DownSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.btnLookData = new System.Windows.Forms.Button();
            this.btnIncrementalData = new System.Windows.Forms.Button();
            this.folderDialoglocalPath = new System.Windows.Forms.FolderBrowserDialog();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.lblChoiceCompany = new System.Windows.Forms.Label();
            this.imgListType = new System.Windows.Forms.ImageList(this.components);
            this.cMnuStripLstView.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnShowSoft
            // 
            this.btnShowSoft.BackColor = System.Drawing.Color.CadetBlue;
            this.btnShowSoft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnShowSoft.FlatAppearance.BorderSize = 0;
            this.btnShowSoft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowSoft.Location = new System.Drawing.Point(6, 179);
            this.btnShowSoft.Name = "btnShowSoft";
            this.btnShowSoft.Size = new System.Drawing.Size(140, 63);
            this.btnShowSoft.TabIndex = 0;
            this.btnShowSoft.Text = "最新软件";
            this.btnShowSoft.UseVisualStyleBackColor = false;
            this.btnShowSoft.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnDown
            // 
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Location = new System.Drawing.Point(515, 179);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(125, 63);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "下载";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lstView
            // 
            this.lstView.BackColor = System.Drawing.Color.White;
            this.lstView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.文件名,
            this.文件大小,
            this.修改时间,
            this.编号});
            this.lstView.ContextMenuStrip = this.cMnuStripLstView;
            this.lstView.ForeColor = System.Drawing.Color.Blue;
            this.lstView.FullRowSelect = true;
            this.lstView.GridLines = true;
            this.lstView.Location = new System.Drawing.Point(6, 31);
            this.lstView.MultiSelect = false;
            this.lstView.Name = "lstView";
            this.lstView.ShowItemToolTips = true;
            this.lstView.Size = new System.Drawing.Size(640, 142);
            this.lstView.SmallImageList = this.imgListFile;
            this.lstView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lstView.TabIndex = 3;
            this.toolTipMsg.SetToolTip(this.lstView, "选择要下载的文件名！");
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.View = System.Windows.Forms.View.Details;
            this.lstView.SelectedIndexChanged += new System.EventHandler(this.lstView_SelectedIndexChanged);
            // 
            // 文件名
            // 
            this.文件名.Text = "文件名";
            this.文件名.Width = 320;
            // 
            // 文件大小
            // 
            this.文件大小.Text = "文件大小";
            this.文件大小.Width = 80;
            // 
            // 修改时间
            // 
            this.修改时间.Text = "修改时间";
            this.修改时间.Width = 150;
            // 
            // 编号
            // 
            this.编号.Text = "编号";
            // 
            // cMnuStripLstView
            // 
            this.cMnuStripLstView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMnuDown});
            this.cMnuStripLstView.Name = "cMnuStripLstView";
            this.cMnuStripLstView.Size = new System.Drawing.Size(95, 26);
            // 
            // TSMnuDown
            // 
            this.TSMnuDown.Name = "TSMnuDown";
            this.TSMnuDown.Size = new System.Drawing.Size(94, 22);
            this.TSMnuDown.Text = "下载";
            this.TSMnuDown.Click += new System.EventHandler(this.TSMnuDown_Click);
            // 
            // imgListFile
            // 
            this.imgListFile.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListFile.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListFile.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnLookData
            // 
            this.btnLookData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLookData.FlatAppearance.BorderSize = 0;
            this.btnLookData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookData.Location = new System.Drawing.Point(152, 179);
            this.btnLookData.Name = "btnLookData";
            this.btnLookData.Size = new System.Drawing.Size(115, 63);
            this.btnLookData.TabIndex = 1;
            this.btnLookData.Text = "最新数据";
            this.btnLookData.UseVisualStyleBackColor = true;
            this.btnLookData.Click += new System.EventHandler(this.btnLookData_Click);
            // 
            // btnIncrementalData
            // 
            this.btnIncrementalData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnIncrementalData.FlatAppearance.BorderSize = 0;
            this.btnIncrementalData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIncrementalData.Location = new System.Drawing.Point(273, 179);
            this.btnIncrementalData.Name = "btnIncrementalData";
            this.btnIncrementalData.Size = new System.Drawing.Size(125, 63);
            this.btnIncrementalData.TabIndex = 2;
            this.btnIncrementalData.Text = "增量数据";
            this.btnIncrementalData.UseVisualStyleBackColor = true;
            this.btnIncrementalData.Click += new System.EventHandler(this.btnIncrementalData_Click);
            // 
            // cboCompany
            // 
            this.cboCompany.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(315, 6);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(185, 20);
            this.cboCompany.TabIndex = 5;
            this.cboCompany.Visible = false;
            this.cboCompany.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboCompany_MouseClick);
            // 
            // lblChoiceCompany
            // 
            this.lblChoiceCompany.AutoSize = true;
            this.lblChoiceCompany.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblChoiceCompany.ForeColor = System.Drawing.Color.Black;
            this.lblChoiceCompany.Location = new System.Drawing.Point(12, 9);
            this.lblChoiceCompany.Name = "lblChoiceCompany";
            this.lblChoiceCompany.Size = new System.Drawing.Size(297, 16);
            this.lblChoiceCompany.TabIndex = 6;
            this.lblChoiceCompany.Text = "单击可以根据客户名称选择定制版本：";
            this.lblChoiceCompany.Click += new System.EventHandler(this.lblChoiceCompany_Click);
            // 
            // imgListType
            // 
            this.imgListType.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListType.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListType.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FrmFtp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.ClientSize = new System.Drawing.Size(652, 265);
            this.Controls.Add(this.lblChoiceCompany);
            this.Controls.Add(this.cboCompany);
            this.Controls.Add(this.btnLookData);
            this.Controls.Add(this.btnIncrementalData);
            this.Controls.Add(this.btnShowSoft);
            this.Controls.Add(this.lstView);
            this.Controls.Add(this.btnDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmFtp";
            this.Text = "FrmFtp";
            this.Load += new System.EventHandler(this.FrmFtp_Load);
            this.cMnuStripLstView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Finds a top-level window whose title equals _caption and posts WM_CLOSE to it.
        /// PostMessage does not wait for the window to handle the message. Any failure is shown in
        /// a message box.
        /// </summary>
        private void KillMessageBox()
        {
            try
            {
                IntPtr ptr = FindWindow(null, _caption);
                if (ptr != IntPtr.Zero)
                {
                    PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("关闭show" + ee.ToString());
            }

        }
        /// <summary>
        /// SHGFI_USEFILEATTRIBUTES lets the shell answer from the name alone, so LoadData can pass
        /// a bare extension such as ".rar" and get its registered icon. A return value of zero or
        /// less gives null.
        /// </summary>
        public static Icon GetFileIcon(string fileName, bool smallIcon)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            Icon icon = null;
            int ret = (int)SHGetFileInfo(fileName,
                100u,
                ref shinfo,
                0,
                (uint)SHGFI.SHGFI_ICON | (uint)SHGFI.SHGFI_USEFILEATTRIBUTES | (smallIcon ? 1u : (uint)SHGFI.SHGFI_LARGEICON));
            if (ret > 0)
            {
                icon = Icon.FromHandle(shinfo.hIcon);
            }
            return icon;
        }

        /// <summary>
        /// Asks the shell for the icon of p_Path and returns null when the call returns zero.
        /// </summary>
        public Icon GetFileIcon(string p_Path)
        {
            SHFILEINFO info = new SHFILEINFO();
            if (SHGetFileInfo(p_Path, 0, ref info, (uint)Marshal.SizeOf(info), (uint)(SHGFI.SHGFI_ICON | SHGFI.SHGFI_USEFILEATTRIBUTES)).Equals(IntPtr.Zero))
                return null;
            else
            {
                return Icon.FromHandle(info.hIcon);
            }
        }
        /// <summary>
        /// Same lookup as above, but without SHGFI_USEFILEATTRIBUTES, and it also returns null when
        /// the shell call returns zero.
        /// </summary>
        public Icon GetDirectoryIcon()
        {
            SHFILEINFO info = new SHFILEINFO();
            if (SHGetFileInfo("", 0, ref info, (uint)Marshal.SizeOf(info), (uint)(SHGFI.SHGFI_ICON)).Equals(IntPtr.Zero))
                return null;
            else
            {
                return Icon.FromHandle(info.hIcon);
            }
        }

        private void FrmFtp_Load(object sender, EventArgs e)
        {
        }
        private void lstView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Replaces the list with the files in folderPath. Each non-empty name costs two further
        /// server calls, one for its size and one for its date. Null or empty names are skipped.
        /// </summary>
        private void LoadData(string folderPath)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string[] list = null;
                list = ftpClient.GetFileList(folderPath);
                if (null != list)
                {
                    this.lstView.Items.Clear();
                    // The image list is cleared along with the items, so icon indexes start from
                    // zero again.
                    this.imgListFile.Images.Clear();
                    lstView.BeginUpdate();
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (null != list[i] && "" != list[i])
                        {
                            string st = System.IO.Path.GetExtension(list[i]);
                            Icon icon = GetFileIcon(st, true);
                            this.imgListFile.Images.Add(icon);
                            DestroyIcon(icon.Handle);
                            // The size and date requests use the folder and the file name joined
                            // with "/".
                            long fileSize = ftpClient.GetFileSize(folderPath + "/" + list[i]);
                            string fileDate = ftpClient.getFileDate(folderPath + "/" + list[i]);

                            ListViewItem item = new ListViewItem();
                            item.ImageIndex = i;
                            item.Text = list[i];
                            // Files under 1 MB show whole kilobytes, for example 512000 bytes →
                            // 500KB. Larger files show two decimals, for example 3670016 bytes → 3
                            // whole MB, and the remainder 524288 × 100 / 1048576 = 50 gives
                            // "3.50MB".
                            if (fileSize / 1024 / 1024 <= 0)
                            {
                                item.SubItems.Add((fileSize / 1024).ToString() + "KB");
                            }
                            else
                            {
                                item.SubItems.Add((fileSize / 1024 / 1024).ToString() + "." + (fileSize % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB");
                            }
                            item.SubItems.Add(fileDate);
                            // The last column records the entry's 1-based position in the server
                            // listing.
                            item.SubItems.Add((i + 1).ToString());
                            // Because the ListView sorts Descending by item text, rows appear in
                            // reverse name order and not in server order; the number column keeps
                            // the server order.
                            lstView.Items.Add(item);
                        }
                    }
                    lstView.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                // Any error ends loading with a warning. Items added before the failure stay in
                // the list.
                MessageBox.Show("请检查网络是否正常！" + ex.Message, "道道通助手：",
                 MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }
            
        }

        /// <summary>
        /// Adds the directory names under folderPath to cboCompany. The loop stops at Length - 1,
        /// so the last array entry is never added; with 4 entries, only indexes 0 to 2 are added.
        /// </summary>
        private void LoadFileData(string folderPath)
        {
            try
            {
                FtpUpDown ftpClient = new FtpUpDown(ftpServerIp, ftpUserId, ftpPassword);
                string[] list = null;
                list = ftpClient.GetDirectoryAllList(folderPath);
                if (null != list)
                {
                    for (int i = 0; i < list.Length - 1 ; i++)
                    {
                        if (null != list[i] && "" != list[i])
                        {
                            cboCompany.Items.Add(list[i]);
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("请检查网络是否正常！" + ex.Message, "道道通助手：",
                 MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

        }
        /// <summary>
        /// With no company chosen, the base software folder is used. Otherwise the trimmed company
        /// name is appended with no separator, so remotingFolder must already end with one for the
        /// result to name a subfolder.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)//最新软件
        {
            if ("" == cboCompany.Text.Trim())
            {
                strRemotingFolder = remotingFolder;
            }
            else
            {
                strRemotingFolder = remotingFolder + cboCompany.Text.Trim();
            }
            // strSign is passed to FrmProgressBar, which uses it to pick the text file that
            // records the download path.
            strSign = "soft";
            LoadData(strRemotingFolder);
        }
        /// <summary>
        /// Blocks the calling thread for two seconds; on the UI thread the form cannot respond
        /// during that time.
        /// </summary>
        void Waiting()
        {            
            System.Threading.Thread.Sleep(2000);
        }

        private void btnLookData_Click(object sender, EventArgs e)//最新数据
        {
            strRemotingFolder = remotingFolderData;
            strSign = "data";
            LoadData(strRemotingFolder);
            
        }

        private void btnIncrementalData_Click(object sender, EventArgs e)//增量数据
        {
            strRemotingFolder = remotingFolderUpdateData;
            strSign = "mdb";
            LoadData(strRemotingFolder);           
        }


        private void cboCompany_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Each click shows the combo box and reloads its items; clearing first keeps names from
        /// being listed twice.
        /// </summary>
        private void lblChoiceCompany_Click(object sender, EventArgs e)
        {            
            cboCompany.Visible = true;
            cboCompany.Items.Clear();
            LoadFileData("00_RITUMAP/22B");           
        }

        /// <summary>
        /// The Download button reuses the context menu handler, so both follow one path.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            TSMnuDown_Click(sender,e);
             
        }

        /// <summary>
        /// Needs a selected row. The save dialog is prefilled with the row's name, and the chosen
        /// path is split at its last separator. For "C:\Maps\a.rar" (13 characters), i = 8, so
        /// strName is "a.rar" and strPath = Substring(0, 13 - 5 - 1) = "C:\Maps".
        /// </summary>
        private void TSMnuDown_Click(object sender, EventArgs e)
        {
            if (lstView.SelectedItems.Count > 0)
            {
                DownSaveFileDialog.FileName = this.lstView.SelectedItems[0].Text;
                DialogResult resultDown = DownSaveFileDialog.ShowDialog();
                if (resultDown != DialogResult.OK)
                {
                    return;
                }
                int sLengh = DownSaveFileDialog.FileName.Length;
                int i = DownSaveFileDialog.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
                string strName = DownSaveFileDialog.FileName.Substring(i, sLengh - i);
                strPath = DownSaveFileDialog.FileName.Substring(0, sLengh - strName.Length - 1);
                // If no folder part is left, the download is abandoned without a message.
                if (strPath.Trim() == "")
                {
                    return;
                }
                // Remote path = the folder listed last + "/" + the selected name. Only the folder
                // from the dialog is used; a new file name typed there is ignored.
                string path = strRemotingFolder + "/" + lstView.SelectedItems[0].Text;
                //下载
                DialogResult result = MessageBox.Show("确认要下载" + this.lstView.SelectedItems[0].Text + "吗？", 
                                    "道道通助手：",MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.OK)
                {
                    // An empty flag sends FrmProgressBar down its plain download branch.
                    // ShowDialog is modal, so this handler waits until the download and the result
                    // message have finished.
                    FrmProgressBar pg = new FrmProgressBar(this.lstView.SelectedItems[0].Text, strPath, path, strSign, "");
                    pg.ShowDialog();                  
                }
            }
        }
    }
}
