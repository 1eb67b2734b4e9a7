/*
 * Reads paged Jalvavia_Account rows through the base repository's Db client, keeping only rows
 * with IsValid "1" and narrowing by seller ids when any are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.Jalvavia;
using SqlSugar;

namespace QUASATOR.DAL.Jalvavia
{
    public class JalvaviaAccountsRepository : BaseRepository<Jalvavia_Account>
    {
        public JalvaviaAccountsRepository(string strConnectionString) : base(strConnectionString)
        { }

        public List<Jalvavia_Account> QueryJalvaviaAccountsListByPage(List<string> sellerIds, int pageIndex, int pageSize, bool isamdin, string currentUserId, ref int totalCount)
        {
            var query = Db.Queryable<Jalvavia_Account>()
                .WhereIF(sellerIds?.Count > 0, d => sellerIds.Contains(d.SellerID))
                .Where(d => d.IsValid == "1");
            // Non-admins see only accounts whose comma-separated OpreationUser holds their id: a
            // stored ",u1,u2" becomes ",u1,u2,", which contains ",u2,".
            if (!isamdin)
                query = query.Where(d => SqlFunc.Contains(d.OpreationUser + ",", "," + currentUserId + ","));
            return query.ToPageList(pageIndex, pageSize, ref totalCount);
        }
    }
}
