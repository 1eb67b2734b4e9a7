// Replacement for the SqlSugar ORM (not served by any package registry): the enums, settings,
// parameter and condition types that the project's code passes to the client.
using System;
using System.Data;

namespace SqlSugar
{
    public enum DbType
    {
        SqlServer
    }

    public enum OrderByType
    {
        Asc,
        Desc
    }

    public enum JoinType
    {
        Left
    }

    public enum ConditionalType
    {
        Equal,
        Like,
        GreaterThanOrEqual,
        LessThanOrEqual
    }

    public interface IConditionalModel
    {
    }

    /// <summary>A condition "FieldName ConditionalType FieldValue" on a column of the queried table.</summary>
    public class ConditionalModel : IConditionalModel
    {
        public string FieldName { get; set; }
        public ConditionalType ConditionalType { get; set; }
        public string FieldValue { get; set; }
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        /// <summary>Close the connection after every command.</summary>
        public bool IsAutoCloseConnection { get; set; }
    }

    /// <summary>A named SQL parameter; sent to SQL Server as a SqlParameter.</summary>
    public class SugarParameter
    {
        public SugarParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        /// <summary>A typed parameter whose Value is set afterwards.</summary>
        public SugarParameter(string name, SqlDbType type)
        {
            ParameterName = name;
            SqlDbType = type;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        internal SqlDbType? SqlDbType { get; set; }
    }

    /// <summary>SQL functions usable inside query expressions only.</summary>
    public static class SqlFunc
    {
        /// <summary>Translated to "thisValue LIKE '%' + parameterValue + '%'".</summary>
        public static bool Contains(string thisValue, string parameterValue)
        {
            throw new NotSupportedException("SqlFunc.Contains can only be used in a query expression");
        }
    }
}
