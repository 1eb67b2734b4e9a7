/*
 * Fetches the report tables through GetDataTable with its second argument false, converts the main
 * and detail tables into lists of dynamic rows, and rewrites display fields before returning them.
 * For each row it replaces the currency value with a symbol, and it turns the comma-separated user
 * IDs in Lister and DeptCode into user names from the current token's company. The users are
 * loaded once and shared by all four rewrite loops. The extra data and total count from the same
 * GetDataTable result are passed through unchanged.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    public partial class AmazonSKUSalesStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// Returns the main rows in List, the detail rows in DetailList, and the extra data and
        /// total in OtherData and Total, all from a single GetDataTable call.
        /// </summary>
        public AllDataListResponse<object, OtherDataNewDto> GetList(QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics.InputDto input)
        {
            AllDataListResponse<object, OtherDataNewDto> outEntity = new AllDataListResponse<object, OtherDataNewDto>();
            try
            {
                // The detail table and the totals come from this same result, so List, DetailList,
                // OtherData and Total all reflect one query with the same input.
                ExportDataTableDto data = GetDataTable(input, false);
                // Rows become dynamic objects, so later lines such as x.Currency and x.Lister are
                // bound at run time by column name.
                outEntity.List = data.TableData.TransformDataTableToDynamicObject();
                outEntity.DetailList = data.DetailTableData.TransformDataTableToDynamicObject();
                // This list is the only source for the ID-to-name lookups below; if it is null or
                // empty, every Lister and DeptCode value stays as it is.
                var salesMans = new SystemBussiness().GetAllUserByCompanyID((this.tokenResponse.CompanyID));
                // The main-list rewrites are skipped entirely when there are no rows.
                if (outEntity.List != null && outEntity.List.Count > 0)
                {
                    outEntity.List.ForEach((dynamic x) =>
                    {
                        // Each row's Currency value is replaced by whatever
                        // CommonMethed.GetSymbolOfCurrency returns for it.
                        x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });
                    // Only rows with a non-empty Lister are processed, because the string cast and
                    // the Split below need a value.
                    foreach (dynamic item in outEntity.List.Where((dynamic x) => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        // Lister holds comma-separated user IDs; each part is matched on its own.
                        var listerList = ((string)item.Lister).Split(',').ToList();
                        string name = "";
                        foreach (var itemListerName in listerList)
                        {
                            if (salesMans != null && salesMans.Count > 0)
                            { 
                                // Both sides are trimmed only for this comparison, so " u9"
                                // matches a user whose UserID is "u9".
                                var singleMan = salesMans.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if(singleMan != null)
                                {
                                    name += string.IsNullOrEmpty(name) ? singleMan.UserName : "," + singleMan.UserName;
                                }
                                else
                                {
                                    // An ID with no matching user is kept untrimmed. For example,
                                    // "u1, u9" where only u1 is "Ann" becomes "Ann, u9", so the
                                    // order and the separators are preserved.
                                    name += string.IsNullOrEmpty(name)? itemListerName : "," + itemListerName;
                                }
                            }
                        }

                        // The name string stays empty only when no users were loaded, so the
                        // original IDs are then left in place.
                        if (!string.IsNullOrEmpty(name))
                        {
                            item.Lister = name;
                        }
                    }
                    // This loop applies the same lookup to DeptCode, which is also treated as
                    // comma-separated user IDs and mapped to user names, not to department names.
                    foreach (dynamic item in outEntity.List.Where((dynamic x) => !string.IsNullOrEmpty(x.DeptCode)).ToList())
                    {
                        var prereviewChecklist = ((string)item.DeptCode).Split(',').ToList();
                        string nickNames = "";
                        foreach (var itemListerName in prereviewChecklist)
                        {
                            if (salesMans != null && salesMans.Count > 0)
                            {
                                var singleMan = salesMans.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (singleMan != null)
                                {
                                    nickNames += string.IsNullOrEmpty(nickNames) ? singleMan.UserName : "," + singleMan.UserName;
                                }
                                else
                                {
                                    nickNames += string.IsNullOrEmpty(nickNames) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(nickNames))
                        {
                            item.DeptCode = nickNames;
                        }
                    }
                }
                // The detail rows get the same currency and name rewrites as the main rows, so
                // both lists show matching display values.
                if (outEntity.DetailList != null && outEntity.DetailList.Count > 0)
                {
                    outEntity.DetailList.ForEach((dynamic x) =>
                    {
                        x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });
                    // These are the same Lister rules as in the main list: trimmed matching,
                    // unmatched IDs kept as they are, and a write only when something was built.
                    foreach (dynamic item in outEntity.DetailList?.Where((dynamic x) => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        var listerList = ((string)item.Lister).Split(',').ToList();
                        string name = "";
                        foreach (var itemListerName in listerList)
                        {
                            if (salesMans != null && salesMans.Count > 0)
                            {
                                var singleMan = salesMans.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (singleMan != null)
                                {
                                    name += string.IsNullOrEmpty(name) ? singleMan.UserName : "," + singleMan.UserName;
                                }
                                else
                                {
                                    name += string.IsNullOrEmpty(name) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(name))
                        {
                            item.Lister = name;
                        }
                    }
                    // This is the DeptCode rewrite for the detail rows, identical to the one for
                    // the main list.
                    foreach (dynamic item in outEntity.DetailList.Where((dynamic x) => !string.IsNullOrEmpty(x.DeptCode)).ToList())
                    {
                        var prereviewChecklist = ((string)item.DeptCode).Split(',').ToList();
                        string nickNames = "";
                        foreach (var itemListerName in prereviewChecklist)
                        {
                            if (salesMans != null && salesMans.Count > 0)
                            {
                                var singleMan = salesMans.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (singleMan != null)
                                {
                                    nickNames += string.IsNullOrEmpty(nickNames) ? singleMan.UserName : "," + singleMan.UserName;
                                }
                                else
                                {
                                    nickNames += string.IsNullOrEmpty(nickNames) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(nickNames))
                        {
                            item.DeptCode = nickNames;
                        }
                    }
                }
                // OtherData and Total are copied straight from the GetDataTable result without any
                // name or currency rewriting.
                outEntity.OtherData = data.OtherDataNew;
                outEntity.Total = data.TotalCount;
            }
            catch (Exception e)
            {
                throw e;
            }
            return outEntity;
        }
    }
}
