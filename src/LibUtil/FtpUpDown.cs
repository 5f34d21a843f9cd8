using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace LibUtil
{
    /// <summary>
    /// FTP 客户端：列出远程目录的文件和子目录，读文件大小和修改时间，下载文件到本地目录。
    /// 远程路径相对于 FTP 根目录，如 "FenleRex/soft/标准版"。
    /// </summary>
    public class FtpUpDown
    {
        private string ftpServerIp;
        private string ftpUserId;
        private string ftpPassword;

        public FtpUpDown(string ftpServerIp, string ftpUserId, string ftpPassword)
        {
            this.ftpServerIp = ftpServerIp;
            this.ftpUserId = ftpUserId;
            this.ftpPassword = ftpPassword;
        }

        private FtpWebRequest Connect(string remotePath, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIp + "/" + remotePath.TrimStart('/')));
            request.Credentials = new NetworkCredential(ftpUserId, ftpPassword);
            request.Method = method;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// 远程路径的 LIST 结果，每行按 Unix 格式切成 9 项：权限 链接数 用户 组 大小 月 日 时间 名字
        /// </summary>
        private List<string[]> ListDetails(string remotePath)
        {
            List<string[]> entries = new List<string[]>();
            using (WebResponse response = Connect(remotePath, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length == 9)
                    {
                        entries.Add(fields);
                    }
                }
            }
            return entries;
        }

        /// <summary>
        /// 列出远程目录，folders 为 true 时取子目录，否则取文件。
        /// 每个名字后跟一个换行再按换行切开，所以结果的最后一项是 ""。
        /// </summary>
        private string[] GetList(string folderPath, bool folders)
        {
            StringBuilder result = new StringBuilder();
            foreach (string[] fields in ListDetails(folderPath))
            {
                if ((fields[0][0] == 'd') == folders)
                {
                    result.Append(fields[8]);
                    result.Append("\n");
                }
            }
            return result.ToString().Split('\n');
        }

        /// <summary>
        /// 远程目录中的文件名
        /// </summary>
        public string[] GetFileList(string folderPath)
        {
            return GetList(folderPath, false);
        }

        /// <summary>
        /// 远程目录中的子目录名
        /// </summary>
        public string[] GetDirectoryAllList(string folderPath)
        {
            return GetList(folderPath, true);
        }

        /// <summary>
        /// 远程文件的大小（字节）
        /// </summary>
        public long GetFileSize(string remoteFile)
        {
            // 由 LIST 取大小：SIZE 命令在 ASCII 模式下会被服务器拒绝
            return long.Parse(ListDetails(remoteFile)[0][4]);
        }

        /// <summary>
        /// 远程文件的修改时间，如 "2026-12-13 16:40:00"
        /// </summary>
        public string getFileDate(string remoteFile)
        {
            using (FtpWebResponse response = (FtpWebResponse)Connect(remoteFile, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
            {
                return response.LastModified.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 把 remoteFile 下载到 localDir，文件名不变。失败时返回 false，errorInfo 为失败原因。
        /// </summary>
        public bool Download(string localDir, string remoteFile, ref string errorInfo)
        {
            return Download(localDir, remoteFile, null, ref errorInfo);
        }

        /// <summary>
        /// 下载，并在 lblShow 上显示已下载的大小
        /// </summary>
        public bool Download(string localDir, string remoteFile, Label lblShow)
        {
            string errorInfo = "";
            lblShow.Visible = true;
            return Download(localDir, remoteFile, delegate (long done, long total)
            {
                lblShow.Text = string.Format("正在下载...{0}KB/{1}KB", done / 1024, total / 1024);
            }, ref errorInfo);
        }

        /// <summary>
        /// 下载，并在 pgBar 上显示进度
        /// </summary>
        public bool Download(string localDir, string remoteFile, ProgressBar pgBar)
        {
            string errorInfo = "";
            return Download(localDir, remoteFile, delegate (long done, long total)
            {
                pgBar.Maximum = (int)Math.Max(total, 1);
                pgBar.Value = (int)Math.Min(done, pgBar.Maximum);
            }, ref errorInfo);
        }

        /// <summary>
        /// 下载远程目录 remoteFolder 中的 rarName 到 localDir
        /// </summary>
        public bool DownloadRar(string localDir, string remoteFolder, string rarName)
        {
            string errorInfo = "";
            return Download(localDir, remoteFolder + rarName, ref errorInfo);
        }

        private bool Download(string localDir, string remoteFile, Action<long, long> progress, ref string errorInfo)
        {
            string localFile = Path.Combine(localDir, Path.GetFileName(remoteFile));
            try
            {
                long total = GetFileSize(remoteFile);
                Directory.CreateDirectory(localDir);
                using (WebResponse response = Connect(remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream ftpStream = response.GetResponseStream())
                using (FileStream outputStream = new FileStream(localFile, FileMode.Create))
                {
                    byte[] buffer = new byte[8192];
                    long done = 0;
                    int readCount;
                    while ((readCount = ftpStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outputStream.Write(buffer, 0, readCount);
                        done += readCount;
                        if (progress != null)
                        {
                            progress(done, total);
                            Application.DoEvents();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ex.Message;
                return false;
            }
        }
    }
}
