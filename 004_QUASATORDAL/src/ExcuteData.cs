using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace QUASATOR.DAL
{
    /// <summary>
    /// One SQL statement with its parameters, and the runners that execute lists of them on a
    /// SQL Server connection string.
    /// </summary>
    public class ExcuteData
    {
        public ExcuteData()
        {
        }

        public ExcuteData(string excuteSql, SqlParameter[] paramters)
        {
            ExcuteSql = excuteSql;
            Paramters = paramters;
        }

        /// <summary>
        /// 执行的sql语句
        /// </summary>
        public string ExcuteSql { get; set; }

        /// <summary>
        /// sql语句参数
        /// </summary>
        public SqlParameter[] Paramters { get; set; }

        /// <summary>
        /// Runs every statement in list order inside one transaction; any failure rolls all of them
        /// back and is rethrown. Returns the total number of rows affected.
        /// </summary>
        public static int ExecuteSqlTrans(List<ExcuteData> list, string connectionString)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        int count = Execute(list, conn, trans);
                        trans.Commit();
                        return count;
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every statement in list order on one connection, without a transaction, so the
        /// statements before a failing one stay written. Returns the total number of rows affected.
        /// </summary>
        public static int ExecuteSqls(List<ExcuteData> list, string connectionString)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Execute(list, conn, null);
            }
        }

        /// <summary>
        /// Runs one statement and returns the number of rows affected.
        /// </summary>
        public static int ExecuteSql(ExcuteData data, string connectionString)
        {
            return ExecuteSqls(new List<ExcuteData> { data }, connectionString);
        }

        private static int Execute(List<ExcuteData> list, SqlConnection conn, SqlTransaction trans)
        {
            int count = 0;
            foreach (ExcuteData data in list)
            {
                using (SqlCommand cmd = new SqlCommand(data.ExcuteSql, conn, trans))
                {
                    AddParameters(cmd, data.Paramters);
                    count += cmd.ExecuteNonQuery();
                    // The same SqlParameter objects may be shared by several statements.
                    cmd.Parameters.Clear();
                }
            }
            return count;
        }

        /// <summary>
        /// Adds the parameters to the command, sending a null input value as DBNull.
        /// </summary>
        internal static void AddParameters(SqlCommand cmd, IEnumerable<SqlParameter> paramters)
        {
            if (paramters == null)
                return;
            foreach (SqlParameter parm in paramters)
            {
                if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) && parm.Value == null)
                {
                    parm.Value = DBNull.Value;
                }
                cmd.Parameters.Add(parm);
            }
        }
    }
}
