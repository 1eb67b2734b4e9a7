/*
 * Pages products for a choose list with raw SQL through SqlSugar's Ado: a base query numbers
 * matching rows newest first, non-empty filters append their clause and parameter, one query
 * counts the matches and a second keeps the requested page of numbered rows.
 */
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.SqlSugarEntity.Listing;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.DAL.Listing
{
    public class ListingRepository : BaseRepository<BizProductItem>
    {
        public ListingRepository(string strConnectionString) : base(strConnectionString)
        { }

        #region 获取已有的产品
        /// <summary>
        /// Valid, unarchived products (IsValid '1', Status 0), newest first; name and code match
        /// by substring, the vendor exactly, and an empty filter is not applied. totalCount gets
        /// the match count before paging; pageIndex starts at 1.
        /// </summary>
        public List<ChooseItemsRespose> GetProductItemChooseListByPage(string productName, string productCode, string vendorID, ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            string sqlBase = @" SELECT ROW_NUMBER() OVER (ORDER BY ID DESC) AS RowNumber,
                                       ID AS Id, ProductCode, CName, EName, Specs, UnitCode, SellPrice, VendorID
                                FROM BizProductItem
                                WHERE IsValid = '1' AND Status = 0 ";

            List<SugarParameter> sugarParameters = new List<SugarParameter>();
            // Each tuple holds the SQL clause, the value that decides whether it applies, and the
            // parameter it needs.
            List<Tuple<string, string, SugarParameter>> conditions = new List<Tuple<string, string, SugarParameter>>{
                                    Tuple.Create("AND CName like @ProductName",productName,new SugarParameter("@ProductName","%"+productName+"%")),
                                    Tuple.Create("AND ProductCode like @ProductCode",productCode,new SugarParameter("@ProductCode","%"+productCode+"%")),
                                    Tuple.Create("AND VendorID=@VendorID",vendorID,new SugarParameter("@VendorID",vendorID))
                                };
            conditions.ForEach(p =>
            {
                // Clause and parameter are added together, so the parameter list always matches
                // the placeholders in the SQL.
                if (!string.IsNullOrEmpty(p.Item2))
                {
                    sqlBase += " " + p.Item1;
                    sugarParameters.Add(p.Item3);
                }
            });

            // Counts over the whole filtered query before paging, so totalCount does not depend on
            // pageIndex.
            totalCount = Db.Ado.GetInt($"SELECT count(1) from ({sqlBase}) as m", sugarParameters.ToArray());

            // For pageIndex 3 and pageSize 20 this keeps RowNumber 41 through 60; the bounds are
            // integers concatenated into the SQL.
            string sqlStr = "SELECT * FROM ( " + sqlBase + ") AS m WHERE  m.RowNumber > " + ((pageIndex - 1) * pageSize) + " AND m.RowNumber <= " + (pageSize * pageIndex);
            return Db.Ado.SqlQuery<ChooseItemsRespose>(sqlStr, sugarParameters.ToArray()).ToList();
        }
        #endregion
    }
}
