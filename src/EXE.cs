/*
 * Drives an external WinRAR executable to create and extract RAR archives, and sums folder sizes
 * on disk. WinRARCSharp offers static helpers that find WinRAR through the registry or by name,
 * wrap each path with Quote, start the process, wait for it and treat exit code 0 as success; some
 * rethrow errors while others turn them into false. Winrar is an instance wrapper that fixes the
 * executable path and an optional password in its constructor. It checks paths against
 * drive-letter patterns before building arguments, and deletes sources or the archive only after
 * WinRAR has succeeded.
 */
namespace ObvoVio
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Management;

    /// <summary>
    /// All members are static and no state is kept between calls, so each call looks WinRAR up
    /// again.
    /// </summary>
    public class WinRARCSharp
    {
        /// <summary>
        /// Key under HKEY_CLASSES_ROOT whose default value holds the command that opens .zip files
        /// with WinRAR; RAR reads the executable path from it.
        /// </summary>
        private const string WinRAR_KEY = @"WinRAR.ZIP\shell\open\command";

        /// <summary>  
        /// 检测是否安装WinRAR压缩软件  
        /// </summary>  
        public static bool Exists()
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winrar.exe");
            // True only when the App Paths key exists and its default value is a non-empty string;
            // a missing key gives false without an exception.
            return registryKey != null && !string.IsNullOrEmpty(Convert.ToString(registryKey.GetValue("")));
        }

        /// <summary>
        /// Quotes one name or path of a WinRAR command line, so that a space stays inside it. The
        /// backslashes before the closing quote are doubled, so "E:\11\" keeps its last backslash.
        /// </summary>
        internal static string Quote(string argument)
        {
            return "\"" + Regex.Replace(argument, @"(\\+)$", "$1$1") + "\"";
        }

        /// <summary>  
        /// 使用WinRAR进行文件或文件夹压缩  
        /// </summary>  
        /// <param name="path">文件压缩路径</param>  
        /// <param name="rarPath">压缩为(***.rar) 不带盘符</param>  
        /// <returns>成功返回true，否则返回false</returns>  
        public static bool RAR(string path, string rarPath, string rarName)
        {
            bool boo = false;// 默认状态：压缩失败  
            try
            {
                string val;
                // OpenSubKey returns null when the key is absent, so the next line throws and the
                // catch passes the exception to the caller.
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(WinRAR_KEY);
                object obPath = regKey.GetValue("");
                val = obPath.ToString();
                regKey.Close();
                // Keeps the characters from index 1 up to six before the end, dropping the first
                // character and the last six; a 40-character value gives 33 characters. A value
                // shorter than seven characters makes Substring throw.
                val = val.Substring(1, val.Length - 7);

                // CreateDirectory does nothing when path already exists.
                System.IO.Directory.CreateDirectory(path);

                // Names and paths are quoted, so a path containing spaces stays one argument.
                string Argument = string.Format("a {0} {1} -r -ibck", Quote(rarName), Quote(path));
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = val;
                startInfo.Arguments = Argument;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // A relative rarName is resolved against this folder, so the archive is written
                // inside rarPath.
                startInfo.WorkingDirectory = rarPath;
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();//开始压缩  
                p.WaitForExit();

                // WinRAR's exit code 0 is success; any other code, such as for a missing source,
                // is a failure.
                if (p.HasExited == true && p.ExitCode == 0)
                {
                    boo = true;
                }
                p.Close();
            }
            catch (Exception error)
            {
                // Unlike unRAR and unCompressRAR, failures here reach the caller as exceptions,
                // not as false.
                throw error;
            }
            return boo;
        }

        //无线程单纯解压RAR

        /// <summary>        
        /// 解压lzh ,zip ,rar 压缩包        
        /// </summary>        
        public static bool unRAR(string unRarPath, string rarPath)
        {
            try
            {
                Process Process1 = new Process();
                // Only a file name is given, so starting depends on Windows finding Winrar.exe by
                // name; if Start throws, the method returns false.
                Process1.StartInfo.FileName = "Winrar.exe";
                Process1.StartInfo.CreateNoWindow = true;
                // The e command extracts files without their stored folders; -y answers yes to
                // prompts and -ibck runs WinRAR in the background.
                Process1.StartInfo.Arguments = string.Concat(" e ", Quote(unRarPath), " ", Quote(rarPath), " -y -ibck");
                Process1.Start();
                Process1.WaitForExit();
                if (Process1.HasExited)
                {
                    // Like the other methods, this one reports success only for exit code 0.
                    if (Process1.ExitCode == 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception) { return false; }
            return false;
        }

        public static bool UnRAR(string path, string rarPath, string rarName)
        {
            bool boo = false;// 默认状态：解压失败  
            try
            {
                string val;
                // Reads a different key than RAR does but trims it the same way, so its value must
                // have the same layout.
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(@"Applications\WinRAR.exe\shell\open\command");
                object obPath = regKey.GetValue("");
                val = obPath.ToString();
                regKey.Close();
                val = val.Substring(1, val.Length - 7);

                System.IO.Directory.CreateDirectory(path);

                // x keeps the folder structure stored in the archive, unlike the e command used by
                // unRAR.
                string Argument = string.Format("x {0} {1} -y", Quote(rarName), Quote(path));
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = val;
                startInfo.Arguments = Argument;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.WorkingDirectory = rarPath;
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();//开始解压  
                p.WaitForExit();

                if (p.HasExited == true && p.ExitCode == 0)
                {
                    boo = true;
                }
                p.Close();
            }
            catch (Exception error)
            {
                throw error;
            }
            return boo;
        }


        /*********************************************** 
         * 解压缩 RAR 文件 
         * unRarPath:解压后放置路径 
         * rarPath:rar文件的绝对路径 
         * rarName：RAR文件名 
         * *********************************************/
        public static bool unCompressRAR(string unRarPath, string rarPath, string rarName)
        {
            bool isReturn = false;
            try
            {
                string val;                                            //获取Winrar安装位置 
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe");
                object obPath = regKey.GetValue("");
                // The App Paths value is used as the executable path without any trimming, unlike
                // the shell command strings read above.
                val = obPath.ToString();
                regKey.Close();
                string Argument;
                System.Diagnostics.ProcessStartInfo startInfo;
                Process p;
                // Any failure in this block, including a missing registry key, is reported as
                // false instead of an exception.
                if (!Directory.Exists(unRarPath))
                {
                    Directory.CreateDirectory(unRarPath);
                }
                Argument = "x " + Quote(rarName) + " " + Quote(unRarPath) + " -y ";
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = val;                            //调用WINRAR.EXE文件 
                startInfo.Arguments = Argument;                      //传入解压参数 
                startInfo.WorkingDirectory = rarPath;
                p = new Process();
                p.StartInfo = startInfo;
                p.Start();                                  //开始解压 
                p.WaitForExit();
                if (p.HasExited && p.ExitCode == 0)
                {
                    isReturn = true;
                }
                p.Close();
            }
            catch (Exception) { isReturn = false; }
            return isReturn;
        }


        /* ***************************************** 
         * 获得单个文件夹大小 
         * ***************************************** */
        //获得指定文件夹大小(单个文件夹大小) 
        private static long FolderFileSize(string path)
        {
            // Adds the lengths of files directly inside path only; subfolders are added by
            // FolderSizeIo. On an error a message box is shown and the sum so far is returned, so
            // a missing folder gives 0.
            long temp = 0;
            try
            {
                //文件数组
                System.IO.FileInfo[] fileList = (new System.IO.DirectoryInfo(path)).GetFiles();
                foreach (System.IO.FileInfo file in fileList)
                {
                    temp += file.Length;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return temp;
        }

        /* ****************************************** 
         * 获得文件夹的总共大小 
         * 递归 
         * ****************************************/
        public static long FolderSizeIo(string path)
        {
            // Example: a folder with 100 bytes of files and one subfolder holding 50 bytes returns
            // 150.
            long temp = 0;
            try
            {
                //获得文件夹的大小
                temp = FolderFileSize(path);
                //得到文件夹
                System.IO.DirectoryInfo[] directoryList = (new System.IO.DirectoryInfo(path)).GetDirectories();
                //开始遍历文件夹(递归)
                foreach (System.IO.DirectoryInfo directory in directoryList)
                {
                    // Each subfolder adds its own recursive total; an unreadable subfolder shows
                    // its own message box and adds what it counted, and the remaining ones are
                    // still summed.
                    temp += FolderSizeIo(directory.FullName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return temp;
        }  

        public static bool unCompressRAR(string unRarPath, string rarPath, string rarName, ProgressBar pgBarShow)
        {
            bool isReturn = false;
            try
            {
                // Value is set to 0 before Minimum and Maximum change, so it stays inside any
                // range the bar already had.
                pgBarShow.Value = 0;
                pgBarShow.Minimum = 0;
                string val;
                //获得bar文件大小配合 Compress压缩时进度条的显示　 
                var tempValue = 0L;
                System.IO.FileInfo finfo = new System.IO.FileInfo(rarPath);
                var totalSize = finfo.Length;                               //RAR压缩包大小 
                // The size of the target folder is read before the folder is created below, so a
                // folder that does not exist yet counts as 0.
                long unRarSize = Directory.Exists(unRarPath) ? FolderSizeIo(unRarPath) : 0;                  //解压出来的文件大小 

                // Convert.ToInt32 throws for an archive above Int32.MaxValue bytes, which lands in
                // the catch and returns false. A zero-byte archive gives Maximum 0, and the
                // percentage below then divides by zero, also returning false.
                pgBarShow.Maximum = Convert.ToInt32(totalSize);
                //获取Win rar安装目录 
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe");
                object obPath = regKey.GetValue("");
                val = obPath.ToString();
                regKey.Close();
                string Argument;
                System.Diagnostics.ProcessStartInfo startInfo;
                Process p;
                if (!Directory.Exists(unRarPath))
                {
                    Directory.CreateDirectory(unRarPath);
                }
                Argument = "x " + Quote(rarName) + " " + Quote(unRarPath) + " -y";  //Winrar 解压缩参数 
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = val;
                startInfo.Arguments = Argument;
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // rarPath is the archive itself (its size fills the bar): WinRAR runs in its folder.
                startInfo.WorkingDirectory = Path.GetDirectoryName(rarPath);
                p = new Process();
                p.StartInfo = startInfo;
                p.Start();
                // The bar moves once, by one hundredth of the archive size, right after WinRAR
                // starts. For a 5,000,000-byte archive both tempValue and Value become 50,000.
                tempValue += pgBarShow.Maximum / 100;
                pgBarShow.Value += pgBarShow.Maximum / 100;
                pgBarShow.Refresh();                                          //刷新总进度条 
                // Integer percentage of the bar: 50,000 * 100 / 5,000,000 = 1, giving "1%". For a
                // 150-byte archive the step is 1 and this shows "0%".
                string tempNum = (pgBarShow.Value * 100 / pgBarShow.Maximum).ToString() + "%";
                System.Drawing.Font drawFont = new System.Drawing.Font("微软雅黑", 10, System.Drawing.FontStyle.Regular);
                // The text is drawn straight onto the bar's surface with its own Graphics object,
                // which is disposed with the font right after drawing.
                Graphics graphics = pgBarShow.CreateGraphics();
                // Places the text about 10 pixels left of and above the bar's centre.
                PointF pointF = new PointF(pgBarShow.Width / 2 - 10, pgBarShow.Height / 2 - 10);      //文字显示坐标　 
                // This is true below one megabyte. The KB text then shows whole kilobytes; for
                // 50,000 that prints 48.
                if ((tempValue / 1024 / 1024) <= 0)
                {
                    graphics.DrawString(tempValue / 1024 + "KB " + tempNum, drawFont, Brushes.Red, pointF);
                }
                else
                {
                    // Joins whole megabytes and the hundredths of the next megabyte with a dot.
                    // For 3,200,000 this prints "3.05MB".
                    graphics.DrawString(tempValue / 1024 / 1024 + "." + (tempValue % (1024 * 1024) * 100 / (1024 * 1024)).ToString("00") + "MB " + tempNum, drawFont, Brushes.Red, pointF);
                }
                graphics.Dispose();
                drawFont.Dispose();
                // The wait comes after the single progress step, so the bar stays at that step for
                // the whole extraction.
                p.WaitForExit();
                if (p.HasExited && p.ExitCode == 0)
                {
                    isReturn = true;
                }
                p.Close();
                // The bar is reset to 0 here and in the catch, so it ends empty on both paths.
                pgBarShow.Value = 0;
            }
            catch (Exception) { pgBarShow.Value = 0; isReturn = false; }
            return isReturn;
        }
    }

    /// <summary>
    /// Holds the WinRAR executable path and an optional password set at construction; the instance
    /// methods read both and never change them.
    /// </summary>
    class Winrar
    {
        /// <summary>
        /// Full path of the executable, built as the checked directory plus a file name, which is
        /// why the directory must end with a backslash.
        /// </summary>
        private string winrarExe;
        /// <summary>
        /// Null means no -p switch is added; otherwise the value has passed CheckPassword.
        /// </summary>
        private string password;

        #region 构造函数        
        /// <summary>        
        /// (预)加载Winrar(C#实现)        
        /// </summary>        
        /// <param name="directoryOfWinrarExe">Winrar.exe文件所在目录的绝对路径,如E:\test\</param>        
        /// <param name="password">压缩包的密码</param>        
        public Winrar(string directoryOfWinrarExe, string password)
        {
            // The directory is validated first, so a bad path throws here and no instance is
            // created.
            directoryOfWinrarExe = CheckDirectoryName(directoryOfWinrarExe);
            // This constructor uses Winrar.exe, while the one without a password picks
            // WinRAR64.exe or WinRAR32.exe.
            this.winrarExe = directoryOfWinrarExe + "Winrar.exe";
            this.password = CheckPassword(password);
        }

        /// <summary>        
        /// (预)加载Winrar(C#实现)        
        /// </summary>        
        /// <param name="directoryOfWinrarExe">Winrar.exe文件所在目录的绝对路径,如E:\test\</param>        
        public Winrar(string directoryOfWinrarExe)
        {
            directoryOfWinrarExe = CheckDirectoryName(directoryOfWinrarExe);

            // GetOSBit returns 32 on any WMI error, so such machines get WinRAR32.exe.
            int osBit = GetOSBit();
            if (osBit == 64)
            {
                this.winrarExe = directoryOfWinrarExe + "WinRAR64.exe";
            }
            else
            {
                this.winrarExe = directoryOfWinrarExe + "WinRAR32.exe";
            }

            this.password = null;
        }    
        #endregion

        #region 扩展方法        

        /// <summary>
        /// 获取操作系统是32位还是64位
        /// </summary>
        public static int GetOSBit()
        {
            try
            {
                string addressWidth = string.Empty;
                ConnectionOptions mConnOption = new ConnectionOptions();
                ManagementScope mMs = new ManagementScope(@"\\localhost", mConnOption);
                ObjectQuery mQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mMs, mQuery);
                ManagementObjectCollection mObjectCollection = mSearcher.Get();

                // When several processors are reported, the last AddressWidth is kept; with none,
                // the empty string makes int.Parse throw and 32 is returned.
                foreach (ManagementObject mObject in mObjectCollection)
                {
                    addressWidth = mObject["AddressWidth"].ToString();
                }

                return int.Parse(addressWidth);

            }
            catch (System.Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
                return 32;
            }

        }

        private static string CheckDirectoryName(string directoryName)
        {
            if (directoryName == null)
            {
                throw new Exception("目录名不可以为null。");
            }

            // Requires a drive letter, a colon and a trailing backslash: C:\Windows\ passes, while
            // C:\Windows and relative paths throw.
            Regex regex = new Regex(@"^[a-zA-Z]:[^\n]*\\$");
            if (!regex.IsMatch(directoryName))
            {
                throw new Exception(@"目录名称请用绝对路径，须以“\”结束。如：C:\Windows\。");
            }
            return directoryName;
        }

        private static string CheckPassword(string password)
        {
            if (password == null)
            {
                throw new Exception(@"密码不可以为null。如不要密码，请用另一无password参数的构造函数。");
            }

            // Letters, digits and underscores only, at least one, so an empty password throws;
            // this lets the value follow -p without quotes.
            Regex regex = new Regex(@"^\w+$");
            if (!regex.IsMatch(password))
            {
                throw new Exception(@"密码请用字母，数字，下画线。");
            }
            return password;
        }

        private static string CheckRarFile(string rarFile)
        {
            if (rarFile == null)
            {
                throw new Exception("文件名不可以为null。");
            }

            // Anchored and case-sensitive: C:\a\b.rar passes, while C:\a\b.RAR or a path without a
            // drive letter throws.
            Regex regex = new Regex(@"^[a-zA-Z]:\\.+\.rar$");
            if (!regex.IsMatch(rarFile))
            {
                throw new Exception(@"文件名称请用绝对路径，须以“扩展名.rar”结束。如：C:\Windows\aa.rar");
            }
            return rarFile;
        }

        private void CreateLstFile(string[] filesToCompress, out string lstFile)
        {
            // Takes winrarExe up to and including its last '/'; when there is none, LastIndexOf
            // gives -1, dir is empty and the list file goes to the current directory.
            string dir = winrarExe.Substring(0, winrarExe.LastIndexOf("/") + 1);
            // The name has one-second resolution, so two calls within the same second write to the
            // same list file.
            string temp = DateTime.Now.ToString("yyyyMMddHHmmss") + ".lst";
            lstFile = dir + temp;
            // false truncates an existing file; each path goes on its own line for WinRAR's @ list
            // argument.
            StreamWriter sw = new StreamWriter(dir + temp, false);
            foreach (string fileToCompress in filesToCompress)
            {
                sw.WriteLine(fileToCompress);
            }
            sw.Close();
        }

        private static void CheckFiles(string[] files)
        {
            // The pattern is not anchored, so each string only needs to contain a drive-letter
            // path with a dot after it. A null array makes the foreach throw.
            Regex regex = new Regex(@"[a-zA-Z]:\\.+\..+");
            foreach (string file in files)
            {
                if (file == null)
                {
                    throw new Exception("文件名不可以为null。");
                }

                if (!regex.IsMatch(file))
                {
                    throw new Exception(@"文件名称请用绝对路径，并注意格式。如：C:\Windows\aa.txt");
                }
            }
        }

        #endregion

        #region 实例方法

        /// <summary>        
        /// 把整个目录里的文件压缩成rar格式的文件(C#实现)        
        /// </summary>        
        /// <param name="directoryToCompress">被压缩的目录,绝对路径,如E:\11\22\</param>        
        /// <param name="rarFileToSave">压缩成rar文件的绝对路径(含文件名),如E:\11\22.rar</param>        
        /// <param name="deleteDirectoryToCompress">压缩后是否删除，true为删除</param>        
        public void Compress(string directoryToCompress, string rarFileToSave, bool deleteDirectoryToCompress)
        {
            // Both paths are checked before anything is deleted, so a bad argument throws and
            // leaves the old archive in place.
            directoryToCompress = CheckDirectoryName(directoryToCompress);
            rarFileToSave = CheckRarFile(rarFileToSave);

            //如果目录下已经有了该rar文件，则先删除它。注：必须如此，否则rar压缩时将把原来的文件也复制进去
            if (System.IO.File.Exists(rarFileToSave))
            {
                System.IO.File.Delete(rarFileToSave);
            }

            Process cmd = new Process();
            cmd.StartInfo.FileName = winrarExe;
            //压缩参数的意义请参阅winrar自带的帮助文件
            string arguments = "a -ep1 -r -o+ -inul -y";
            if (this.password != null)
            {
                // No space between -p and the password, so WinRAR reads them as one switch.
                arguments += (" -p" + this.password);
            }
            arguments += " " + WinRARCSharp.Quote(rarFileToSave) + " " + WinRARCSharp.Quote(directoryToCompress);
            cmd.StartInfo.Arguments = arguments;
            cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmd.Start();
            while (!cmd.HasExited)
            {
            }
            cmd.WaitForExit();
            if (deleteDirectoryToCompress && cmd.ExitCode == 0)
            {
                // The source directory is deleted recursively only once WinRAR has made the
                // archive (exit code 0).
                System.IO.Directory.Delete(directoryToCompress, true);
            }
        }

        /// <summary>        
        /// 把指定路径的文件数组压缩成rar文件(C#实现)        
        /// </summary>        
        /// <param name="rarFileToSave">被压缩成rar文件的路径及文件名,如E:\11\file.rar</param>        
        /// <param name="deleteSourceFiles">如果压缩参数所指文件名不为空，是否在压缩后要删除掉这些文件</param>        
        /// <param name="filesToCompress">被压缩的文件数组，文件路径示例：E:\1\1.txt</param>        
        public void Compress(string rarFileToSave, bool deleteSourceFiles, params string[] filesToCompress)
        {
            rarFileToSave = CheckRarFile(rarFileToSave);

            //如果目录下已经有了该rar文件，则先删除它。注：必须如此，否则rar压缩时将把原来的文件也复制进去
            if (System.IO.File.Exists(rarFileToSave))
            {
                System.IO.File.Delete(rarFileToSave);
            }

            CheckFiles(filesToCompress);
            string lstFile;
            // Writes the paths to a list file that WinRAR reads through the @ argument below.
            this.CreateLstFile(filesToCompress, out lstFile);

            Process cmd = new Process();
            cmd.StartInfo.FileName = winrarExe;
            //压缩参数的意义请参阅winrar自带的帮助文件
            string arguments = "a -ep1 -r -o+";
            if (this.password != null)
            {
                arguments += (" -p" + this.password);
            }

            arguments += " " + WinRARCSharp.Quote(rarFileToSave) + " @" + WinRARCSharp.Quote(lstFile);
            cmd.StartInfo.Arguments = arguments;
            cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmd.Start();
            while (!cmd.HasExited)
            {
            }
            cmd.WaitForExit();

            if (deleteSourceFiles && cmd.ExitCode == 0)
            {
                foreach (string file in filesToCompress)
                {
                    // The source files are deleted only when WinRAR succeeded (exit code 0).
                    System.IO.File.Delete(file);
                }
            }

            // The list file is removed whether or not WinRAR succeeded; an exception earlier in
            // the method leaves it on disk.
            System.IO.File.Delete(lstFile);
        }

        /// <summary>        
        /// 解压Rar格式的文件到指定的目录(C#实现)        
        /// </summary>        
        /// <param name="rarFileToDecompress">要解压的文件名及其路径,如E:\11\file.rar</param>        
        /// <param name="directoryToSave">解压后的文件所放置的目录,如E:\11\</param>        
        /// <param name="deleteRarFile">解压到指定目录后是否删除被解压的文件，true为是，即删除掉文件</param>        
        public bool Decompress(string rarFileToDecompress, string directoryToSave, bool deleteRarFile)
        {
            try
            {
                // Validation failures throw inside the try and so return false, the same as a
                // failed extraction.
                directoryToSave = CheckDirectoryName(directoryToSave);
                rarFileToDecompress = CheckRarFile(rarFileToDecompress);

                Process cmd = new Process();
                cmd.StartInfo.FileName = winrarExe;
                // x extracts with stored folders into directoryToSave, and -o+ overwrites existing
                // files without asking.
                string arguments = "x -inul -y -o+";
                if (this.password != null)
                {
                    arguments += (" -p" + this.password);
                }

                arguments += " " + WinRARCSharp.Quote(rarFileToDecompress) + " " + WinRARCSharp.Quote(directoryToSave);
                cmd.StartInfo.Arguments = arguments;
                cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cmd.Start();
                while (!cmd.HasExited)
                {
                }
                cmd.WaitForExit();
                if (deleteRarFile && cmd.ExitCode == 0)
                {
                    // The archive is deleted only after a successful extraction (exit code 0).
                    // false is returned when WinRAR fails, or when validation or process start
                    // throws.
                    System.IO.File.Delete(rarFileToDecompress);
                }
                return cmd.ExitCode == 0;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
