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

    internal class EntityInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityInfo> Cache = new ConcurrentDictionary<Type, EntityInfo>();

        internal string TableName;
        /// <summary>Every public property of a scalar type, base class properties included.</summary>
        internal readonly List<ColumnInfo> Columns = new List<ColumnInfo>();

        internal IEnumerable<ColumnInfo> Stored => Columns.Where(c => !c.IsIgnore);
        internal List<ColumnInfo> PrimaryKeys => Stored.Where(c => c.IsPrimaryKey).ToList();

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
