using System.Configuration;
using System.Data;
using MySqlConnector;

namespace BLL
{
    /// <summary>
    /// 用户表 tbUsers 的业务逻辑，数据库连接串为 App.config 中的 ObvoVio。
    /// </summary>
    public class TblUsersInfoBLL
    {
        /// <summary>
        /// 调用存储过程 GetProcSelectTbUsersForUserName，返回该用户的行（含头像列 face）
        /// </summary>
        public DataTable GetProcSelectTbUsersForUserName(string userName)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["ObvoVio"].ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand("GetProcSelectTbUsersForUserName", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@userName", userName);
                DataTable dt = new DataTable();
                new MySqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
