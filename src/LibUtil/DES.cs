using System;
using System.Security.Cryptography;
using System.Text;

namespace LibUtil
{
    /// <summary>
    /// 由磁盘卷序列号生成设备的序列号文本（DES 加密，十六进制）和由它推出的激活码。
    /// </summary>
    public class DES
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("ObvoVio1");

        /// <summary>
        /// DES 加密 str，结果为大写十六进制文本
        /// </summary>
        public static string getStrDes(string str)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] input = Encoding.UTF8.GetBytes(str);
                byte[] output = des.CreateEncryptor(Key, Key).TransformFinalBlock(input, 0, input.Length);
                return BitConverter.ToString(output).Replace("-", "");
            }
        }

        /// <summary>
        /// 由序列号文本推出 16 位数字激活码
        /// </summary>
        public static string getRNum(string strDes)
        {
            StringBuilder code = new StringBuilder();
            for (int i = 0; i < 16; i++)
            {
                code.Append((strDes[i % strDes.Length] * (i + 1)) % 10);
            }
            return code.ToString();
        }
    }
}
