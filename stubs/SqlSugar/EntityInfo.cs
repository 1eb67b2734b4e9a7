// Replacement for the SqlSugar ORM (not served by any package registry): the table and column
// names of an entity, read from SugarTable and SugarColumn, and the mapping of rows back onto it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SqlSugar
{
    internal class ColumnInfo
    {
        internal PropertyInfo Property;
        internal string Name;
        internal bool IsPrimaryKey, IsIdentity, IsIgnore;
        internal string Quoted => "[" + Name + "]";
    }

    /// <summary>A column of a table as SQL Server's metadata describes it.</summary>
    internal class TableColumn
    {
        public string Name { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }

    internal class EntityInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityInfo> Cache = new ConcurrentDictionary<Type, EntityInfo>();
        /// <summary>The columns of each table, by connection string and table.</summary>
        private static readonly ConcurrentDictionary<string, List<TableColumn>> TableColumns = new ConcurrentDictionary<string, List<TableColumn>>();

        private const string TableColumnsSql = "SELECT c.name AS Name, CAST(CASE WHEN ic.column_id IS NULL THEN 0 ELSE 1 END AS bit) AS IsPrimaryKey, c.is_identity AS IsIdentity"
            + " FROM sys.columns c LEFT JOIN sys.indexes i ON i.object_id = c.object_id AND i.is_primary_key = 1"
            + " LEFT JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id AND ic.column_id = c.column_id"
            + " WHERE c.object_id = OBJECT_ID(@table)";

        internal string TableName;
        /// <summary>Every public property of a scalar type, base class properties included.</summary>
        internal readonly List<ColumnInfo> Columns = new List<ColumnInfo>();

        internal IEnumerable<ColumnInfo> Stored => Columns.Where(c => !c.IsIgnore);

        /// <summary>The primary key columns in the table: those that the attributes declare or, where
        /// they declare none, those of the table's metadata on the connection.</summary>
        internal List<ColumnInfo> PrimaryKeys(AdoProvider ado, string table) => Declared(ado, table, c => c.IsPrimaryKey, t => t.IsPrimaryKey);

        /// <summary>The identity columns in the table, found in the same way.</summary>
        internal List<ColumnInfo> Identities(AdoProvider ado, string table) => Declared(ado, table, c => c.IsIdentity, t => t.IsIdentity);

        private List<ColumnInfo> Declared(AdoProvider ado, string table, Func<ColumnInfo, bool> attribute, Func<TableColumn, bool> metadata)
        {
            var declared = Stored.Where(attribute).ToList();
            if (declared.Count > 0)
                return declared;
            var names = ReadTableColumns(ado, table).Where(metadata).Select(t => t.Name).ToList();
            return Stored.Where(c => names.Contains(c.Name, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Reads the table's columns from sys.columns and sys.indexes once per connection
        /// string and table; a table that does not exist (yet) is read again next time.</summary>
        private static List<TableColumn> ReadTableColumns(AdoProvider ado, string table)
        {
            table = QuoteTable(table);
            var key = ado.ConnectionString + "|" + table;
            if (TableColumns.TryGetValue(key, out var columns))
                return columns;
            columns = ado.SqlQuery<TableColumn>(TableColumnsSql, new SugarParameter("@table", table));
            if (columns.Count > 0)
                TableColumns[key] = columns;
            return columns;
        }

        internal static EntityInfo Get(Type type) => Cache.GetOrAdd(type, t => new EntityInfo(t));

        private EntityInfo(Type type)
        {
            TableName = type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name;
            var seen = new HashSet<string>();
            // Walk from the class to its bases so that a property hidden with "new" is taken once.
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (p.GetIndexParameters().Length > 0 || !p.CanRead || !IsScalar(p.PropertyType) || !seen.Add(p.Name))
                        continue;
                    var a = p.GetCustomAttribute<SugarColumn>();
                    Columns.Add(new ColumnInfo
                    {
                        Property = p,
                        Name = string.IsNullOrEmpty(a?.ColumnName) ? p.Name : a.ColumnName,
                        IsPrimaryKey = a?.IsPrimaryKey ?? false,
                        IsIdentity = a?.IsIdentity ?? false,
                        IsIgnore = a?.IsIgnore ?? false
                    });
                }
            }
        }

        private static bool IsScalar(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(byte[]);
        }

        /// <summary>The column of a property or column name, compared without case.</summary>
        internal ColumnInfo Find(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Property.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal ColumnInfo Column(MemberInfo member)
        {
            var c = Columns.FirstOrDefault(x => x.Property.Name == member.Name);
            if (c == null)
                throw new NotSupportedException("SqlSugar: " + member.DeclaringType?.Name + "." + member.Name + " is not a column");
            return c;
        }

        internal static string QuoteTable(string name)
        {
            return name.Contains("[") || name.Contains(".") ? name : "[" + name + "]";
        }

        /// <summary>Reads every row: a scalar T from the first column, else each column onto the
        /// writable property of that column or property name.</summary>
        internal static List<T> Read<T>(IDataReader reader)
        {
            var list = new List<T>();
            var type = typeof(T);
            if (IsScalar(type))
            {
                while (reader.Read())
                    list.Add((T)ChangeType(reader.GetValue(0), type));
                return list;
            }
            var info = Get(type);
            var map = new ColumnInfo[reader.FieldCount];
            for (int i = 0; i < map.Length; i++)
            {
                var name = reader.GetName(i);
                map[i] = info.Columns.FirstOrDefault(c => c.Property.CanWrite && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? info.Columns.FirstOrDefault(c => c.Property.CanWrite && string.Equals(c.Property.Name, name, StringComparison.OrdinalIgnoreCase));
            }
            while (reader.Read())
            {
                var item = Activator.CreateInstance<T>();
                for (int i = 0; i < map.Length; i++)
                {
                    if (map[i] != null)
                        map[i].Property.SetValue(item, ChangeType(reader.GetValue(i), map[i].Property.PropertyType));
                }
                list.Add(item);
            }
            return list;
        }

        internal static object ChangeType(object value, Type type)
        {
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return u == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (u.IsInstanceOfType(value))
                return value;
            if (u.IsEnum)
                return value is string s ? Enum.Parse(u, s) : Enum.ToObject(u, value);
            if (u == typeof(Guid))
                return value is byte[] b ? new Guid(b) : Guid.Parse(value.ToString());
            if (u == typeof(bool) && value is string text)
                return text == "1" || (text != "0" && bool.Parse(text));
            return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
        }
    }
}
