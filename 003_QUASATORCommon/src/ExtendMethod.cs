/*
 * Reflection-based conversions between DataTable rows, entity objects and other objects, all
 * matching by property name. ToDataList and ToDataDto read rows into new instances, pairing each
 * column with a public property of the same name ignoring case and converting cells with
 * Convert.ChangeType. ToDataTable goes the other way through CreateTable, FillData and CreateRow,
 * and the EntityMapper pair copies non-null property values between two types. Each target type is
 * created through Activator.CreateInstance, so it needs a public parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;

namespace QUASATOR.Common
{
    /// <summary>
    /// 类操作扩展方法
    /// </summary>
    public static class ExtendMethod
    {
        /// <summary>
        /// 数据表转为泛型集合 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> ToDataList<T>(this DataTable dt)
        {
            // Each row becomes a new T; columns with no matching property are ignored, and
            // properties with no matching column keep their default.
            List<T> list = new List<T>();
            var propertyList = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow row in dt.Rows)
            {
                var item = System.Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Matching is case-insensitive, e.g. a column USER_NAME fills a property
                    // User_Name; the lookup is repeated for every column of every row.
                    var p = propertyList.Find(delegate (PropertyInfo pInfo) { return pInfo.Name.ToLower() == dt.Columns[i].ColumnName.ToLower(); });
                    if (p != null)
                    {
                        try
                        {
                            // A DBNull cell is skipped, leaving the property at its default.
                            if (Convert.IsDBNull(row[i])) { continue; }

                            object val = null;
                            // Nullable properties are converted to their underlying type, e.g. an
                            // Int64 cell into int? goes through Int32. A string cell bound for a
                            // bool property is read as an integer: "1" gives true, any other
                            // number false, and non-numeric text such as "true" throws and is
                            // reported below.
                            if (p.PropertyType.ToString().Contains("System.Nullable"))
                            {
                                val = Convert.ChangeType(row[i], Nullable.GetUnderlyingType(p.PropertyType));
                            }
                            else if (p.PropertyType.Name == "Boolean" && row[i].GetType().Name == "String")
                            {
                                //DB里面对应的列如果为数字或空，转换成bool要先转成int，否则报异常
                                val = Convert.ChangeType((Convert.ToInt32(row[i]) == 1), p.PropertyType);
                            }
                            else
                            {
                                // All other cells are converted straight to the property type.
                                val = Convert.ChangeType(row[i], p.PropertyType);
                            }
                            p.SetValue(item, val, null);
                        }
                        catch (Exception ex)
                        {
                            // Any conversion failure is rethrown as a new Exception naming the
                            // property, the original message and the cell value passed through
                            // JsonHelper.ToSerializeObject; the original exception is not kept as
                            // InnerException.
                            throw new Exception("字段[" + p.Name + "]转换出错," + ex.Message + JsonHelper.ToSerializeObject(row[i]));
                        }

                    }
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 数据表转为Dto对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static T ToDataDto<T>(this DataTable dt)
        {
            // Maps only the first row; a null or empty table returns a freshly created T with
            // default values rather than null.
            var item = System.Activator.CreateInstance<T>();

            if (dt == null || dt.Rows.Count == 0) { return item; }

            var propertyList = new List<PropertyInfo>(typeof(T).GetProperties());
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                var p = propertyList.Find(delegate (PropertyInfo pInfo) { return pInfo.Name.ToLower() == dt.Columns[i].ColumnName.ToLower(); });
                if (p != null)
                {
                    try
                    {
                        // As in ToDataList, DBNull cells leave the property untouched; there is no
                        // string-to-Boolean branch here, so such a cell goes straight to
                        // Convert.ChangeType.
                        if (Convert.IsDBNull(dt.Rows[0][i])) { continue; }

                        object val = null;
                        if (p.PropertyType.ToString().Contains("System.Nullable"))
                        {
                            val = Convert.ChangeType(dt.Rows[0][i], Nullable.GetUnderlyingType(p.PropertyType));
                        }
                        else
                        {
                            val = Convert.ChangeType(dt.Rows[0][i], p.PropertyType);
                        }
                        p.SetValue(item, val, null);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("字段[" + p.Name + "]转换出错," + ex.Message);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// 泛型集合转为数据表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entities"></param>
        /// <returns></returns>
        public static DataTable ToDataTable<T>(this List<T> entities)
        {
            // Builds the schema from T's public instance properties, then adds one row per entity
            // in enumeration order.
            DataTable result = CreateTable<T>();
            FillData(result, entities);
            return result;
        }

        /// <summary>
        /// 根据实体类生成表结构
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static DataTable CreateTable<T>()
        {
            Type entityType = typeof(T);
            DataTable result = new DataTable();

            PropertyInfo[] properties = entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var item in properties)
            {
                Type t = item.PropertyType;
                // Nullable<T> is unwrapped because a DataColumn cannot be typed as Nullable; e.g.
                // int? becomes an Int32 column, and nulls are stored as DBNull instead.
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    t = t.GetGenericArguments()[0];
                }
                result.Columns.Add(item.Name, t);
            }
            return result;
        }

        /// <summary>
        /// 用实体数据填充DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <param name="entities"></param>
        private static void FillData<T>(DataTable dt, IEnumerable<T> entities)
        {
            foreach (T entity in entities)
            {
                dt.Rows.Add(CreateRow(dt, entity));
            }
        }

        /// <summary>
        /// 根据实体创建一个数据行
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        private static DataRow CreateRow<T>(DataTable dt, T entity)
        {
            DataRow result = dt.NewRow();
            // Properties come from typeof(T), matching the columns made by CreateTable, so
            // properties present only on a derived runtime type are not written.
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var item in properties)
            {
                // A null property value becomes DBNull.Value, which the unwrapped column type
                // accepts.
                result[item.Name] = item.GetValue(entity) ?? DBNull.Value;
            }
            return result;
        }



        /// <summary>
        /// 根据属性名称映射一个实体: EntityMapper&lt;T, TSource&gt; with the source's own type as TSource.
        /// </summary>
        public static T EntityMapper<T>(this object source)
        {
            // Finds the two-argument EntityMapper by reflection and closes it over the source's
            // runtime type, so properties of the actual object are read rather than those of
            // object; source must not be null, since GetType is called on it.
            MethodInfo mapper = typeof(ExtendMethod).GetMethods().First(m => m.Name == "EntityMapper" && m.GetGenericArguments().Length == 2);
            return (T)mapper.MakeGenericMethod(typeof(T), source.GetType()).Invoke(null, new[] { source });
        }

        /// <summary>
        /// 根据属性名称映射一个实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T EntityMapper<T, TSource>(this TSource source)
        {
            // Copies each non-null source property into the target property of the same name
            // ignoring case; unmatched properties are skipped and null values leave the target at
            // its default.
            T target = Activator.CreateInstance<T>();
            var targetPropertyList = typeof(T);
            var propertyList = typeof(TSource).GetProperties();
            foreach (var pFrom in propertyList)
            {
                object val = pFrom.GetValue(source);
                if (val != null)
                {
                    var pTo = targetPropertyList.GetProperties().Where(u => u.Name.ToLower() == pFrom.Name.ToLower());
                    if (pTo.FirstOrDefault() != null)
                    {
                        PropertyInfo Pinof = pTo.First();
                        Type t = Pinof.PropertyType;
                        // For a Nullable target the value is converted to the underlying type,
                        // e.g. a long 5 into int? becomes Int32 5 before SetValue; conversion
                        // failures propagate unchanged.
                        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            //是可空类型，需进行转换
                            object v = Convert.ChangeType(val, t.GetGenericArguments()[0]);
                            Pinof.SetValue(target, v);
                        }
                        else
                        {
                            object v = Convert.ChangeType(val, Pinof.PropertyType);
                            Pinof.SetValue(target, v);
                        }
                    }
                }
            }
            return target;
        }


    }
}
