using System;
using System.IO;

namespace LibUtil
{
    /// <summary>
    /// 文本文件读写：版本文件、下载路径记录文件、序列号和激活码文件。
    /// </summary>
    public class FileIO
    {
        /// <summary>
        /// 读出整个文本文件的内容
        /// </summary>
        public static string PrintText(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 读出文本文件的第一行，例如记录下来的下载路径；空文件返回 ""
        /// </summary>
        public static string readFile(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return reader.ReadLine() ?? "";
            }
        }

        /// <summary>
        /// 用 content 覆盖文件，返回是否写成功
        /// </summary>
        public static bool writeFile(string path, string content)
        {
            try
            {
                File.WriteAllText(path, content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
