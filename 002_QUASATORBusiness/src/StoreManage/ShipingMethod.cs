/*
 * Supplies the shipping methods and their arrival days used for replenishment forecasts, read from
 * Amazon_SMReplenishmentForecast through the connection string carried by the caller's token.
 * GetShippingMethod picks one of three queries, depending on whether a seller is given and whether
 * the caller is a registered account. When the query returns no rows, it falls back to the fixed
 * list from GetShippingMethodINit, so a successful call never returns an empty list.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// 设置发货方式,发货方式列表
    /// </summary>
    public class ShipingMethod:BaseBussiness
    {
        /// <summary>
        /// The token must be set before GetShippingMethod runs, because that method decrypts its
        /// DBconnstr to reach the database.
        /// </summary>
        public ShipingMethod(TokenResponse token)
        {


            this.tokenResponse = token;
        }
        /// <summary>
        /// 初始化发货方式列表
        /// </summary>
        /// <returns></returns>
        public List<QUASATOR.Model.StoreManage.ShipingMethodInfo> GetShippingMethodINit()
        {
            // The fallback list is ordered by ArrivalDays from 4 to 40, and only the last entry,
            // at 40 days, is flagged IsDefault.
            return new List<QUASATOR.Model.StoreManage.ShipingMethodInfo>() {
                  new QUASATOR.Model.StoreManage.ShipingMethodInfo(){ShippingMethod = "空派极速",ArrivalDays=4},
                  new QUASATOR.Model.StoreManage.ShipingMethodInfo(){ShippingMethod = "空派正常",ArrivalDays=10},
                  new QUASATOR.Model.StoreManage.ShipingMethodInfo(){ShippingMethod = "海派极速",ArrivalDays=20},
                  new QUASATOR.Model.StoreManage.ShipingMethodInfo(){ShippingMethod = "海派正常",ArrivalDays=30},
                 new QUASATOR.Model.StoreManage.ShipingMethodInfo(){ShippingMethod = "海卡",ArrivalDays=40,IsDefault=true }};
        }

        /// <summary>
        /// 得到发货方式列表
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="UserID"></param>
        /// <param name="IsRegister"></param>
        /// <returns></returns>
        public List<QUASATOR.Model.StoreManage.ShipingMethodInfo> GetShippingMethod(string SellerID, string UserID, bool IsRegister)
        {
            List<QUASATOR.Model.StoreManage.ShipingMethodInfo> listSMInfo = new List<Model.StoreManage.ShipingMethodInfo>();
            BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
              
                // @UserID is wrapped as %,id,% so that a LIKE on OpreationUser matches the id only
                // as a whole comma-delimited entry; for id 7 the pattern matches ',3,7,' but not
                // ',17,'.
                SugarParameter[] paras = new SugarParameter[]{
                    new SugarParameter("@SellerID", SellerID),
                       new SugarParameter("@UserID", "%," + UserID + ",%")
                };
                // With a seller given, the query returns every row for that seller, ordered by
                // ArrivalDays ascending.
                string sql = "select * from Amazon_SMReplenishmentForecast where SellerID=@SellerID order by ArrivalDays \n";
                if (string.IsNullOrEmpty(SellerID))
                {

                    if (IsRegister)
                    {
                        // Registered callers see every method used by any valid account, grouped
                        // so that each ShippingMethod and ArrivalDays pair appears once.
                        sql = @"select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1')) group by ShippingMethod,ArrivalDays order by ArrivalDays";
                    }//账号查权限
                    else
                    {
                        // For other users the batch checks the IsSetAccountsPer switch on the
                        // server. When it is '1', only accounts whose OpreationUser contains the
                        // user id are included; otherwise all valid accounts are.
                        sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                        sql += " begin select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1') and OpreationUser like @UserID ) group by ShippingMethod,ArrivalDays order by ArrivalDays end ";
                        sql += " else begin select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1') ) group by ShippingMethod,ArrivalDays order by ArrivalDays end ";
                    }
                }

                System.Data.DataTable dt = bll.QueryDataTable(sql, paras);

                if (dt.Rows.Count > 0)
                {
                    listSMInfo = dt.ToDataList<QUASATOR.Model.StoreManage.ShipingMethodInfo>();
                }
                else//初始化
                {
                    listSMInfo = GetShippingMethodINit();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return listSMInfo;
        }
    }
}
