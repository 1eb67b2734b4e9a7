/*
 * Turns the pending changes of a DataTable into a list of ExcuteData statements for entity type T.
 * Added rows become INSERTs, modified rows become UPDATEs and deleted rows become key-based
 * DELETEs, appended in that order. Added and modified rows are converted to T through
 * DataTableEntityConvert<T>.FillModel before CombinationSqlData<T> builds the SQL.
 */
using QUASATOR.Common;
using QUASATOR.Model.EntitySaveHelper;
using System.Collections.Generic;
using System.Data;

namespace QUASATOR.DAL.EntitySaveHelper
{
    /// <summary>
    /// 用于生成数据保存的数据实体类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataEntityHelper<T> where T : new()
    {

        /// <summary>
        /// 生成一份SQL语句和对应的参数
        /// </summary>
        /// <param name="tableDetail">表格数据数据结构实体</param>
        /// <returns></returns>
        public static List<ExcuteData> GetUpdateTableExcuteData(DataTable tableDetail)
        {
            List<ExcuteData> list = new List<ExcuteData>();

            // A null or row-less table yields an empty list. Rows.Count also counts rows marked
            // Deleted, so a table whose rows were all deleted still produces DELETEs.
            if (tableDetail == null || tableDetail.Rows.Count == 0)
            {
                return list;
            }
            //取出数据表中的新增列
            DataTable dtAdd = tableDetail.GetChanges(DataRowState.Added);
            // GetChanges returns null when no row has the requested state, hence the null checks
            // before each loop.
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dtRow in dtAdd.Rows)
                {
                    T entity = DataTableEntityConvert<T>.FillModel(dtRow);
                    list.Add(CombinationSqlData<T>.GenarateInsertSql(entity));
                }
            }

            //取出数据表中的修改列
            DataTable dtModify = tableDetail.GetChanges(DataRowState.Modified);
            if (dtModify != null && dtModify.Rows.Count > 0)
            {
                foreach (DataRow dtRow in dtModify.Rows)
                {
                    T entity = DataTableEntityConvert<T>.FillModel(dtRow);
                    list.Add(CombinationSqlData<T>.GenarateUpdateSql(entity));
                }
            }
            //取出数据表中删除的DataRow
            DataTable dtDel = tableDetail.GetChanges(DataRowState.Deleted);
            if (dtDel != null && dtDel.Rows.Count > 0)
            {
                foreach (DataRow dtRow in dtDel.Rows)
                {
                    Dictionary<string, object> param = new Dictionary<string, object>();//删除条件参数
                    //获取表的主键数组（一般来说表的主键只有一个） 
                    string[] keys = CombinationSqlData<T>.GetPrimaryKey();
                    if (keys != null && keys.Length > 0)
                    {
                        foreach (string strKey in keys)
                        {
                            // A deleted row's current values cannot be read, so key values come
                            // from the Original version, i.e. the values as of the last
                            // AcceptChanges.
                            param.Add(strKey, dtRow[strKey, DataRowVersion.Original]);//主键对应的键值
                        }
                        list.Add(CombinationSqlData<T>.GenarateDeleteSql(param));
                    }
                }
            }
            // AcceptChanges is not called here, so the table keeps its row states after this call.
            return list;
        }

    }
}
