// Replacement for the SqlSugar ORM (not served by any package registry): INSERT, UPDATE and DELETE
// built from the entity's SugarTable and SugarColumn attributes, every value sent as a parameter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SqlSugar
{
    /// <summary>Collects statements and runs them in as few commands as SQL Server's parameter
    /// limit (2100 a command) allows; counts the rows they affect.</summary>
    internal class Batch
    {
        private readonly SqlSugarClient _db;
        private readonly StringBuilder _sql = new StringBuilder();
        private readonly List<SugarParameter> _parameters = new List<SugarParameter>();
        private int _rows;

        internal Batch(SqlSugarClient db)
        {
            _db = db;
        }

        internal string Add(object value, Type type = null)
        {
            var p = new SugarParameter("@p" + _parameters.Count, value);
            if (value == null && type == typeof(byte[]))
                p.SqlDbType = System.Data.SqlDbType.VarBinary;
            _parameters.Add(p);
            return p.ParameterName;
        }

        internal void End(string statement)
        {
            _sql.Append(statement).Append(";\n");
            if (_parameters.Count >= 1000)
                Flush();
        }

        internal int Flush()
        {
            if (_sql.Length > 0)
                _rows += _db.Ado.ExecuteCommand(_sql.ToString(), _parameters.ToArray());
            _sql.Clear();
            _parameters.Clear();
            return _rows;
        }

        /// <summary>Runs one INSERT and reads back SCOPE_IDENTITY() in the same command.</summary>
        internal int Identity(string insert) => _db.Ado.GetInt(insert + ";\nSELECT SCOPE_IDENTITY()", _parameters.ToArray());

        internal string Where(LambdaExpression where) => new ExpressionToSql(where, v => Add(v)).Predicate(where.Body);

        /// <summary>"[pk1] = @p AND ..." for the entity's primary key values.</summary>
        internal string KeyCondition(EntityInfo info, string table, object entity)
        {
            var keys = info.PrimaryKeys(_db.Ado, table);
            if (keys.Count == 0)
                throw new InvalidOperationException("SqlSugar: " + info.TableName + " has no primary key");
            return string.Join(" AND ", keys.Select(k => k.Quoted + " = " + Add(k.Property.GetValue(entity), k.Property.PropertyType)));
        }
    }

    public class InsertableProvider<T>
    {
        private readonly SqlSugarClient _db;
        private readonly List<T> _rows;
        private readonly EntityInfo _info = EntityInfo.Get(typeof(T));
        private string _table;

        internal InsertableProvider(SqlSugarClient db, List<T> rows)
        {
            _db = db;
            _rows = rows;
            _table = _info.TableName;
        }

        /// <summary>Writes to the named table instead of the entity's own.</summary>
        public InsertableProvider<T> AS(string tableName)
        {
            _table = tableName;
            return this;
        }

        /// <summary>Inserts every row; identity and ignored columns are left out.</summary>
        public int ExecuteCommand()
        {
            var columns = InsertColumns();
            var batch = new Batch(_db);
            foreach (var row in _rows)
                batch.End(Statement(row, batch, columns));
            return batch.Flush();
        }

        /// <summary>Inserts the first row and returns the identity value SQL Server gave it; 0 when
        /// the table has no identity column.</summary>
        public int ExecuteReturnIdentity()
        {
            var batch = new Batch(_db);
            return batch.Identity(Statement(_rows[0], batch, InsertColumns()));
        }

        /// <summary>The stored columns less the table's identity columns, which SQL Server fills.</summary>
        private List<ColumnInfo> InsertColumns()
        {
            var identities = _info.Identities(_db.Ado, _table);
            return _info.Stored.Where(c => !identities.Contains(c)).ToList();
        }

        private string Statement(T row, Batch batch, List<ColumnInfo> columns)
        {
            return "INSERT INTO " + EntityInfo.QuoteTable(_table) + " (" + string.Join(",", columns.Select(c => c.Quoted)) + ") VALUES ("
                + string.Join(",", columns.Select(c => batch.Add(c.Property.GetValue(row), c.Property.PropertyType))) + ")";
        }
    }

    public class UpdateableProvider<T>
    {
        private readonly SqlSugarClient _db;
        private readonly List<T> _rows;
        private readonly EntityInfo _info = EntityInfo.Get(typeof(T));
        private string _table;
        private List<ColumnInfo> _columns;
        private List<ColumnInfo> _ignoreColumns = new List<ColumnInfo>();
        private LambdaExpression _where;

        internal UpdateableProvider(SqlSugarClient db, List<T> rows)
        {
            _db = db;
            _rows = rows;
            _table = _info.TableName;
        }

        /// <summary>Writes to the named table instead of the entity's own.</summary>
        public UpdateableProvider<T> AS(string tableName)
        {
            _table = tableName;
            return this;
        }

        /// <summary>Sets only "t => t.A" or "t => new { t.A, t.B }".</summary>
        public UpdateableProvider<T> UpdateColumns(Expression<Func<T, object>> columns)
        {
            var body = columns.Body is UnaryExpression u ? u.Operand : columns.Body;
            var members = body is NewExpression n ? n.Arguments.Cast<MemberExpression>() : new[] { (MemberExpression)body };
            _columns = members.Select(m => _info.Column(m.Member)).ToList();
            return this;
        }

        /// <summary>Sets only the named columns (property or column names).</summary>
        public UpdateableProvider<T> UpdateColumns(params string[] columns)
        {
            _columns = columns.Select(_info.Find).Where(c => c != null).ToList();
            return this;
        }

        public UpdateableProvider<T> IgnoreColumns(params string[] columns)
        {
            _ignoreColumns = columns.Select(_info.Find).Where(c => c != null).ToList();
            return this;
        }

        /// <summary>Updates the rows that match instead of the row with the entity's primary key.</summary>
        public UpdateableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            _where = expression;
            return this;
        }

        /// <summary>Sets every stored column but the primary key and identity (or the chosen ones)
        /// from each entity; returns the count of rows changed.</summary>
        public int ExecuteCommand()
        {
            var keys = _info.PrimaryKeys(_db.Ado, _table).Concat(_info.Identities(_db.Ado, _table)).ToList();
            var columns = _info.Stored.Where(c => !keys.Contains(c) && (_columns == null || _columns.Contains(c)) && !_ignoreColumns.Contains(c)).ToList();
            var batch = new Batch(_db);
            foreach (var row in _rows)
            {
                var set = string.Join(",", columns.Select(c => c.Quoted + " = " + batch.Add(c.Property.GetValue(row), c.Property.PropertyType)));
                var where = _where != null ? batch.Where(_where) : batch.KeyCondition(_info, _table, row);
                batch.End("UPDATE " + EntityInfo.QuoteTable(_table) + " SET " + set + " WHERE " + where);
            }
            return batch.Flush();
        }
    }

    public class DeleteableProvider<T>
    {
        private readonly SqlSugarClient _db;
        private readonly List<T> _rows;
        private readonly EntityInfo _info = EntityInfo.Get(typeof(T));
        private string _table;
        private LambdaExpression _where;
        private object[] _keys;

        internal DeleteableProvider(SqlSugarClient db, List<T> rows = null)
        {
            _db = db;
            _rows = rows;
            _table = _info.TableName;
        }

        /// <summary>Deletes from the named table instead of the entity's own.</summary>
        public DeleteableProvider<T> AS(string tableName)
        {
            _table = tableName;
            return this;
        }

        public DeleteableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            _where = expression;
            return this;
        }

        /// <summary>Deletes the rows whose primary key is one of the values.</summary>
        public DeleteableProvider<T> In(params object[] pkValues)
        {
            _keys = pkValues;
            return this;
        }

        /// <summary>Deletes the rows chosen by Where, In or the entities' primary keys; returns their count.</summary>
        public int ExecuteCommand()
        {
            var delete = "DELETE FROM " + EntityInfo.QuoteTable(_table) + " WHERE ";
            var batch = new Batch(_db);
            if (_where != null)
                batch.End(delete + batch.Where(_where));
            else if (_keys != null)
            {
                var pk = _info.PrimaryKeys(_db.Ado, _table).FirstOrDefault() ?? throw new InvalidOperationException("SqlSugar: " + _info.TableName + " has no primary key");
                for (int i = 0; i < _keys.Length; i += 1000)
                    batch.End(delete + pk.Quoted + " IN (" + string.Join(",", _keys.Skip(i).Take(1000).Select(k => batch.Add(k))) + ")");
            }
            else if (_rows != null)
            {
                foreach (var row in _rows)
                    batch.End(delete + batch.KeyCondition(_info, _table, row));
            }
            else
                throw new InvalidOperationException("SqlSugar: Deleteable needs Where, In or entities");
            return batch.Flush();
        }
    }
}
