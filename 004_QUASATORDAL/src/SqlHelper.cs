/*
 * Lends and takes back pooled SqlSugar clients from one shared pool, and runs one-off ADO.NET
 * commands on their own connections. Clients from GetInstance must be handed back through
 * RealeaseOneDbConnection with the same connection string. The two Execute methods create and
 * dispose a fresh SqlConnection per call and leave the pool untouched.
 */
using SqlSugar;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace QUASATOR.DAL
{
    public static class SqlHelper
    {
        /// <summary>
        /// Created once with the class and allows up to 1000 clients per connection string; its
        /// checker thread runs for the life of the process.
        /// </summary>
        private static DbConnectionPool dbPool_SqlServer = new DbConnectionPool(1000, DbType.SqlServer);
        //读取数据库
        public static SqlSugarClient GetInstance(DbType dbType, string con)
        {
            return dbPool_SqlServer.GetOneDbConnection(con);
        }
        //释放数据库
        public static void RealeaseOneDbConnection(DbType dbType, SqlSugarClient dbC, string con)
        {
            if (dbType == DbType.SqlServer)
            {
                dbPool_SqlServer.RealeaseOneDbConnection(dbC, con);
            }
            else
            {
                dbPool_SqlServer.RealeaseOneDbConnection(dbC, con);
            }
            return;
        }
        //执行查询，返回第一行第一列
        public static object ExecuteScalar(string con, System.Data.CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(con))
            using (SqlCommand cmd = new SqlCommand(commandText, conn) { CommandType = commandType })
            {
                conn.Open();
                ExcuteData.AddParameters(cmd, commandParameters);
                // Returns the first column of the first row, or null when the query yields no
                // rows.
                return cmd.ExecuteScalar();
            }
        }
        //执行查询，返回DataSet
        public static System.Data.DataSet ExecuteDataset(string con, System.Data.CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(con))
            using (SqlCommand cmd = new SqlCommand(commandText, conn) { CommandType = commandType })
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                ExcuteData.AddParameters(cmd, commandParameters);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Fill opens the still-closed connection itself and closes it again when done, so
                // no Open call is needed.
                da.Fill(ds);
                return ds;
            }
        }
    }
}
