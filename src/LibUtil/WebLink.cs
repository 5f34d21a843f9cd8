using System.Net.NetworkInformation;

namespace LibUtil
{
    public class WebLink
    {
        /// <summary>
        /// 本机是否有可用的网络连接（除回环以外有一个已启用的网卡）
        /// </summary>
        public static bool LocalConnectionStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
