// Replacement for the SqlSugar ORM (not served by any package registry): queries over one table,
// or two or three joined tables, built into a T-SQL SELECT with parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    /// <summary>The parts of one SELECT; shared by the typed queryables.</summary>
    internal class QueryBuilder
    {
        internal readonly SqlSugarClient Db;
        internal readonly Type EntityType;
        internal string From;
        /// <summary>Table aliases, taken from the join expression's parameter names; null for one table.</summary>
        internal List<string> Aliases;
        internal readonly List<string> Joins = new List<string>();
        internal readonly List<string> Wheres = new List<string>();
        internal readonly List<string> Orders = new List<string>();
        internal readonly List<SugarParameter> Parameters = new List<SugarParameter>();
        internal string GroupBy, Select;
        internal int Top;

        internal QueryBuilder(SqlSugarClient db, string from, Type entityType)
        {
            Db = db;
            From = from;
            EntityType = entityType;
        }

        internal static QueryBuilder ForTables(SqlSugarClient db, LambdaExpression joinExpression, params Type[] types)
        {
            var builder = new QueryBuilder(db, EntityInfo.QuoteTable(EntityInfo.Get(types[0]).TableName), types[0]);
            if (joinExpression == null)
                return builder;
            builder.Aliases = joinExpression.Parameters.Select(p => p.Name).ToList();
            builder.From += " [" + builder.Aliases[0] + "]";
            // new object[] { JoinType.Left, condition, JoinType.Left, condition }: the n-th pair joins table n+1.
            var items = ((NewArrayExpression)joinExpression.Body).Expressions;
            var translator = builder.Translator(joinExpression);
            for (int i = 0; i + 1 < items.Count; i += 2)
            {
                var joinType = (JoinType)ExpressionToSql.Evaluate(((UnaryExpression)items[i]).Operand);
                var condition = items[i + 1] is UnaryExpression u && u.NodeType == ExpressionType.Convert ? u.Operand : items[i + 1];
                var table = i / 2 + 1;
                builder.Joins.Add(" " + joinType.ToString().ToUpper() + " JOIN " + EntityInfo.QuoteTable(EntityInfo.Get(types[table]).TableName)
                    + " [" + builder.Aliases[table] + "] ON " + translator.Predicate(condition));
            }
            return builder;
        }

        internal ExpressionToSql Translator(LambdaExpression e)
        {
            return new ExpressionToSql(e, AddParameter, Aliases);
        }

        private string AddParameter(object value)
        {
            var name = "@p" + Parameters.Count;
            Parameters.Add(new SugarParameter(name, value));
            return name;
        }

        internal void Where(LambdaExpression e) => Wheres.Add(Translator(e).Predicate(e.Body));

        internal void Where(List<IConditionalModel> conditions)
        {
            var entity = EntityInfo.Get(EntityType);
            // Every item is cast to ConditionalModel, so an item of another IConditionalModel type
            // throws InvalidCastException here, whereas SqlSugar also accepts grouped
            // ConditionalCollections items.
            foreach (ConditionalModel c in conditions)
            {
                var column = "[" + (entity.Find(c.FieldName)?.Name ?? c.FieldName) + "]";
                // Only these four types add a condition; any other ConditionalType, such as
                // GreaterThan or In, is skipped and leaves the query unfiltered on that field,
                // whereas SqlSugar translates those types too.
                switch (c.ConditionalType)
                {
                    case ConditionalType.Equal: Wheres.Add(column + " = " + AddParameter(c.FieldValue)); break;
                    case ConditionalType.Like: Wheres.Add(column + " LIKE " + AddParameter("%" + c.FieldValue + "%")); break;
                    case ConditionalType.GreaterThanOrEqual: Wheres.Add(column + " >= " + AddParameter(c.FieldValue)); break;
                    case ConditionalType.LessThanOrEqual: Wheres.Add(column + " <= " + AddParameter(c.FieldValue)); break;
                }
            }
        }

        /// <summary>Rows whose primary key is one of the values.</summary>
        internal void In(object[] keys)
        {
            var pk = EntityInfo.Get(EntityType).PrimaryKeys(Db.Ado, From).FirstOrDefault()
                ?? throw new InvalidOperationException("SqlSugar: " + EntityType.Name + " has no primary key");
            Wheres.Add(keys.Length == 0 ? "1=0" : pk.Quoted + " IN (" + string.Join(",", keys.Select(AddParameter)) + ")");
        }

        internal void OrderBy(LambdaExpression e, OrderByType type)
        {
            Orders.Add(Translator(e).Sql(e.Body) + (type == OrderByType.Desc ? " DESC" : " ASC"));
        }

        private string SelectList => Select ?? (Aliases == null ? "*" : "[" + Aliases[0] + "].*");

        private string FromWhere => " FROM " + From + string.Concat(Joins)
            + (Wheres.Count > 0 ? " WHERE (" + string.Join(") AND (", Wheres) + ")" : "")
            + (GroupBy != null ? " GROUP BY " + GroupBy : "");

        private string OrderByText => Orders.Count > 0 ? " ORDER BY " + string.Join(",", Orders) : "";

        internal string ToSql(int top)
        {
            return "SELECT " + (top > 0 ? "TOP " + top + " " : "") + SelectList + FromWhere + OrderByText;
        }

        internal List<T> ToList<T>(int top = 0) => Db.Ado.SqlQuery<T>(ToSql(top > 0 ? top : Top), Parameters.ToArray());

        internal DataTable ToDataTable() => Db.Ado.GetDataTable(ToSql(Top), Parameters.ToArray());

        internal int Count()
        {
            var sql = GroupBy == null ? "SELECT COUNT(1)" + FromWhere : "SELECT COUNT(1) FROM (SELECT " + SelectList + FromWhere + ") CountTable";
            return Db.Ado.GetInt(sql, Parameters.ToArray());
        }

        /// <summary>Page pageIndex (from 1; below 1 counts as 1) of pageSize rows, in the query's order.</summary>
        internal List<T> ToPageList<T>(int pageIndex, int pageSize)
        {
            if (pageIndex < 1)
                pageIndex = 1;
            var sql = "SELECT " + SelectList + FromWhere + (Orders.Count > 0 ? OrderByText : " ORDER BY (SELECT NULL)")
                + " OFFSET " + (pageIndex - 1) * pageSize + " ROWS FETCH NEXT " + pageSize + " ROWS ONLY";
            return Db.Ado.SqlQuery<T>(sql, Parameters.ToArray());
        }

        internal QueryBuilder Selected(LambdaExpression e)
        {
            Select = Translator(e).SelectList(e.Body);
            return this;
        }
    }

    public class SugarQueryable<T>
    {
        private readonly QueryBuilder _query;

        internal SugarQueryable(QueryBuilder query)
        {
            _query = query;
        }

        /// <summary>Reads from the named table instead of the entity's own.</summary>
        public SugarQueryable<T> AS(string tableName)
        {
            _query.From = EntityInfo.QuoteTable(tableName);
            return this;
        }

        public SugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            _query.Where(expression);
            return this;
        }

        public SugarQueryable<T> Where(List<IConditionalModel> conditionalModels)
        {
            _query.Where(conditionalModels);
            return this;
        }

        /// <summary>A condition written in SQL.</summary>
        public SugarQueryable<T> Where(string whereString)
        {
            _query.Wheres.Add(whereString);
            return this;
        }

        public SugarQueryable<T> WhereIF(bool isWhere, Expression<Func<T, bool>> expression)
        {
            return isWhere ? Where(expression) : this;
        }

        /// <summary>Rows whose primary key is one of the values.</summary>
        public SugarQueryable<T> In(params object[] pkValues)
        {
            _query.In(pkValues);
            return this;
        }

        public SugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc)
        {
            _query.OrderBy(expression, type);
            return this;
        }

        /// <summary>An ORDER BY list written in SQL.</summary>
        public SugarQueryable<T> OrderBy(string orderFileds)
        {
            _query.Orders.Add(orderFileds);
            return this;
        }

        public SugarQueryable<T> GroupBy(Expression<Func<T, object>> expression)
        {
            _query.GroupBy = string.Join(",", _query.Translator(expression).Columns(expression.Body));
            return this;
        }

        /// <summary>A select list written in SQL.</summary>
        public SugarQueryable<T> Select(string selectValue)
        {
            _query.Select = selectValue;
            return this;
        }

        /// <summary>"t => new R { X = t.A, ... }": the rows are read as R.</summary>
        public SugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression)
        {
            return new SugarQueryable<TResult>(_query.Selected(expression));
        }

        public SugarQueryable<T> Take(int num)
        {
            _query.Top = num;
            return this;
        }

        public List<T> ToList() => _query.ToList<T>();

        public DataTable ToDataTable() => _query.ToDataTable();

        /// <summary>The first row, or default when there is none.</summary>
        public T First() => _query.ToList<T>(1).FirstOrDefault();

        public int Count() => _query.Count();

        public bool Any() => _query.Count() > 0;

        public List<T> ToPageList(int pageIndex, int pageSize) => _query.ToPageList<T>(pageIndex, pageSize);

        /// <summary>One page, and in totalNumber the count of all rows that match.</summary>
        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = _query.Count();
            return _query.ToPageList<T>(pageIndex, pageSize);
        }
    }

    /// <summary>Two joined tables; the rows are read as T.</summary>
    public class SugarQueryable<T, T2>
    {
        private readonly QueryBuilder _query;

        internal SugarQueryable(QueryBuilder query)
        {
            _query = query;
        }

        public SugarQueryable<T, T2> Where(Expression<Func<T, T2, bool>> expression)
        {
            _query.Where(expression);
            return this;
        }

        public SugarQueryable<T, T2> WhereIF(bool isWhere, Expression<Func<T, T2, bool>> expression)
        {
            return isWhere ? Where(expression) : this;
        }

        public SugarQueryable<T, T2> OrderBy(Expression<Func<T, T2, object>> expression, OrderByType type = OrderByType.Asc)
        {
            _query.OrderBy(expression, type);
            return this;
        }

        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber)
        {
            totalNumber = _query.Count();
            return _query.ToPageList<T>(pageIndex, pageSize);
        }
    }

    /// <summary>Three joined tables, read through Select.</summary>
    public class SugarQueryable<T, T2, T3>
    {
        private readonly QueryBuilder _query;

        internal SugarQueryable(QueryBuilder query)
        {
            _query = query;
        }

        public SugarQueryable<T, T2, T3> Where(Expression<Func<T, T2, T3, bool>> expression)
        {
            _query.Where(expression);
            return this;
        }

        public SugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, TResult>> expression)
        {
            return new SugarQueryable<TResult>(_query.Selected(expression));
        }
    }
}
