/*
 * Builds and runs one paged search over FBA inbound plans, the fbaStoreout rows, on SQL Server.
 * QueryFBAShipmentList writes a T-SQL batch in which each request filter appends a clause to the
 * variable @SqlCondition. The batch then assembles @ExecSql from the strSql template, a page query
 * and a count query, and runs it with exec, so both result sets come back in one round trip. Every
 * user value goes through EscapeSqlText because it ends up two string literals deep, and a sort
 * column is used only when IsSafeOrder accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Common;
using QUASATOR.Models.StoreManage.Response;
using SqlSugar;
using QUASATOR.Models.StoreManage.Request;

namespace QUASATOR.Business.StoreManage
{
    public class FBAShipment :BaseBussiness
    {
        /// <summary>
        /// Writes the main database connection into the inherited token instead of replacing the
        /// token.
        /// </summary>
        public FBAShipment()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// Adopts the caller's token whole; the query later reads its DBconnstr and authPrivilege.
        /// </summary>
        public FBAShipment(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 查询入库计划
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<FBAShipmentResponse> QueryFBAShipmentList(FBAShipmentRequest req)
        {
            // The stored connection string passes through ToDBConneactionDESDecrype before the
            // data layer gets it.
            var dal = new QUASATOR.Business.BaseBLL<DataListResponse<FBAShipmentResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<FBAShipmentResponse> result = new DataListResponse<FBAShipmentResponse>();

            // Template for both the page query and the count: {0} takes a TOP clause or nothing,
            // and {1} takes the column list. This text is later placed inside set @ExecSql =
            // '...', so its quotes are doubled and ''1'' runs as '1'. D sums the detail quantities
            // per plan, so the joins keep one row per plan. Because of the isvalid filter, every
            // later condition can start with and.
            string strSql = @"select {0} {1} from fbaStoreout as C" +
            "   left join (select PRecordID,SUM(ISNULL(Qty,0)) as TotalQty,SUM(isnull(ReceivedQty,0)) as ReceivedQty,sum(isnull(OutOriginalQty,OriginalQty)) OutOriginalQty,ISNULL(sum(FirstTranUsedQty),0) FirstTranUsedQty,max(FirstTranPrice) FirstTranPrice from fbaStoreoutDetail group by PRecordID) as D on D.PRecordID=C.RecordID " +
            "   left join  FBAShipmentCarrier  as x on x.CarrierCode=c.CarrierName  " +
            "   left join FBAPrePlan pre on pre.PlanID = c.PrePlanID  " +
            "   where c.isvalid=''1''  ";

            // Column list of all joined columns plus per-plan subquery counts. Like strSql, it
            // sits inside a quoted literal, so '''' turns into the empty literal '' when @ExecSql
            // runs.
            string parm = " * ";
            parm += ",(select COUNT(*) from FBAStoreOutDetail a left join FBABatchOutStore b on a.RecordID=b.PRecordID where a.PRecordID=c.RecordID and isnull(b.RecordID,'''')<>'''') BatchOutStoreCount ";   //批量出库个数
            parm += ",(select count(*) from FBAStoreOutDetail n where n.PRecordID=c.RecordID) SKUCount "; // 本入库计划SKU个数
            parm += ",(select sum(isnull(OutOriginalQty,OriginalQty)) OutOriginalQty from FBAStoreOutDetail n where n.PRecordID=c.RecordID group by n.PRecordID) ProductCount "; // 本入库计划商品数量
            parm += ",(select sum(isnull(ReceivedQty,0)) ReceivedQty from FBAStoreOutDetail n2 where n2.PRecordID=c.RecordID group by n2.PRecordID) ReceivedQty "; // 本入库计划已入库数量
            parm += ",pre.PrintPickingUserID,pre.PrintPickingDate ";

            // Locked-inventory rows are counted only for plans with a PrePlanID; other plans get
            // 0.
            parm += ",CASE WHEN isnull(c.PrePlanID,'''')='''' THEN 0 ELSE (select count(*) from BizeStoreLockInventoryDetail bslid where bslid.PRecordID=c.RecordID) END LockInventory ";

            // The page query and the NOT IN subquery that skips earlier pages use this same ORDER
            // BY text, so both see the rows in one order.
            string endXt = " order by C.InputDate desc ";
            // A custom sort is used only when IsSafeOrder accepts both parts, e.g. SortField
            // InputDate with SortType DESC. A field that contains a space or a quote keeps the
            // default newest-first order.
            if (StringHelper.IsNotNull(req.SortField) && IsSafeOrder(req.SortField, req.SortType))
            {
                endXt = " ORDER BY C." + req.SortField + " " + req.SortType + " ";
            }

            StringBuilder strb = new StringBuilder();
            // nocount keeps row-count messages out, so the data set holds only the page and count
            // results.
            strb.Append("set nocount on\n");
            strb.Append("declare @ExecSql varchar(max)\n"); //这句用来做动态查询
            strb.Append("declare @SqlCondition varchar(max)\n"); //这句用来做动态查询
            strb.Append("set @ExecSql = ''  --初始化\n");
            strb.Append("set @SqlCondition = ''  --初始化\n");

            //如果选择的是FBA Shipment ID则，模糊查询符合的FBAShipment ID。

            if (StringHelper.IsNotNull(req.ShipmentID))
            {
                // Full-width commas are turned into ASCII ones, so "A，B" becomes two OR-ed LIKE
                // terms; blank pieces are skipped.
                var ls = req.ShipmentID.ToString().Replace("，", ",").Split(',');
                List<string> ll = new List<string>();
                for (int a = 0; a < ls.Length; a++)
                {
                    if (ls[a].Trim() != "")
                    {
                        ll.Add("C.ShipmentID like ''%" + EscapeSqlText(ls[a].Trim()) + "%''");
                    }
                }

                // The outer quotes wrap the clause for the batch, and the doubled quotes inside
                // become the real quotes around each LIKE pattern once @SqlCondition is built.
                strb.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", ll.ToArray()) + ")'\n");
            }


            //要求3 搜索，入库日期from , 入库日期to
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                // Each date bound covers whole days: a From value gets 0:00:00 and a To value gets
                // 23:59:59, so a From and To on the same day cover that entire day. The text is
                // not parsed here; SQL Server converts it when the condition runs.
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate >= ''" + EscapeSqlText(req.InputDateFrom) + " 0:00:00''' \n");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate <= ''" + EscapeSqlText(req.InputDateTo) + " 23:59:59''' \n");
            }

            //要求4 搜索，确认日期from , 确认日期to
            if (StringHelper.IsNotNull(req.CheckDateFrom))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.SCheckDate >= ''" + EscapeSqlText(req.CheckDateFrom) + " 0:00:00''' \n");
            }
            if (StringHelper.IsNotNull(req.CheckDateTo))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.SCheckDate <= ''" + EscapeSqlText(req.CheckDateTo) + " 23:59:59''' \n");
            }

            //要求5 搜索，出库日期from , 出库日期to
            if (StringHelper.IsNotNull(req.OutStoreDateFrom))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.LastOutStoreDate >= ''" + EscapeSqlText(req.OutStoreDateFrom) + " 0:00:00''' \n");
            }
            if (StringHelper.IsNotNull(req.OutStoreDateTo))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.LastOutStoreDate <= ''" + EscapeSqlText(req.OutStoreDateTo) + " 23:59:59''' \n");
            }

            //要求6 搜索，实际到库日期from , 实际到库日期to
            if (StringHelper.IsNotNull(req.ActualInStoreDateFrom))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.FBAStoreReceivedTime >= ''" + EscapeSqlText(req.ActualInStoreDateFrom) + " 0:00:00''' \n");
            }
            if (StringHelper.IsNotNull(req.ActualInStoreDateTo))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.FBAStoreReceivedTime <= ''" + EscapeSqlText(req.ActualInStoreDateTo) + " 23:59:59''' \n");
            }

            //要求7 搜索，预约到库日期from , 预约到库日期to
            if (StringHelper.IsNotNull(req.ExpectInStoreDateFrom))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.FBAStoreReceivedTimeForecast >= ''" + EscapeSqlText(req.ExpectInStoreDateFrom) + " 0:00:00''' \n");
            }
            if (StringHelper.IsNotNull(req.ExpectInStoreDateTo))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.FBAStoreReceivedTimeForecast <= ''" + EscapeSqlText(req.ExpectInStoreDateTo) + " 23:59:59''' \n");
            }

            //要求8 搜索，承运商
            if (StringHelper.IsNotNull(req.Carrier))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.CarrierName = ''" + EscapeSqlText(req.Carrier) + "''' \n");
            }

            //要求9 搜索，亚马逊配送中心
            if (StringHelper.IsNotNull(req.FBAStoreAddress))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.InStoreID = ''" + EscapeSqlText(req.FBAStoreAddress) + "''' \n");
            }

            //要求10  搜索，物流方式
            if (StringHelper.IsNotNull(req.ShippingMode))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.ShippingMode = ''" + EscapeSqlText(req.ShippingMode) + "''' \n");
            }


            //要求11 搜索，是否登录所发运费
            //      1:是，2：不是
            if (StringHelper.IsNotNull(req.IsExistsShippingFee))
            {
                // For this and the later 1/2 flags, only "1" takes the first branch, and any other
                // non-empty value takes the second.
                if (req.IsExistsShippingFee == "1")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.ShippingFee,0)>0 ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.ShippingFee,0)<=0 ' \n");
                }
            }
            //要求29 搜索，是否结账
            //是否结账 1:是，2：不是
            if (StringHelper.IsNotNull(req.IsCheckAccount))
            {
                if (req.IsCheckAccount == "1")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.CheckAccountUserID,'''')<>'''' ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.CheckAccountUserID,'''')='''' ' \n");
                }
            }


            //要求12 搜索，是否逾期未到库
            //是否已入库＝実際入荷日がnullまたは空データではないとき、「入庫済」になる
            //是否逾期 1:是，2：不是
            if (StringHelper.IsNotNull(req.IsOutTimeInStore))
            {
                if (req.IsOutTimeInStore == "1")
                {
                    // Overdue means the forecast arrival has passed while the plan's summed
                    // received quantity from D is below its shipped quantity. The other branch
                    // lists plans that were fully received before now.
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND C.FBAStoreReceivedTimeForecast < GETDATE() AND D.ReceivedQty < D.OutOriginalQty ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND C.FBAStoreReceivedTime < GETDATE() AND D.ReceivedQty = D.OutOriginalQty ' \n");
                }
            }

            //要求16 搜索，是否有物流渠道
            //データがNULLまたは空の時　他のデータ＝「なし」
            // 是否有： 1:是，2：不是
            if (StringHelper.IsNotNull(req.IsCarrierNameIsEmpty))
            {
                if (req.IsCarrierNameIsEmpty == "1")
                {
                    // Flag 1 picks plans with no carrier. The other branch uses <> '', which is
                    // never true for NULL in SQL, so it keeps only plans that have a carrier.
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND (C.CarrierName IS NULL OR  C.CarrierName = '''') ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND C.CarrierName <> '''' ' \n");
                }
            }

            //要求17 搜索，是否有流跟踪编号
            // データがNULLまたは空の時　他のデータ＝「なし」
            // 是否有： 1:是，2：不是
            if (StringHelper.IsNotNull(req.IsTrackingNumberIsEmpty))
            {
                if (req.IsTrackingNumberIsEmpty == "1")
                {
                    // Same pattern as the carrier flag: NULL and empty both count as having no
                    // tracking number.
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND (C.TrackingNumber IS NULL OR  C.TrackingNumber = '''') ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND C.TrackingNumber <> '''' ' \n");
                }
            }

            //要求18 搜索，输入追踪編号跟踪编号
            if (StringHelper.IsNotNull(req.TrackingNumber))
            {
                var ls = req.TrackingNumber.Replace("，", ",").Split(',');
                List<string> ll = new List<string>();
                for (int a = 0; a < ls.Length; a++)
                {
                    if (ls[a].Trim() != "")
                    {
                        ll.Add("C.TrackingNumber like ''%" + EscapeSqlText(ls[a].Trim()) + "%''");
                    }
                }

                strb.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", ll.ToArray()) + ")'\n");
            }

            //要求44 搜索，計画名
            if (StringHelper.IsNotNull(req.ShipmentName))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.ShipmentName like ''%" + EscapeSqlText(req.ShipmentName) + "%''' \n");
            }

            //要求46 搜索，特記事項
            if (StringHelper.IsNotNull(req.Remark))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.Remark like ''%" + EscapeSqlText(req.Remark) + "%''' \n");
            }

            //要求48 搜索，选择搜索方式和搜索内容
            if (StringHelper.IsNotNull(req.SearchKey) && StringHelper.IsNotNull(req.SearchWord))
            {
                string strSearchKey = req.SearchKey;
                // The search word is escaped once here and reused by every search mode below.
                string strSearch = EscapeSqlText(req.SearchWord);
                if (strSearchKey == "ASIN")
                {
                    // Builds a SellerID/SellerSKU to ASIN map from listings and FBA inventory,
                    // keeping the smallest ASIN when a SKU has several. It then keeps plans that
                    // have a detail SKU of the same seller mapped to the given ASIN, comparing
                    // SKUs with a case-sensitive collation. The extra format argument is not
                    // referenced.
                    strb.AppendFormat(@"set @SqlCondition = @SqlCondition+ ' and C.RecordID in(select  PRecordID from FBAStoreOutDetail fod where exists(select 1 from(select SellerID,SellerSKU,MIN(ASIN) ASIN from(SELECT SellerID, SellerSKU,Asin1 ASIN FROM Amazon_Listing B1 where ISNULL(B1.asin1,'''')<>'''' UNION SELECT B2.sellerID,B2.sku SellerSKU ,asin  FROM Amazon_FBA_Inventory B2 where ISNULL(B2.asin,'''')<>'''') b3 group by b3.SellerID,b3.SellerSKU) b4 where C.SellerID=b4.SellerID and b4.asin=''{0}'' and b4.SellerSKU=fod.SKU collate Chinese_PRC_CS_AS))'" + "\n", strSearch, "");
                }
                else if (strSearchKey == "SellerSKU")
                {
                    // SellerSKU and FNSKU match exactly; product name and product code use LIKE
                    // with wildcards on both sides.
                    strb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in(select PRecordID from fbaStoreoutDetail where SKU=''" + strSearch + "'')'\n");
                }
                else if (strSearchKey == "ProductName")
                {
                    // Matches CName or EName of the product linked to a detail SKU through amazon
                    // listing relations of the same seller.
                    strb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in(select fd.PRecordID  from fbaStoreoutDetail fd inner join FBAStoreOut fo on fo.RecordID =fd.PRecordID inner join ListingSkuRelational l on fd.SKU  =l.SKU  and l.Site =''amazon'' and fo.SellerID =l.SellerID left join BizProductItem bpi on bpi.ProductCode=l.ProductCode where  bpi.CName like''%" + strSearch + "%'' or bpi.EName like''%" + strSearch + "%'')'\n");
                }
                else if (strSearchKey == "ProductCode")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in(select fd.PRecordID  from fbaStoreoutDetail fd inner join FBAStoreOut fo on fo.RecordID =fd.PRecordID inner join ListingSkuRelational l on fd.SKU  =l.SKU  and l.Site =''amazon'' and fo.SellerID =l.SellerID where  l. ProductCode like''%" + strSearch + "%'')'\n");
                }
                else if (strSearchKey == "FNSKU")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in(select PRecordID from fbaStoreoutDetail where FNSKU=''" + strSearch + "'')'\n");
                }
            } // EndIF

            //要求58 搜索，入库计划状态
            if (req.FBAShipmentStatus != null && req.FBAShipmentStatus.Count > 0)
            {
                // Each item's label forms one IN entry. Labels A and B give in (''A'',''B'') here,
                // which runs as in ('A','B').
                List<string> ll = new List<string>();
                for (var a = 0; a < req.FBAShipmentStatus.Count; a++)
                {
                    ll.Add(EscapeSqlText(req.FBAShipmentStatus[a].label));
                }

                strb.Append("set @SqlCondition = @SqlCondition + ' and C.ShipmentStatus in (''" + string.Join("'',''", ll) + "'')'\n");
            } // EndIF

            //要求58 搜索，卖家名称
            if (req.SellerID != null && req.SellerID.Count > 0)
            {
                List<string> ll = new List<string>();
                for (var a = 0; a < req.SellerID.Count; a++)
                {
                    ll.Add(EscapeSqlText(req.SellerID[a].SellerID));
                }

                strb.Append("set @SqlCondition = @SqlCondition + ' and C.SellerID in (''" + string.Join("'',''", ll) + "'')'\n");
            } // EndIF

            //是否分配了运费，需要判断明细的首次分配费用
            if (StringHelper.IsNotNull(req.IsShareFreight))
            {

                // A detail counts as unallocated when its FirstTranPrice is null and it joins a
                // batch-outstore row with a null FirstPrice, or no batch row at all. Flag 1 keeps
                // plans with no such detail; otherwise only plans with at least one are kept.
                if (req.IsShareFreight == "1")
                {
                    //运费分配过了的
                    strb.AppendFormat(@"set @SqlCondition = @SqlCondition+ ' and C.RecordID not in(select a.PRecordID from FBAStoreOutDetail a left join FBABatchOutStore b on a.RecordID=b.PRecordID where a.FirstTranPrice is null and b.FirstPrice is null)'", "").Append("\n");
                }
                else
                {
                    //没有分配运费的，只要一条有就显示此计划单
                    strb.AppendFormat(@"set @SqlCondition = @SqlCondition+ ' and C.RecordID in(select a.PRecordID from FBAStoreOutDetail a left join FBABatchOutStore b on a.RecordID=b.PRecordID where a.FirstTranPrice is null and b.FirstPrice is null)'", "").Append("\n");
                }

            } // EndIF

            //出库状态
            if (StringHelper.IsNotNull(req.OutStoreStatus))
            {
                if (req.OutStoreStatus == "1")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and   isnull(C.LastOutStoreUserID,'''')!=''''  ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.LastOutStoreUserID,'''')='''' ' \n");
                }
            }

            //出库场所WH
            if (req.OutStoreID != null && req.OutStoreID.Count > 0)
            {
                List<string> ll = new List<string>();
                for (var a = 0; a < req.OutStoreID.Count; a++)
                {
                    ll.Add(EscapeSqlText(req.OutStoreID[a].Code));
                }

                strb.Append("set @SqlCondition = @SqlCondition + ' and C.OutStoreID in (''" + string.Join("'',''", ll) + "'') '\n");
            } // EndIF

            // When the FBASpNeedCheck system parameter is "1" and the user's privileges contain
            // 501707, only plans with a check user are listed. This applies in addition to any
            // IsCheck filter below.
            var sys = new SystemBussiness(tokenResponse).GetSystemParameter("FBASpNeedCheck");

            if (sys == "1" && tokenResponse.authPrivilege.Contains("501707"))
            {
                strb.Append("set @SqlCondition = @SqlCondition + ' and C.SCheckUserID<>'''' ' \n");
            }

            if (StringHelper.IsNotNull(req.IsCheck))
            {
                if (req.IsCheck == "1")
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND ISNULL(C.SCheckUserID,'''')<>''''  ' \n");
                }
                else
                {
                    strb.Append("set @SqlCondition = @SqlCondition + ' AND ISNULL(C.SCheckUserID,'''')=''''  ' \n");
                }
            }

            //拼接查询出来的记录
            strb.Append("set @ExecSql = '" + string.Format(strSql, "top ' + str(" + req.PageSize + ") + '", parm) + "'\n");
            // Page 1 takes the first PageSize rows. Later pages drop the RecordIDs of the first
            // (PageNum-1)*PageSize rows under the same condition and order: PageNum 3 with
            // PageSize 20 skips 40 rows and returns rows 41 to 60.
            if (req.PageNum == 1)
                strb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + endXt + "'\n");
            else
                strb.Append("set @ExecSql = @ExecSql + ' and  C.RecordID not in (" + string.Format(strSql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "C.RecordID") + "' + @SqlCondition + '" + endXt + ")' + @SqlCondition + '" + endXt + "'\n");

            //查询统计记录

            strb.Append("set @ExecSql = @ExecSql +  '" + string.Format(strSql, "", "count(1)") + "' + @SqlCondition\n");
            strb.Append("exec(@ExecSql)\n");

            try
            {
                var dt = dal.GetDataSetAll(strb.ToString());
                // Tables[0] is the page; Tables[1] holds one unnamed count column, read here by
                // the name column1.
                result.Total = Convert.ToInt32(dt.Tables[1].Rows[0]["column1"]);
                result.List = QUASATOR.Common.ExtendMethod.ToDataList<FBAShipmentResponse>(dt.Tables[0]);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 转义拼接到动态SQL字符串中的值
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Quotes are doubled twice over because a value first sits in the literal that builds
            // @SqlCondition and then in the literal run by exec. ab'c becomes ab''''c in the
            // batch, ab''c in @SqlCondition, and ab'c again as data when executed. Null gives an
            // empty string.
            return value == null ? "" : value.ToString().Replace("'", "''''");
        }

        /// <summary>
        /// 排序字段和排序方式是否合法
        /// </summary>
        private static bool IsSafeOrder(string field, string type)
        {
            // The field may hold only letters, digits, underscores and dots. The type may be
            // empty, or asc or desc in any case, with surrounding spaces. A null is tested as an
            // empty string, so a null field fails while a null type passes.
            return Regex.IsMatch(field ?? "", @"^[A-Za-z0-9_.]+$")
                && Regex.IsMatch(type ?? "", @"^\s*((?i)asc|desc)?\s*$");
        }
    }
}
