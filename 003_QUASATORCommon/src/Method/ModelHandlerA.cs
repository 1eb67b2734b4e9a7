/*
 * Maps rows of ADO.NET tables onto new objects by reflection, copying each public property from
 * the column named with the property's name in upper case. Single-entity methods read only the
 * first row, and the list method reads every row. DataSetToEntity and DataSetToEntityList first
 * pick one table by index from a DataSet, while DataTableToEntity takes the table directly. Calls
 * share no state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

namespace QUASATOR.Common.Method
{
    public class ModelHandlerA
    {
        /// <summary>
        /// Returns default(T) when the set is null, the index is past the last table, or the chosen
        /// table has no rows.
        /// </summary>
        public static T DataSetToEntity<T>(DataSet p_DataSet, int p_TableIndex)
        {
            if (p_DataSet == null || p_DataSet.Tables.Count < 0)
            {
                return default(T);
            }
            if (p_TableIndex > p_DataSet.Tables.Count - 1)
            {
                return default(T);
            }
            // A negative index falls back to the first table, so with two tables -1 reads table 0,
            // while 2 fails the check above (2 > 1).
            if (p_TableIndex < 0)
            {
                p_TableIndex = 0;
            }
            if (p_DataSet.Tables[p_TableIndex].Rows.Count <= 0)
            {
                return default(T);
            }
            // Any rows after the first are ignored.
            DataRow row = p_DataSet.Tables[p_TableIndex].Rows[0];
            // T must have a public parameterless constructor for this to succeed.
            T ib = (T)Activator.CreateInstance(typeof(T));

            foreach (PropertyInfo pi in ib.GetType().GetProperties())
            {
                // A property called Name is read from column "NAME"; a missing column or DBNull
                // leaves the property set to null.
                if (p_DataSet.Tables[p_TableIndex].Columns.IndexOf(pi.Name.ToUpper()) != -1 && row[pi.Name.ToUpper()] != DBNull.Value)
                {
                    pi.SetValue(ib, row[pi.Name.ToUpper()], null);
                }
                else
                {
                    pi.SetValue(ib, null, null);
                }
            }
            return ib;
        }

        /// <summary>
        /// Returns null rather than an empty list when there are no rows.
        /// </summary>
        public static IList<T> DataSetToEntityList<T>(DataSet p_DataSet, int p_TableIndex)
        {
            if (p_DataSet == null || p_DataSet.Tables.Count < 0)
            {
                return null;
            }
            if (p_TableIndex > p_DataSet.Tables.Count - 1)
            {
                return null;
            }
            if (p_TableIndex < 0)
            {
                p_TableIndex = 0;
            }
            if (p_DataSet.Tables[p_TableIndex].Rows.Count <= 0)
            {
                return null;
            }
            DataTable dt = p_DataSet.Tables[p_TableIndex];
            IList<T> list = new List<T>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh instance per row keeps entries in the list independent.
                T ib = (T)Activator.CreateInstance(typeof(T));

                foreach (PropertyInfo pi in ib.GetType().GetProperties())
                {
                    if (dt.Columns.IndexOf(pi.Name.ToUpper()) != -1 && dt.Rows[i][pi.Name.ToUpper()] != DBNull.Value)
                    {
                        pi.SetValue(ib, dt.Rows[i][pi.Name.ToUpper()], null);
                    }
                    else
                    {
                        pi.SetValue(ib, null, null);
                    }
                }
                list.Add(ib);
            }
            return list;
        }


        /// <summary>
        /// Same first-row mapping as DataSetToEntity, without table selection.
        /// </summary>
        public static T DataTableToEntity<T>(DataTable dt)
        {
            if (dt == null || dt.Rows.Count <= 0)
            {
                return default(T);
            }

            DataRow row = dt.Rows[0];
            T ib = (T)Activator.CreateInstance(typeof(T));

            foreach (PropertyInfo pi in ib.GetType().GetProperties())
            {
                if (dt.Columns.IndexOf(pi.Name.ToUpper()) != -1 && row[pi.Name.ToUpper()] != DBNull.Value)
                {
                    pi.SetValue(ib, row[pi.Name.ToUpper()], null);
                }
                else
                {
                    pi.SetValue(ib, null, null);
                }
            }
            return ib;
        }
    }
}
