/*
 * Copies data between ADO.NET tables and lists of a new()-constructible type T by reflection,
 * matching each DataColumn to the public property of the same name. The DataSet overloads of
 * FillModel check their input and pass one table to the DataTable version, which builds one T per
 * row. FillDataSet wraps FillDataTable, which takes its schema from CreateData and then adds one
 * row per item. Null or empty input gives null rather than an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml.Serialization;

namespace QUASATOR.Common
{
	/// <summary>
	///  DataTable、DataSet、Entity转换
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class DataTableEntityConvert<T> where T : new()
	{
		/// <summary>
		/// 将DataSet转换成Entity
		/// 只转换第一个表的数据
		/// </summary>
		/// <param name="ds">包含数据的DataSet</param>
		/// <returns></returns>
		public static List<T> FillModel(DataSet ds)
		{
			#region  Check
			if (ds == null || ds.Tables.Count == 0 || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			#endregion
			return FillModel(ds.Tables[0]);
		}

		/// <summary>
		/// 将DataSet转换成Entity
		/// 只转换第Index个表的数据
		/// </summary>
		/// <param name="ds">包含数据的DataSet</param>
		/// <param name="index">指定数据所在的表序号</param>
		/// <returns></returns>
		public static List<T> FillModel(DataSet ds, int index)
		{
			#region  Check
			// An index at or beyond Tables.Count returns null instead of throwing.
			if (ds == null || ds.Tables.Count <= index || ds.Tables[index].Rows.Count == 0)
			{
				return null;
			}
			#endregion
			return FillModel(ds.Tables[index]);

		}

		/// <summary>
		/// 将datatable转换成Entity
		/// </summary>
		/// <param name="dt">包含数据的DataTable</param>
		/// <returns></returns>
		public static List<T> FillModel(DataTable dt)
		{
			#region  Check
			if (dt == null || dt.Rows.Count == 0)
			{
				return null;
			}
			#endregion
			var modelList = new List<T>();

			foreach (DataRow dr in dt.Rows)
			{
				T model = new T();

				for (int i = 0; i < dr.Table.Columns.Count; i++)
				{
					// GetProperty matches names exactly and case-sensitively. Columns with no
					// matching public property are skipped, and properties with no column keep the
					// values set by the constructor.
					var propertyInfo = model.GetType().GetProperty(dr.Table.Columns[i].ColumnName);
					if (propertyInfo != null && dr[i] != DBNull.Value)
					{
						// SetValue assigns the raw column value with no conversion, so the
						// property type must accept the column's CLR type; for example, an int
						// column needs an int, int? or object property.
						propertyInfo.SetValue(model, dr[i], null);
					}
					else if (propertyInfo != null && dr[i] == DBNull.Value)
					{
						// DBNull is written as null, so a reference or Nullable property ends up
						// null.
						propertyInfo.SetValue(model, null, null);

					}
				}
				modelList.Add(model);
			}
			return modelList;
		}

		/// <summary>
		/// 将DataRow转换为指定类型
		/// </summary>
		/// <param name="dr">存放数据的DataRow</param>
		/// <returns></returns>
		public static T FillModel(DataRow dr)
		{
		
			#region  Check
			if (dr == null)
			{
				// A null row gives default(T), which is null for class types.
				return default(T);
			}
			#endregion
			
			T model = new T();
			
			for (int i = 0; i < dr.Table.Columns.Count; i++)
			{
				PropertyInfo propertyInfo = model.GetType().GetProperty(dr.Table.Columns[i].ColumnName);
				if (propertyInfo != null && dr[i] != DBNull.Value)
				{
					propertyInfo.SetValue(model, dr[i], null);
				}
				else if (propertyInfo != null && dr[i] == DBNull.Value)
				{
					propertyInfo.SetValue(model, null, null);
				}
			}
			return model;
		}

		/// <summary>
		/// 将指定类型转换为Dataset
		/// </summary>
		/// <param name="modelList">存放数据列表</param>
		/// <returns></returns>
		public static DataSet FillDataSet(List<T> modelList)
		{
			#region check
			if (modelList == null || modelList.Count == 0)
			{
				return null;
			}
			#endregion

			//得到数据集
			var ds = new DataSet();
			ds.Tables.Add(FillDataTable(modelList));
			return ds;
		}

		/// <summary>
		/// 将指定类型转换为DataTable类型
		/// </summary>
		/// <param name="modelList"></param>
		/// <returns></returns>
		public static DataTable FillDataTable(List<T> modelList)
		{
			#region check
			if (modelList == null || modelList.Count == 0)
			{
				return null;
			}
			#endregion

			// The schema comes from typeof(T), not from the first item's values; the first item is
			// only passed through.
			DataTable dt = CreateData(modelList[0]);

			foreach (T model in modelList)
			{
				DataRow dataRow = dt.NewRow();

				foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
				{
					object val = propertyInfo.GetValue(model, null);
					// Nulls are stored as DBNull.Value, the table's form of a missing value.
					dataRow[propertyInfo.Name] = val == null ? DBNull.Value : val;
				}
				dt.Rows.Add(dataRow);
			}
			return dt;
		}

		/// <summary>
		/// 根据实体类得到表结构
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public static DataTable CreateData(T model)
		{
			DataTable dataTable = new DataTable(typeof(T).Name);
			foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
			{
				var propertyType = propertyInfo.PropertyType;
				if (propertyType.IsGenericType &&
                    propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    // DataColumn does not accept Nullable<T> types, so an int? property becomes an
                    // int column, and null values are stored as DBNull.
                    propertyType = propertyType.GetGenericArguments()[0];
                }
				dataTable.Columns.Add(new DataColumn(propertyInfo.Name, propertyType));
			}
			return dataTable;
		}

		/// <summary>
		/// 根据实体类得到表结构
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public static DataTable CreateColumnNoType(T model)
		{
			DataTable dataTable = new DataTable(typeof(T).Name);
			foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
			{
				// Columns created without a type default to string.
				dataTable.Columns.Add(new DataColumn(propertyInfo.Name));
			}
			return dataTable;
		}
	}
}
