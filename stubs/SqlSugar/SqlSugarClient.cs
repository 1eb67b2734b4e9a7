// Replacement for the SqlSugar ORM (not served by any package registry): the client and its Ado,
// which run SQL on SQL Server through System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    public class SqlSugarClient
    {
        public SqlSugarClient(ConnectionConfig config)
        {
            Ado = new AdoProvider(config);
        }

        public AdoProvider Ado { get; }

        public SugarQueryable<T> Queryable<T>()
        {
            return new SugarQueryable<T>(QueryBuilder.ForTables(this, null, typeof(T)));
        }

        /// <summary>Two tables joined as "(a, b) => new object[] { JoinType.Left, a.X == b.X }".</summary>
        public SugarQueryable<T, T2> Queryable<T, T2>(Expression<Func<T, T2, object[]>> joinExpression)
        {
            return new SugarQueryable<T, T2>(QueryBuilder.ForTables(this, joinExpression, typeof(T), typeof(T2)));
        }

        public SugarQueryable<T, T2, T3> Queryable<T, T2, T3>(Expression<Func<T, T2, T3, object[]>> joinExpression)
        {
            return new SugarQueryable<T, T2, T3>(QueryBuilder.ForTables(this, joinExpression, typeof(T), typeof(T2), typeof(T3)));
        }

        /// <summary>Queries the rows of a SQL statement as a table.</summary>
        public SugarQueryable<T> SqlQueryable<T>(string sql)
        {
            return new SugarQueryable<T>(new QueryBuilder(this, "(" + sql + ") SugarTable", typeof(T)));
        }

        public InsertableProvider<T> Insertable<T>(T insertObj)
        {
            return new InsertableProvider<T>(this, new List<T> { insertObj });
        }

        public InsertableProvider<T> Insertable<T>(List<T> insertObjs)
        {
            return new InsertableProvider<T>(this, insertObjs);
        }

        public UpdateableProvider<T> Updateable<T>(T updateObj)
        {
            return new UpdateableProvider<T>(this, new List<T> { updateObj });
        }

        public UpdateableProvider<T> Updateable<T>(List<T> updateObjs)
        {
            return new UpdateableProvider<T>(this, updateObjs);
        }

        /// <summary>Deletes by In(primary keys) or Where(expression).</summary>
        public DeleteableProvider<T> Deleteable<T>()
        {
            return new DeleteableProvider<T>(this);
        }

        public DeleteableProvider<T> Deleteable<T>(Expression<Func<T, bool>> expression)
        {
            return new DeleteableProvider<T>(this).Where(expression);
        }

        /// <summary>Deletes the row with the primary key of the entity.</summary>
        public DeleteableProvider<T> Deleteable<T>(T deleteObj)
        {
            return new DeleteableProvider<T>(this, new List<T> { deleteObj });
        }

        public DeleteableProvider<T> Deleteable<T>(List<T> deleteObjs)
        {
            return new DeleteableProvider<T>(this, deleteObjs);
        }

        public void Close()
        {
            Ado.Connection.Close();
        }
    }

    /// <summary>Runs SQL text with SugarParameters on the client's connection.</summary>
    public class AdoProvider
    {
        private readonly ConnectionConfig _config;
        private readonly SqlConnection _connection;

        internal AdoProvider(ConnectionConfig config)
        {
            _config = config;
            // The connection is always a SqlConnection, so only SQL Server can be reached, whereas
            // SqlSugar chooses its database provider from ConnectionConfig.DbType.
            _connection = new SqlConnection(config.ConnectionString);
        }

        public IDbConnection Connection => _connection;

        internal string ConnectionString => _config.ConnectionString;

        /// <summary>When true, LogEventStarting is called with each statement before it runs.</summary>
        public bool IsEnableLogEvent { get; set; }
        public Action<string, SugarParameter[]> LogEventStarting { get; set; }

        public int ExecuteCommand(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, c => c.ExecuteNonQuery());
        }

        public int ExecuteCommand(string sql, List<SugarParameter> parameters)
        {
            return ExecuteCommand(sql, parameters?.ToArray());
        }

        /// <summary>The first column of the first row as an int; 0 when there is no value.</summary>
        public int GetInt(string sql, params SugarParameter[] parameters)
        {
            var value = GetScalar(sql, parameters);
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public object GetScalar(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, c => c.ExecuteScalar());
        }

        public object GetScalar(string sql, List<SugarParameter> parameters)
        {
            return GetScalar(sql, parameters?.ToArray());
        }

        public DataTable GetDataTable(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, c =>
            {
                var table = new DataTable();
                new SqlDataAdapter(c).Fill(table);
                return table;
            });
        }

        public DataTable GetDataTable(string sql, List<SugarParameter> parameters)
        {
            return GetDataTable(sql, parameters?.ToArray());
        }

        /// <summary>Every result set of the statement, one table each.</summary>
        public DataSet GetDataSetAll(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, c =>
            {
                var set = new DataSet();
                new SqlDataAdapter(c).Fill(set);
                return set;
            });
        }

        public DataSet GetDataSetAll(string sql, List<SugarParameter> parameters)
        {
            return GetDataSetAll(sql, parameters?.ToArray());
        }

        /// <summary>The rows mapped onto T by column name (SugarColumn.ColumnName or property name).</summary>
        public List<T> SqlQuery<T>(string sql, params SugarParameter[] parameters)
        {
            return Run(sql, parameters, c =>
            {
                using (var reader = c.ExecuteReader())
                    return EntityInfo.Read<T>(reader);
            });
        }

        private TResult Run<TResult>(string sql, SugarParameter[] parameters, Func<SqlCommand, TResult> run)
        {
            parameters = parameters ?? new SugarParameter[0];
            if (IsEnableLogEvent)
                LogEventStarting?.Invoke(sql, parameters);
            if (_connection.State == ConnectionState.Broken)
                _connection.Close();
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
            try
            {
                using (var command = new SqlCommand(sql, _connection))
                {
                    foreach (var p in parameters)
                    {
                        var sqlParameter = new SqlParameter(p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName, p.Value ?? DBNull.Value);
                        if (p.SqlDbType.HasValue)
                            sqlParameter.SqlDbType = p.SqlDbType.Value;
                        command.Parameters.Add(sqlParameter);
                    }
                    return run(command);
                }
            }
            finally
            {
                if (_config.IsAutoCloseConnection)
                    _connection.Close();
            }
        }
    }
}
