/*
 * Reads JalvaviaFlag rows through SqlSugar, sorted by FlagType then FlagCode, both descending,
 * returning either one page or the whole table.
 */
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.SqlSugarEntity;
using SqlSugar;
using System.Collections.Generic;

namespace QUASATOR.DAL.DRAVOZASystem
{
    public class JalvaviaFlagRepository:BaseRepository<JalvaviaFlag>
    {
        public JalvaviaFlagRepository(string strConnectionString) : base(strConnectionString)
        {
        }

        /// <summary>
        /// totalCount is set only when isPaging is true; otherwise it keeps the caller's value, and
        /// pageIndex and pageSize are ignored.
        /// </summary>
        public List<JalvaviaFlag> GetFlagList(ref int totalCount, int pageIndex = 1, int pageSize = 20, bool isPaging = false)
        {
            if (isPaging)
            {
                // With pageIndex 2 and pageSize 20, this returns rows 21 to 40 of the sorted set.
                return Db.Queryable<JalvaviaFlag>()
                    .OrderBy(t => t.FlagType,OrderByType.Desc)
                    .OrderBy(t=>t.FlagCode,OrderByType.Desc)
                    .ToPageList(pageIndex,pageSize,ref totalCount);
            }
            else
            {
                return Db.Queryable<JalvaviaFlag>()
                    .OrderBy(t => t.FlagType, OrderByType.Desc)
                    .OrderBy(t => t.FlagCode, OrderByType.Desc)
                    .ToList();
            }
        }
    }
}
