// Replacement for the SqlSugar ORM (not served by any package registry): turns the lambda
// expressions that the project's queries pass into T-SQL. Every value that does not depend on the
// lambda's parameters is computed here and sent as a SQL parameter, never written into the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    internal class ExpressionToSql
    {
        private readonly Func<object, string> _addParameter;
        private readonly Dictionary<ParameterExpression, string> _aliases = new Dictionary<ParameterExpression, string>();

        /// <param name="addParameter">Adds a value as a parameter and returns its name.</param>
        /// <param name="aliases">Table alias of each lambda parameter by position; null for a single table.</param>
        internal ExpressionToSql(LambdaExpression lambda, Func<object, string> addParameter, IList<string> aliases = null)
        {
            _addParameter = addParameter;
            for (int i = 0; i < lambda.Parameters.Count; i++)
                _aliases[lambda.Parameters[i]] = aliases?[i];
        }

        /// <summary>A condition: boolean columns become "col = 1", constant conditions "1=1" or "1=0".</summary>
        internal string Predicate(Expression e)
        {
            switch (e.NodeType)
            {
                case ExpressionType.AndAlso:
                    return "(" + Predicate(((BinaryExpression)e).Left) + " AND " + Predicate(((BinaryExpression)e).Right) + ")";
                case ExpressionType.OrElse:
                    return "(" + Predicate(((BinaryExpression)e).Left) + " OR " + Predicate(((BinaryExpression)e).Right) + ")";
                case ExpressionType.Not:
                    return "NOT (" + Predicate(((UnaryExpression)e).Operand) + ")";
            }
            if (!UsesParameter(e))
                return Equals(Evaluate(e), true) ? "1=1" : "1=0";
            if (e is MemberExpression m && e.Type == typeof(bool) && m.Member.Name != "HasValue")
                return Sql(e) + " = 1";
            return Sql(e);
        }

        /// <summary>A value: a column, a parameter, or an operation on them.</summary>
        internal string Sql(Expression e)
        {
            if (!UsesParameter(e))
                return Parameter(Evaluate(e));
            switch (e)
            {
                case UnaryExpression u when u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked:
                    return Sql(u.Operand);
                case UnaryExpression u when u.NodeType == ExpressionType.Not && u.Type == typeof(bool):
                    return Predicate(u);
                case BinaryExpression b:
                    return Binary(b);
                case MemberExpression m:
                    return Member(m);
                case MethodCallExpression c:
                    return Call(c);
            }
            throw new NotSupportedException("SqlSugar: expression not supported: " + e);
        }

        /// <summary>The columns named by "t => t.A" or "t => new { t.A, t.B }".</summary>
        internal List<string> Columns(Expression body)
        {
            body = StripConvert(body);
            return body is NewExpression n ? n.Arguments.Select(Sql).ToList() : new List<string> { Sql(body) };
        }

        /// <summary>"new R { X = t.A, ... }" as "t.A AS [X], ..."; any other body as one column.</summary>
        internal string SelectList(Expression body)
        {
            if (!(body is MemberInitExpression init))
                return Sql(body);
            var target = EntityInfo.Get(init.Type);
            return string.Join(",", init.Bindings.Cast<MemberAssignment>()
                .Select(b => Sql(b.Expression) + " AS " + target.Column(b.Member).Quoted));
        }

        private string Binary(BinaryExpression b)
        {
            if (b.NodeType == ExpressionType.AndAlso || b.NodeType == ExpressionType.OrElse)
                return Predicate(b);
            if (b.NodeType == ExpressionType.Equal || b.NodeType == ExpressionType.NotEqual)
            {
                var isNull = b.NodeType == ExpressionType.Equal ? " IS NULL" : " IS NOT NULL";
                if (IsNull(b.Right))
                    return "(" + Sql(b.Left) + isNull + ")";
                if (IsNull(b.Left))
                    return "(" + Sql(b.Right) + isNull + ")";
            }
            string op;
            switch (b.NodeType)
            {
                case ExpressionType.Equal: op = "="; break;
                case ExpressionType.NotEqual: op = "<>"; break;
                case ExpressionType.GreaterThan: op = ">"; break;
                case ExpressionType.GreaterThanOrEqual: op = ">="; break;
                case ExpressionType.LessThan: op = "<"; break;
                case ExpressionType.LessThanOrEqual: op = "<="; break;
                case ExpressionType.Add: op = "+"; break;
                case ExpressionType.Subtract: op = "-"; break;
                case ExpressionType.Multiply: op = "*"; break;
                case ExpressionType.Divide: op = "/"; break;
                default: throw new NotSupportedException("SqlSugar: operator not supported: " + b);
            }
            return "(" + Sql(b.Left) + " " + op + " " + Sql(b.Right) + ")";
        }

        private string Member(MemberExpression m)
        {
            if (m.Expression is ParameterExpression p && _aliases.TryGetValue(p, out var alias))
            {
                var column = EntityInfo.Get(p.Type).Column(m.Member).Quoted;
                // Column and alias names are always quoted with square brackets here, which is the
                // SQL Server form. SqlSugar instead quotes names according to the configured
                // database type.
                return alias == null ? column : "[" + alias + "]." + column;
            }
            if (m.Expression != null && Nullable.GetUnderlyingType(m.Expression.Type) != null)
            {
                if (m.Member.Name == "Value")
                    return Sql(m.Expression);
                if (m.Member.Name == "HasValue")
                    return "(" + Sql(m.Expression) + " IS NOT NULL)";
            }
            throw new NotSupportedException("SqlSugar: member not supported: " + m);
        }

        private string Call(MethodCallExpression c)
        {
            var name = c.Method.Name;
            var args = c.Arguments;
            // Only SqlFunc.Contains is translated in this stub. SqlSugar's SqlFunc offers many
            // more functions, and any other SqlFunc call used in a lambda here falls through to
            // the NotSupportedException at the end of Call.
            if (c.Method.DeclaringType == typeof(SqlFunc) && name == "Contains")
                return Like(args[0], "%", args[1], "%");
            if (c.Method.DeclaringType == typeof(string))
            {
                switch (name)
                {
                    case "Contains" when c.Object != null: return Like(c.Object, "%", args[0], "%");
                    case "StartsWith" when c.Object != null: return Like(c.Object, "", args[0], "%");
                    case "EndsWith" when c.Object != null: return Like(c.Object, "%", args[0], "");
                    case "IsNullOrEmpty":
                        var s = Sql(args[0]);
                        return "(" + s + " IS NULL OR " + s + " = '')";
                }
            }
            if (name == "Equals" && c.Object != null && args.Count == 1)
                return "(" + Sql(c.Object) + " = " + Sql(args[0]) + ")";
            if (name == "Contains")
            {
                // list.Contains(t.Col) or Enumerable.Contains(list, t.Col): an IN list.
                var source = c.Object ?? args[0];
                var item = c.Object == null ? args[1] : args[0];
                if (!UsesParameter(source))
                {
                    var values = ((IEnumerable)Evaluate(source))?.Cast<object>().ToList() ?? new List<object>();
                    if (values.Count == 0)
                        return "1=0";
                    return "(" + Sql(item) + " IN (" + string.Join(",", values.Select(Parameter)) + "))";
                }
            }
            throw new NotSupportedException("SqlSugar: method not supported: " + c);
        }

        private string Like(Expression column, string before, Expression value, string after)
        {
            var pattern = UsesParameter(value)
                ? (before == "" ? "" : "'" + before + "' + ") + Sql(value) + (after == "" ? "" : " + '" + after + "'")
                : Parameter(before + Evaluate(value) + after);
            // The LIKE pattern is joined with the T-SQL "+" operator and the raw wildcard
            // characters, so only SQL Server syntax is produced. SqlSugar builds this per database
            // type.
            return "(" + Sql(column) + " LIKE " + pattern + ")";
        }

        private string Parameter(object value)
        {
            return _addParameter(value is char ch ? ch.ToString() : value);
        }

        private bool IsNull(Expression e) => !UsesParameter(e) && Evaluate(e) == null;

        private static Expression StripConvert(Expression e)
        {
            while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked)
                e = ((UnaryExpression)e).Operand;
            return e;
        }

        private static bool UsesParameter(Expression e)
        {
            var finder = new ParameterFinder();
            finder.Visit(e);
            return finder.Found;
        }

        /// <summary>Computes an expression that uses no lambda parameter: captured variables and
        /// constants directly, anything else by compiling it.</summary>
        internal static object Evaluate(Expression e)
        {
            if (e is ConstantExpression constant)
                return constant.Value;
            if (e is MemberExpression m && (m.Expression == null || m.Expression is ConstantExpression || m.Expression is MemberExpression))
            {
                var target = m.Expression == null ? null : Evaluate(m.Expression);
                if (m.Member is System.Reflection.FieldInfo f)
                    return f.GetValue(target);
                if (m.Member is System.Reflection.PropertyInfo p)
                    return p.GetValue(target);
            }
            return Expression.Lambda(e).Compile().DynamicInvoke();
        }

        private class ParameterFinder : ExpressionVisitor
        {
            internal bool Found;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found = true;
                return node;
            }
        }
    }
}
