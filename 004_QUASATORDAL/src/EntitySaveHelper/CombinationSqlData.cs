/*
 * Builds parameterized SQL Server INSERT, UPDATE and DELETE statements for the table named after
 * type T. It reads T's public properties by reflection and pairs each statement's text with its
 * SqlParameter array in an ExcuteData. Table and column names are wrapped by OpenQuote/CloseQuote
 * and parameter names come from ParameterPrefix, so column [Name] binds to @Name. Properties
 * marked AutoGrow are left out of INSERT and SET lists, and properties marked KeyAttribute form
 * the WHERE clause. GetPrimaryKey supplies the key names both delete builders use, and null
 * property values are sent as DBNull.Value.
 */
using QUASATOR.Model.EntitySaveHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data.SqlClient;
using QUASATOR.Model;
namespace QUASATOR.DAL.EntitySaveHelper
{
    /// <summary>
    /// 组合Sql语句
    /// </summary>
    /// <typeparam name="T">组合数据的类型</typeparam>
    public class CombinationSqlData<T> where T : new()
    {
        /// <summary>
        /// 生产插入的Sql语句
        /// </summary>
        /// <param name="model">实体model</param>
        /// <returns>返回插入的Sql语句</returns>
        public static ExcuteData GenarateInsertSql(T model)
        {
            // The table name is the class name of T, so a class Order gives INSERT INTO [Order] (.
            StringBuilder sbSql = new StringBuilder("INSERT INTO ").Append(OpenQuote()).Append(typeof(T).Name).Append(CloseQuote()).Append(" (");
            StringBuilder sbArgs = new StringBuilder(" VALUES (");
            Type attr = typeof(AutoGrow);
            bool withComma = false;
            List<SqlParameter> params1 = new List<SqlParameter>();
            foreach (PropertyInfo i in typeof(T).GetProperties())
            {
                // Only properties without AutoGrow become columns; for Id [AutoGrow], Name and Age
                // the result is INSERT INTO [T] ([Name],[Age]) VALUES (@Name,@Age).
                object[] arr = i.GetCustomAttributes(attr, false);
                if (arr == null || arr.Length == 0)
                {
                    // A null property value is replaced by DBNull.Value so the column receives SQL
                    // NULL.
                    params1.Add(new SqlParameter(ParameterPrefix(i.Name), i.GetValue(model, null) ?? DBNull.Value));
                    // withComma stays false until the first column is written, so no separator
                    // comes before the first entry in either list.
                    if (withComma)
                    {
                        sbSql.Append(",");
                        sbArgs.Append(",");
                    }

                    sbSql.Append(OpenQuote()).Append(i.Name).Append(CloseQuote());
                    sbArgs.Append(ParameterPrefix(i.Name));
                    withComma = true;
                }
            }
            sbSql.Append(")");
            sbArgs.Append(")");
            // The column list and the VALUES list are joined into one statement, and the
            // parameters follow property order.
            return new ExcuteData(sbSql.ToString() + sbArgs.ToString(), params1.ToArray());
        }
        /// <summary>
        /// 生产修改的Sql语句
        /// </summary>
        /// <param name="model">实体model</param>
        /// <returns>返回修改的Sql语句</returns>
        public static ExcuteData GenarateUpdateSql(T model)
        {

            Type pk = typeof(KeyAttribute);
            Type ro = typeof(ReadOnlyAttribute);
            Type attr = typeof(AutoGrow);
            List<string> pkeys = new List<string>();
            List<SqlParameter> params1 = new List<SqlParameter>();
            StringBuilder sbSql = new StringBuilder("UPDATE ").Append( OpenQuote()).Append(typeof(T).Name).Append(CloseQuote()).Append(" SET ");
            bool withComma = false;
            foreach (PropertyInfo i in typeof(T).GetProperties())
            {
                // A parameter is created for every property, including keys, AutoGrow and ReadOnly
                // ones, so the key values that the WHERE clause refers to are bound even though
                // keys never appear in SET.
                params1.Add(new SqlParameter(ParameterPrefix(i.Name), i.GetValue(model, null) ?? DBNull.Value));
                object[] arr = i.GetCustomAttributes(attr, false);
                object[] arrPk = i.GetCustomAttributes(pk, false);

                // The key test runs first, so a property with both KeyAttribute and AutoGrow still
                // goes into WHERE and is never assigned.
                if (arrPk != null && arrPk.Length > 0)
                {
                    pkeys.Add(i.Name);
                }
                else if (arr == null || arr.Length == 0)
                {
                    object[] arrRd = i.GetCustomAttributes(ro, false);
                    if (withComma)
                    {
                        // A comma is written only when a non-read-only column follows, so Name, a
                        // read-only Code and Age give SET [Name] = @Name,[Age] = @Age.
                        if (arrRd == null || arrRd.Length == 0)
                        {
                            sbSql.Append(",");
                        }
                    }
                    if (arrRd == null || arrRd.Length == 0)
                    {
                        sbSql.Append(OpenQuote()).Append(i.Name).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(i.Name));
                        withComma = true;
                    }
                }
            }

