using QUASATOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace QUASATOR.DAL
{
    /// <summary>
    /// ADO.NET helpers over a SQL Server connection string that the caller passes in on every call.
    /// </summary>
    public static class UserDbHelperSQL
    {
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string connectionString, string sql, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                ExcuteData.AddParameters(cmd, cmdParms);
                DataSet ds = new DataSet();
                da.Fill(ds, "ds");
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string connectionString, string sql, params SqlParameter[] cmdParms)
        {
            return ExcuteData.ExecuteSql(new ExcuteData(sql, cmdParms), connectionString);
        }

        /// <summary>
        /// Runs each entry's SQL with its parameters (Paramters holds SqlParameters) in list order
        /// inside one transaction; returns the total number of rows affected.
        /// </summary>
        public static int ExecuteSqlTran(string connectionString, List<TrackInfo> trackInfoList)
        {
            List<ExcuteData> list = new List<ExcuteData>();
            foreach (TrackInfo info in trackInfoList)
            {
                SqlParameter[] parms = info.Paramters is IEnumerable<SqlParameter> p ? new List<SqlParameter>(p).ToArray() : null;
                list.Add(new ExcuteData(info.ExcuteSql, parms));
            }
            return ExcuteData.ExecuteSqlTrans(list, connectionString);
        }

        /// <summary>
        /// 执行查询语句，返回第一行第一列；没有结果或为DBNull时返回null
        /// </summary>
        public static object GetSingle(string connectionString, string sql, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                ExcuteData.AddParameters(cmd, cmdParms);
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }

        /// <summary>
        /// True when the query's first value is a number other than 0, such as a count(1) above 0.
        /// </summary>
        public static bool Exists(string connectionString, string sql, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(connectionString, sql, cmdParms);
            return obj != null && Convert.ToInt32(obj) != 0;
        }

        /// <summary>
        /// Bulk-copies dt into tableName, columns matched by name, in batches of batchSize.
        /// </summary>
        public static bool ExecuteTransactionScopeInsert(string connectionString, DataTable dt, string tableName, int batchSize)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                BulkCopy(conn, dt, tableName, batchSize);
                return true;
            }
        }

        /// <summary>
        /// Runs createTableSql (typically a temp table), bulk-copies dt into tableName, then runs
        /// aferInsertSql on the same connection and returns its row count.
        /// </summary>
        public static int ExecuteTransactionScopeInsertReturnCount(string connectionString, DataTable dt, string tableName, string createTableSql, string aferInsertSql, int batchSize)
        {
            return ExecuteTransactionScopeInsert(dt, tableName, createTableSql, aferInsertSql, null, connectionString, batchSize);
        }

        /// <summary>
        /// Same as ExecuteTransactionScopeInsertReturnCount, with parameters for aferInsertSql.
        /// </summary>
        public static int ExecuteTransactionScopeInsert(DataTable dt, string tableName, string createTableSql, string aferInsertSql, SqlParameter[] parameters, string connectionString, int batchSize)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                if (!string.IsNullOrEmpty(createTableSql))
                {
                    using (SqlCommand cmd = new SqlCommand(createTableSql, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                BulkCopy(conn, dt, tableName, batchSize);
                if (string.IsNullOrEmpty(aferInsertSql))
                    return 0;
                using (SqlCommand cmd = new SqlCommand(aferInsertSql, conn))
                {
                    cmd.CommandTimeout = 500;
                    ExcuteData.AddParameters(cmd, parameters);
                    int count = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return count;
                }
            }
        }

        private static void BulkCopy(SqlConnection conn, DataTable dt, string tableName, int batchSize)
        {
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
            {
                bulkCopy.DestinationTableName = tableName;
                bulkCopy.BatchSize = batchSize;
                bulkCopy.BulkCopyTimeout = 1200;
                foreach (DataColumn column in dt.Columns)
                {
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bulkCopy.WriteToServer(dt);
            }
        }
    }
}
