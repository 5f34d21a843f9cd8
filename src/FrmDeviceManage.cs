/*
 * Lists the machine's logical disks, draws a free/used pie chart for the chosen drive, and holds
 * static helpers for resumable HTTP download, progress output, text file reading and writing, and
 * byte-order-mark encoding detection. Loading the form fills the drive list through WMI, and the
 * first button reads that choice and paints on the group box. The second button runs
 * getFileEncoding on a fixed path and then download, which appends PERSIST_EXP to the target and
 * passes it to simpleDownload. simpleDownload builds ranged requests through
 * httpClient.getWebRequest and reports each chunk through progressBar into the static lblText, so
 * the form must already be constructed before a download runs.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Drawing;
using System.Net;
using System.Text;

namespace ObvoVio
{
    public partial class FrmDeviceManage : Form
    {
        /// <summary>
        /// Suffix kept on a download's file while it is incomplete; simpleDownload removes it with
        /// string.Replace once the byte counts match, and Replace strips every occurrence of it in
        /// the path.
        /// </summary>
        public static string PERSIST_EXP = ".cytavio";
        public FrmDeviceManage()
        {
            InitializeComponent();
        }
        
        private void FrmDeviceManage_Load(object sender,EventArgs e)
        {
            try
            {
                SelectQuery sq = new SelectQuery("select * from win32_logicaldisk");
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(sq);
                // Each Win32_LogicalDisk Name, a drive letter with a colon such as C:, becomes a
                // combo item; a WMI failure ends the loop and goes to the message box, keeping any
                // items already added.
                foreach(ManagementObject mo in moSearcher.Get())
                    comboBox1.Items.Add(mo["Name"].ToString());
            }
            catch(Exception ex){MessageBox.Show(ex.Message.ToString(),"道道通助手提示：");}
        }
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or unknown drive name makes DriveInfo or its size properties throw,
                // which lands in the catch's message box.
                DriveInfo disk = new DriveInfo(comboBox1.Text);
                float totalSpace = disk.TotalSize;
                float freeSpace = disk.TotalFreeSpace;
                Graphics g = groupBoxDevice.CreateGraphics();
                g.Clear(Color.White);
                Pen myPen = new Pen(Color.Red);
                Brush myBrush1 = new SolidBrush(Color.WhiteSmoke);
                Brush myBrush2 = new SolidBrush(Color.Red);
                Brush myBrush3 = new SolidBrush(Color.SteelBlue);
                Font fo = new Font("Courier New", 16, FontStyle.Bold);
                Font fo1 = new Font("宋体", 9);
                g.DrawString("磁盘容量分析", fo, myBrush2, new Point(20, 15));

                // Both sizes are divided by the same constant, so it cancels and the angle is 360
                // × free / total: with 250 free of 1000 total, Free is 90 degrees and Used is 270,
                // so the two sweeps fill the circle.
                float Free = 360 * ((freeSpace / 100000000000) / (totalSpace / 100000000000));
                float Used = 360 * (((totalSpace - freeSpace) / 100000000000) / (totalSpace / 100000000000));
                
                // The red slice sweeps from 0 degrees and the blue one starts where the red one
                // ends, so they never overlap.
                g.FillPie(myBrush2, 20, 40, 80, 80, 0, Free);
                g.FillPie(myBrush3, 20, 40, 80, 80, Free, Used);
                g.DrawRectangle(myPen, 20, 155, 200, 50);
                g.FillRectangle(myBrush2, 22, 170, 20, 10);
                // Integer division of the long byte count by 1000: 1,500,999 free bytes prints as
                // 1500KB.
                g.DrawString("磁盘剩余容量:" + disk.TotalFreeSpace / 1000+"KB", fo1, myBrush2, 55, 170);
                g.FillRectangle(myBrush3, 22, 185, 20, 10);
                g.DrawString("磁盘已用容量:" + (disk.TotalSize - disk.TotalFreeSpace) / 1000+"KB", fo1, myBrush3, 55, 185);
                // Every font, brush, pen and Graphics created above is disposed here; an exception
                // before this point skips these calls.
                fo1.Dispose();
                fo.Dispose();
                myBrush3.Dispose();
                myBrush2.Dispose();
                myBrush1.Dispose();
                myPen.Dispose();
                g.Dispose();

            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString(), "道道通助手提示："); }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            
            string filePath="D:\\aa.txt";
            // GB2312 comes back unchanged when the file is missing or carries no recognized
            // byte-order mark.
            string coding = getFileEncoding(filePath,"GB2312");
            print("coding: " + coding);

            string url = "http://www.XXX.com/20120920172200024.flv";

            //普通HTTP断点续传下载,下载的文件会保存起来,只要重新下载则继续
            string spath = "D:\\aa1.flv";
            // This runs on the UI thread and blocks until the transfer ends; progressBar's
            // DoEvents calls keep the form repainting meanwhile.
            download(url, spath);

        }

        /// <summary>
        /// Prints the full content length from one request, then the length a second request
        /// reports when asking for bytes from offset 11 onward, then each header of the first
        /// response.
        /// </summary>
        public static void printLengths(string url)
        {
            HttpWebRequest req = (HttpWebRequest)
            WebRequest.Create (url);
            try
            {
               //当要读取整个文件大小时，WebReponse字段是需要
               WebResponse res = req.GetResponse ();
           
               WebHeaderCollection whcHeaders = res.Headers;
               print(res.ContentLength);  //Size to download

 

               //Response from server for partial client requests 
               // [Content-Length] returns the length of the file partially downloaded
               req = (HttpWebRequest)WebRequest.Create (url);

               //Set range if file is already partially downloaded
               //Example: First time only first 10 bytes of data was downloaded 
               //Next time when client is started again http resume will download 
               //data from 11th byte as follows.
               req.AddRange(11);

               //Get partial file content-Length
               WebResponse reqPart = req.GetResponse ();
               print(reqPart.ContentLength); //Size downloaded
               // The headers listed are those of the first, unranged response, not of reqPart.
               foreach (string key in whcHeaders)    //print header messages
               {
                   print(key +"----- "+ whcHeaders.Get(key));
               }
               string content = whcHeaders.Get("Content-Disposition");
               print(content);
               reqPart.Close();
               res.Close();
            }
            catch (Exception ex)
            {
               print( ex.Message);
            }
        }

        /**
         * 下载文件:可中断，恢复下载
         * @param url    远程文件URL
         * @param path   本地保存文件路径
         */
        public static void download(String url, String path)
        {

            //检查文件是否存在

        
            if (File.Exists(path))
            {
                // When the finished file already exists, nothing is downloaded and only the
                // message is printed; otherwise the path gets PERSIST_EXP so partial data stays
                // under the suffixed name until complete.
                print("文件己存在！是否重新下载？");
            }
            else
            {
                //因为系统与其它程序会有干扰，使用临时文件
                path += PERSIST_EXP;

                //使用WebResponse的简单下载方式
                simpleDownload(url, path);
            }
        }


        /// <summary>
        /// Resumes into the suffixed file: the bytes already on disk set the range start for the
        /// next request, and the suffix is dropped only when every expected byte has been written.
        /// </summary>
        public static void simpleDownload(String url, String path)
        {
            HttpWebRequest httpWebRequest = httpClient.getWebRequest(url, 0);
            WebResponse resp = null;

            // OpenOrCreate keeps bytes from an earlier run, so fs.Length below is the offset to
            // resume from.
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
            try
            {
                long ss = fs.Length;
                long cc = 0; //cc:当前增量
                long cl = 0; //cl:当前长度
                if (File.Exists(path))
                {
                    // With range start 0 this response only supplies the remote file's full length
                    // and is closed at once.
                    resp = httpWebRequest.GetResponse();
                    long fileSize = resp.ContentLength; //远程文件大小
                    resp.Close();
                    // Equal sizes mean an earlier run wrote everything but did not rename, so the
                    // file is closed and renamed without transferring anything.
                    if (fileSize == ss) //下载完成
                    {
                        close(fs);
                        File.Move(path, path.Replace(PERSIST_EXP, ""));
                        print("下载完成!");
                        return;
                    }
                    // A fresh request starting at ss, with the stream positioned at its end, makes
                    // the new bytes append after the saved ones.
                    httpWebRequest = httpClient.getWebRequest(url, (int)ss);
                    fs.Seek(ss, SeekOrigin.Begin);//定位到文件末尾 
                    resp = httpWebRequest.GetResponse();

                    //设置进度的总长度
                    cl = resp.ContentLength + ss;
                    // The total becomes the remaining length plus what is on disk: with 300 bytes
                    // saved and 700 returned, cl is 1000 and cc starts at 300.
                    cc = ss;
                }
                else
                {
                    resp = httpWebRequest.GetResponse();

                    //设置进度的总长度
                    cl = resp.ContentLength;

                }

                Stream st = resp.GetResponseStream();
                byte[] buffer = new byte[1024];
                int len;
                // Reads at most 1024 bytes per pass; Read returning 0 marks the end of the
                // response body.
                while ((len = st.Read(buffer, 0, buffer.Length)) > 0)
                {
                    cc += len;  //当前写入总大小
                    fs.Write(buffer, 0, len);
                    progressBar(cc, cl);
                    // Flushing each chunk keeps the written bytes on disk if the run stops midway,
                    // so the next run resumes from them.
                    fs.Flush();
                }//while
                // The stream must be closed before File.Move can rename the file.
                close(fs);
                // A response that ends short of cl leaves the suffixed file in place for a later
                // resume.
                if (cc == cl)
                {
                    File.Move(path, path.Replace(PERSIST_EXP, ""));//如果是PERSIST_EXP文件结尾.则去掉该后缀

                    print("下载完成!");
                }
                if (st != null)
                {
                    st.Close();
                    st.Dispose();
                    resp.Close();
                }
            }
            finally
            {
                // An error on the way leaves the partial file closed for the next resume.
                close(fs);
            }
        }

        //关闭文件流
        private static void close(FileStream writer)
        {
            if (writer != null)
            {
                // close is reached again from the finally block after explicit calls; FileStream
                // accepts repeated Close and Dispose.
                writer.Close();
                writer.Dispose();
            }

        }

        public static void progressBar(object currentLength, object totalLength)
        {
            double a = Convert.ToDouble(currentLength);
            double b = Convert.ToDouble(totalLength);
            // With 512 of 1024 bytes this prints 512/1024__50.00 %; the percent format multiplies
            // the ratio by 100.
            print(currentLength + "/" + totalLength + "__" + (a / b).ToString("0.00 %"));
            // lblText is static so these static methods can reach it; it is only created by a
            // form's InitializeComponent.
            lblText.Text = currentLength + "/" + totalLength + "__" + (a / b).ToString("0.00 %");
            // Processes pending window messages so the label repaints during the blocking download
            // loop.
            Application.DoEvents();
        }

        public static void print(Object obj)
        {
            Console.WriteLine(obj);
        }
        public static void printStr(String[] str)
        {
            foreach (String s in str)
                print(s);
        }

        public static void fileWriter(String path, String content, Encoding encoding)
        {
            // Appends a line only to an existing file; a missing path is ignored without error.
            if (File.Exists(path))
            {
                StreamWriter write = new StreamWriter(path, true, encoding);
                write.WriteLine(content);
                write.Flush();
                write.Close();
            }
        }


        public static string fileReader(String path, Encoding enCoding)
        {
            StringBuilder sb = new StringBuilder();

            if (null == enCoding)
            {
                // A null encoding falls back to the system's default ANSI code page.
                enCoding = Encoding.Default;
            }
            StreamReader reader = new StreamReader(path, enCoding);
            String line="";
            while (null != (line = reader.ReadLine()))
            {
                // AppendLine ends every line with Environment.NewLine, so the result always has a
                // trailing newline even if the file did not.
                sb.AppendLine(line);
            }
            if (null != reader) reader.Close();
            return sb.ToString();
        }


        /// <summary>
        /// 获取文件编码
        /// </summary>
        /// <param name="path"></param>
        /// <param name="defaultEncoding"></param>
        public static String getFileEncoding(String path, String defaultEncoding)
        {
            // The returned value is an encoding name string, the default or the BodyName of a
            // detected encoding.
            String rtn = defaultEncoding;

            if (File.Exists(path))
            {
                FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                try
                {
                    rtn = GetEncoding(stream, defaultEncoding);
                }
                finally
                {
                    if (null != stream) stream.Close();
                }
            }

            return rtn;
        }

        /// <summary>
        /// 通过字符流判断
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static String GetEncoding(FileStream stream, String defaultEncoding)
        {
            String rtn = defaultEncoding;
            // Files shorter than two bytes cannot carry a byte-order mark, so the default is
            // returned.
            if (null != stream && stream.Length >= 2)
            {
                byte one = 0, two = 0, three = 0, four = 0;
                // Seek returns the new position, so pos is 0 and the stream is left at its start
                // afterwards.
                long pos = stream.Seek(0, SeekOrigin.Begin);
                stream.Seek(0, SeekOrigin.Begin);
                int v = stream.ReadByte();
                one = Convert.ToByte(v);
                two = Convert.ToByte(stream.ReadByte());
                // For two- or three-byte files the unread bytes stay 0, which the checks below
                // treat as no match.
                if (stream.Length >= 3)
                {
                    three = Convert.ToByte(stream.ReadByte());
                }
                if (stream.Length >= 4)
                {
                    four = Convert.ToByte(stream.ReadByte());
                }
               
                // FE FF is the big-endian UTF-16 byte-order mark.
                if (one == 0xFE && two == 0xFF)
                {//大端 UCS-2 
                    rtn = Encoding.BigEndianUnicode.BodyName;
                }

                // FF FE followed by FF is excluded; a two-byte file FF FE has three equal to 0 and
                // is reported as little-endian UTF-16.
                if (one == 0xFF && two == 0xFE && three != 0xFF)
                {//小端UCS-2 16进制编码为little-endian UCS-2
                    rtn = Encoding.Unicode.BodyName;
                }

                // EF BB BF is the UTF-8 byte-order mark; the checks are independent, and a later
                // match overwrites an earlier one.
                if (one == 0xEF && two == 0xBB && three == 0xBF)
                {
                    rtn = Encoding.UTF8.BodyName;
                }
                stream.Seek(pos, SeekOrigin.Begin);
            }
            return rtn;
        }
    }

    class httpClient
    {

        /// <summary>
        /// Builds a request for bytes from lStartPos to the end; if creation fails, a message box
        /// is shown and null is returned.
        /// </summary>
        public static HttpWebRequest getWebRequest(String url, int lStartPos)
        {
            HttpWebRequest httpWebRequest = null;
            try
            {
               
                httpWebRequest =(HttpWebRequest) WebRequest.Create(url);
                httpWebRequest.AddRange(lStartPos);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return httpWebRequest;
        }
    }
}