            // Without a key the UPDATE would have no WHERE clause and would hit every row, so it
            // throws instead.
            if (pkeys.Count == 0)
            {
                throw new Exception("There is no primary key!");
            }

            // Keys are joined with AND in property order, so keys A and B give WHERE [A] = @A AND
            // [B] = @B.
            sbSql.Append(" WHERE ").Append(OpenQuote()).Append(pkeys[0]).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(pkeys[0]));
            for (int i = 1; i < pkeys.Count; i++)
            {
                sbSql.Append(" AND ").Append(OpenQuote()).Append(pkeys[i]).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(pkeys[i]));
            }
            return new ExcuteData(sbSql.ToString(), params1.ToArray());
        }
        /// <summary>
        /// 生产删除的Sql语句
        /// </summary>
        /// <param name="paramDic">条件 多个条件用and隔开</param>
        /// <returns>返回删除的Sql语句</returns>
        public static ExcuteData GenarateDeleteSql(Dictionary<string, object> paramDic)
        {

            StringBuilder sbSql = new StringBuilder();
            List<SqlParameter> params1 = new List<SqlParameter>();
            // GetPrimaryKey itself throws when T has no key property.
            string[] pk = GetPrimaryKey();

            if (pk == null || pk.Length == 0)
            {
                throw new Exception("There is no primary key!");
            }

            sbSql = new StringBuilder("DELETE FROM ").Append(OpenQuote()).Append(typeof(T).Name).Append(CloseQuote())
                .Append(" WHERE ").Append(OpenQuote()).Append(pk[0]).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(pk[0]));
            // Values are looked up by key property name. The dictionary must hold every key name
            // or its indexer throws KeyNotFoundException, and entries for other names are ignored.
            params1.Add(new SqlParameter(ParameterPrefix(pk[0]), paramDic[pk[0]]));

            for (int i = 1; i < pk.Length; i++)
            {
                sbSql.Append(" AND ").Append(OpenQuote()).Append(pk[i]).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(pk[i]));
                params1.Add(new SqlParameter(ParameterPrefix(pk[i]), paramDic[pk[i]]));
            }
            return new ExcuteData(sbSql.ToString(), params1.ToArray());
        }
        /// <summary>
        /// 单个的主键删除的Sql语句
        /// </summary>
        /// <param name="keyValue">主键值</param>
        /// <returns>sql语句</returns>
        public static ExcuteData GenarateDeleteSql(object keyValue)
        {

            StringBuilder sbSql = new StringBuilder();
            List<SqlParameter> params1 = new List<SqlParameter>();
            string[] pk = GetPrimaryKey();

            if (pk == null || pk.Length == 0)
            {
                throw new Exception("There is no primary key!");
            }
            else if (pk.Length > 1)
            {
                throw new Exception("More than one primary key!");
            }
            else if (pk.Length == 1)
            {
                sbSql = new StringBuilder("DELETE FROM ").Append(OpenQuote()).Append(typeof(T).Name).Append(CloseQuote())
                    .Append(" WHERE ");
                sbSql.Append(OpenQuote()).Append(pk[0]).Append(CloseQuote()).Append(" = ").Append(ParameterPrefix(pk[0]));
                params1.Add(new SqlParameter(ParameterPrefix(pk[0]), keyValue));
            }
            return new ExcuteData(sbSql.ToString(), params1.ToArray());
        }
        /// <summary>
        /// 获取主键属性的名称
        /// </summary>
        /// <returns>返回主键属性的名称</returns>
        public static string[] GetPrimaryKey()
        {
            Type pk = typeof(KeyAttribute);

            List<string> pkeys = new List<string>();

            // Key names come back in the order GetProperties returns them, and the WHERE clauses
            // of the update and delete builders follow that order.
            foreach (PropertyInfo i in typeof(T).GetProperties())
            {
                object[] arrPk = i.GetCustomAttributes(pk, false);

                if (arrPk != null && arrPk.Length > 0)
                {
                    pkeys.Add(i.Name);
                }
            }

            if (pkeys.Count == 0)
            {
                throw new Exception("There is no primary key!");
            }

            return pkeys.ToArray();
        }
        /// <summary>
        /// 得到开启引号
        /// </summary>
        /// <returns></returns>
        public static string OpenQuote()
        {
            // Square brackets delimit SQL Server identifiers, so a class or property named with a
            // reserved word, such as User, still works as a table or column name.
            return "[";
        }
        /// <summary>
        /// 得到闭合引号
        /// </summary>
        /// <returns></returns>
        public static string CloseQuote()
        {
            return "]";
        }
        /// <summary>
        /// 生成ado.net的参数名
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static string ParameterPrefix(string columnName)
        {
            // The @ form is the SqlClient parameter name. The same string is used in the SQL text
            // and as the SqlParameter name, so the two match.
            return "@" + columnName;
        }
        /// <summary>
        /// 语句结束标志
        /// </summary>
        /// <returns></returns>
        public static string StatementEnd()
        {
            return ";";
        }
    }
}
