/*
 * Pages through the detail lines of shipped FBA plans for the given SKUs or FNSKUs, along with the
 * quantity still in transit on each line. GetFBAStoreOutShippingDetailList builds one WHERE text
 * whose values are bound through SugarParameter. It uses that text for a ROW_NUMBER-paged select
 * and a count select in the same batch, then reads the two result sets back. The sort column is
 * the only value placed into the SQL as text, and only after IsSafeOrder accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using SqlSugar;

namespace QUASATOR.Business.StoreManage
{
    public class FBAStoreOutBussiness : BaseBussiness
    {

        /// <summary>
        /// Writes the main database connection into the inherited token; the other constructor
        /// adopts the caller's token.
        /// </summary>
        public FBAStoreOutBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        public FBAStoreOutBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }




        /// <summary>
        /// 查找发运数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<FBAStoreOutShippingDetailResponse> GetFBAStoreOutShippingDetailList(FBAStoreOutShippingDetailRequest request)
        {
            var dal = new QUASATOR.Business.BaseBLL<DataListResponse<FBAStoreOutShippingDetailResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<FBAStoreOutShippingDetailResponse> result = new DataListResponse<FBAStoreOutShippingDetailResponse>();

            //表
            string strTable = "FBAStoreOut as C" +
                " inner join FBAStoreOutDetail as D on D.PRecordID=C.RecordID " +
                " left join FBAShipmentCarrier as x on x.CarrierCode=c.CarrierName  ";

            // OnRoadQty is shipped minus received, with a missing received quantity read as 0: 100
            // shipped and 60 received gives 40.
            string strRow = @"(OriginalQty-isnull(ReceivedQty,0)) OnRoadQty,C.*,x.CarrierName CarrierName1,D.OriginalQty,D.ReceivedQty";
            string defaultOrder = "  InputDate desc";
            // A custom sort goes as text into the OVER clause of ROW_NUMBER, so it must pass
            // IsSafeOrder; otherwise rows are ordered by newest InputDate first.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeOrder(request.SortField, request.SortType))
            {
                defaultOrder = string.Format(" {0} {1}", request.SortField, request.SortType);
            }

            //传入参数
            List<SugarParameter> lsPams = new List<SugarParameter>();
            int PageNum = request.PageNum;
            int PageSize = request.PageSize;
            // A PageNum below 1 is treated as 1 and then made zero-based. PageNum 2 with PageSize
            // 50 gives lower 51 and upper 100, which BETWEEN matches inclusively.
            if (PageNum < 1)
            {
                PageNum = 1;
            }
            PageNum--;
            int lower = PageNum * PageSize + 1;
            int upper = PageNum * PageSize + PageSize;
            lsPams.Add(new SugarParameter("@lower", lower));
            lsPams.Add(new SugarParameter("@upper", upper));


            //where条件

            StringBuilder sbwhere = new StringBuilder();
            // Keeps only valid plans, and because CHARINDEX returns 0 when the text is absent, it
            // drops any plan whose ShipmentID contains 初始化.
            sbwhere.Append(" C.isvalid='1' and CHARINDEX('初始化',ShipmentID)=0 ");

            if (request.SellerIDList != null
            && request.SellerIDList.Count > 0)
            {
                List<string> vals = new List<string>();
                for (int i = 0; i < request.SellerIDList.Count; i++)
                {
                    // Each value gets its own numbered parameter, such as @SellerID0 and
                    // @SellerID1, so values are bound instead of being written into the SQL text.
                    vals.Add("@SellerID" + i);
                    lsPams.Add(new SugarParameter("@SellerID" + i, request.SellerIDList[i].Trim()));
                }
                sbwhere.Append(string.Format(" and C.SellerID in({0})", string.Join(",", vals.ToArray())));
            }


            //搜索SellerSKU
            if (request.SellerSKU != null && request.SellerSKU.Count > 0)
            {
                List<string> vals = new List<string>();
                for (int i = 0; i < request.SellerSKU.Count; i++)
                {
                    vals.Add("@SellerSKU" + i);
                    lsPams.Add(new SugarParameter("@SellerSKU" + i, request.SellerSKU[i].Trim()));
                }
                sbwhere.Append(string.Format(" and D.Sku in({0})", string.Join(",", vals.ToArray())));
            } // End if

            //搜索FNSKU
            if (request.FnSku != null && request.FnSku.Count > 0)
            {
                List<string> vals = new List<string>();
                for (int i = 0; i < request.FnSku.Count; i++)
                {
                    vals.Add("@FnSku" + i);
                    lsPams.Add(new SugarParameter("@FnSku" + i, request.FnSku[i].Trim()));
                }
                sbwhere.Append(string.Format(" and D.FnSku in({0})", string.Join(",", vals.ToArray())));
            } // End if 

            // When neither SKUs nor FNSKUs are given, 1=2 matches nothing, so the list is empty
            // and the total is 0.
            if ((request.FnSku == null || request.FnSku.Count == 0)
                && (request.SellerSKU == null || request.SellerSKU.Count == 0))
            {
                sbwhere.Append(" and 1=2 ");
            }

            //搜索状态
            if (request.Status != null && request.Status.Count > 0)
            {
                List<string> vals = new List<string>();
                for (int i = 0; i < request.Status.Count; i++)
                {
                    if (!string.IsNullOrEmpty(request.Status[i]))
                    {
                        vals.Add("@Status" + i);
                        lsPams.Add(new SugarParameter("@Status" + i, request.Status[i].Trim()));
                    }
                }
                // Blank status entries are skipped. If none remain, or no status list is sent at
                // all, only DELETED plans match.
                if (vals.Count > 0)
                {
                    sbwhere.Append(string.Format(" and c.ShipmentStatus in({0})", string.Join(",", vals.ToArray())));
                }
                else
                {
                    sbwhere.Append(" and C.ShipmentStatus in('DELETED') ");
                }
            }
            else
            {
                sbwhere.Append(" and C.ShipmentStatus in('DELETED') ");
            }


            // The inner select numbers its rows by the chosen order, and the outer select keeps
            // the rows whose number falls between @lower and @upper.
            string strSQL = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", defaultOrder, string.Format("select {0} from {1} where {2} ", strRow, strTable, sbwhere.ToString()));

            // The count uses the same tables, WHERE text and parameters, so Total covers all
            // matching lines; it comes back as Tables[1].
            strSQL += string.Format(@"
 select count(*) from {0} where {1} ", strTable, sbwhere.ToString());
            try
            {
                var dt = dal.GetDataSetAll(strSQL, lsPams.ToArray());
                result.Total = Convert.ToInt32(dt.Tables[1].Rows[0][0]);
                result.List = QUASATOR.Common.ExtendMethod.ToDataList<FBAStoreOutShippingDetailResponse>(dt.Tables[0]);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 排序字段和排序方式是否合法
        /// </summary>
        private static bool IsSafeOrder(string field, string type)
        {
            // The field may hold only letters, digits, underscores or dots; the type may be empty,
            // asc or desc in any case, and a null type passes.
            return Regex.IsMatch(field ?? "", @"^[A-Za-z0-9_.]+$")
                && Regex.IsMatch(type ?? "", @"^\s*((?i)asc|desc)?\s*$");
        }

    }
}
