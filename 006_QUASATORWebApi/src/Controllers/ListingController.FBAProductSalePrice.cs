/*
 * Serves the FBA pricing endpoints: a paged listing query, an Excel import of per-SKU cost and
 * rate settings, and reading and saving the shipping fee standard. The query adds to each row its
 * marketplace name, weight-scaled freight costs for four freight modes, profit rates, profit
 * amounts and suggested sale prices. Every action first resolves the caller from the request token
 * and throws a TokenException when none is found. Data access goes through ListingBussiness or
 * SystemBussiness objects built per call with that user. Results are wrapped in a ReturnResponse
 * whose MessageCode and MessageContent carry success or failure.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        /// <summary>
        /// FBA产品定价计算及利润计算
        /// </summary> 
        /// <param name="request"></param>
        /// <returns></returns>

        [ModulePrivilegeAuthorize(ModulesID = "30100101")]
        [HttpPost]
        public IHttpActionResult GetFBAProductSalePriceAndPorfitRate(FBAProductSalePriceRequest request)
        {
            // Any exception inside the try below becomes an Unsuccessful code carrying the
            // exception message, not a thrown error.
            var response = new ReturnResponse<DataListResponse<FBAProductSalePriceResponse>>();

            #region 用户验证
            // The resolved user scopes the business calls and also supplies UserID as a query
            // filter.
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new TokenException("");
            #endregion

            try
            {
                // Null optional filters become strings through NullToString, so every key is
                // always present. PageNum is passed under the key PageIndex.
                IDictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("PageSize", request.PageSize);
                parameters.Add("PageIndex", request.PageNum);
                parameters.Add("SellerID", request.SellerID.NullToString());
                parameters.Add("SearchMode", request.SearchMode.NullToString());
                parameters.Add("KeyWords", request.KeyWords.NullToString());
                parameters.Add("Period", request.Period.NullToString());
                parameters.Add("FulfillmentChannel", request.FulfillmentChannel.NullToString());
                parameters.Add("Status", request.Status.NullToString());
                parameters.Add("UserID", user.UserID);
                parameters.Add("SalesMan", request.SalesMan.NullToString());

                string Column_SortField = request.SortField;
                string Column_SortType = request.SortType;
                // An empty sort field, or one with any character other than letters, digits,
                // underscores or dots, falls back to Id. Any sort type other than asc or desc
                // (case-insensitive) becomes desc, so DataSort always holds one column token and
                // one direction.
                if (string.IsNullOrEmpty(Column_SortField) || !IsSortColumnName(Column_SortField))
                    Column_SortField = "Id";
                //加入默认的排序，可以保证分页绝对正确
                if (!string.Equals(Column_SortType, "asc", StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(Column_SortType, "desc", StringComparison.OrdinalIgnoreCase))
                    Column_SortType = "desc";

                // Example: SortField "Price" with SortType "ASC" gives " Price ASC ". SortField
                // "Price;x" with SortType null gives " Id desc ".
                parameters.Add("DataSort", string.Format(" {0} {1} ",
                    Column_SortField, Column_SortType));
                DataListResponse<FBAProductSalePriceResponse> listingData = new ListingBussiness(user).GetFBAProductSalePriceAndPorfitRate(parameters);
                //计算利润率相关数据 
                List<Amazon_Account> accontInfoList = new SystemBussiness(user).GetAccountInfoList();
                // The enrichment below only runs when the query returned at least one row; the
                // list objects are modified in place.
                if (listingData != null && listingData.List != null && listingData.List.Count > 0)
                {

                    foreach (var item in listingData.List)
                    {
                        // Uses the account whose SellerID matches the row's SellerId; rows with no
                        // matching account get an empty marketplace name.
                        item.MarketplaceName = accontInfoList.Find(u => u.SellerID == item.SellerId) != null ?
                             accontInfoList.Find(u => u.SellerID == item.SellerId).MarketplaceName : "";

                        // Existing thumbnail URLs have their "._SL75_." size token swapped for
                        // "._SS75_.". Empty URLs are replaced with a fixed placeholder image.
                        item.SmallImageUrl = !string.IsNullOrEmpty(item.SmallImageUrl) ? item.SmallImageUrl.Replace("._SL75_.", "._SS75_.")
                         : "http://g-ecx.images-amazon.com/images/G/01/x-site/icons/no-img-sm._CB1275522461_.gif";
                        // The four fees read from the row are per-weight rates. They are kept in
                        // locals before the row fields are overwritten with rate times weight, so
                        // every later formula starts from the unscaled rate and multiplies by
                        // weight itself. Example: ExpressFee 40 and weight 0.5 give
                        // item.ExpressFee 20.00.
                        decimal ExpressFee = item.ExpressFee;
                        decimal SpecialLineFee = item.SpecialLineFee;
                        decimal ShippingFee = item.ShippingFee;
                        decimal RailwayFee = item.RailwayFee;
                        item.ExpressFee = Math.Round(ExpressFee * item.weight, 2);
                        item.SpecialLineFee = Math.Round(SpecialLineFee * item.weight, 2);
                        item.ShippingFee = Math.Round(ShippingFee * item.weight, 2);
                        item.RailwayFee = Math.Round(RailwayFee * item.weight, 2);

                        // Every formula below divides by Rate, so a zero Rate ends processing for
                        // that row. Such a row keeps its weight-scaled fees, but its FC, profit
                        // and sale-price fields stay as the query returned them.
                        if (item.Rate == 0)
                            continue;
                        // The weight-scaled fee is divided by Rate. Continuing the example with
                        // Rate 8, ExpressFeeFC is 20 / 8 = 2.50.
                        item.ExpressFeeFC = Math.Round(ExpressFee * item.weight / item.Rate, 2);
                        item.SpecialLineFeeFC = Math.Round(SpecialLineFee * item.weight / item.Rate, 2);
                        item.ShippingFeeFC = Math.Round(ShippingFee * item.weight / item.Rate, 2);
                        item.RailwayFeeFC = Math.Round(RailwayFee * item.weight / item.Rate, 2);

                        // The profit rate, in percent, is 1 minus (freight/Rate + BuyPriceFC +
                        // FulfillmentFee + StorageFee + OthersFee + TransferFee)/Price, minus
                        // (ExchangeRateLosses + AdvertiseFeeRate + VATRate)/100, minus
                        // CommissionRate, times 100. The three rates are percentages, while
                        // CommissionRate is a fraction. Example: costs 2.50+5+3+0.5+0.5+0.5 = 12
                        // over Price 30 give 0.4; rates 2+5+3 give 0.1; commission is 0.15.
                        // ExpressProfitRate is then 35.00. A zero Price skips this block entirely.
                        if (item.Price != 0)
                        {
                        //计算利润率=1-国际运费/汇率-进货价-FBA费（仓储费）-其他费用-转仓费-广告费用-汇率折损占比-佣金率/市场价。
                        item.ExpressProfitRate = Math.Round((1 - (ExpressFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * 100, 2);

                        //计算利润率=1-国际运费/汇率-进货价-FBA费（仓储费）-其他费用-转仓费-广告费用-汇率折损占比-佣金率/市场价。
                        item.SpecialLineFeeRate = Math.Round((1 - (SpecialLineFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * 100, 2);

                        //计算利润率=1-国际运费/汇率-进货价-FBA费（仓储费）-其他费用-转仓费-广告费用-汇率折损占比-佣金率/市场价。
                        item.ShippingFeeRate = Math.Round((1 - (ShippingFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * 100, 2);

                        //计算利润率=1-（国际运费/汇率+进货价+FBA费（仓储费）+其他费用+转仓费+广告费用+汇率折损占比+佣金率）/市场价。
                        item.RailwayProfitRate = Math.Round((1 - (RailwayFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * 100, 2);

                        //计算利润额 利润额=（1-（国际运费/汇率+进货价+FBA费（仓储费）+其他费用+转仓费+广告费用+汇率折损占比+佣金率））*市场价 
                        item.ExpressProfit = Math.Round((1 - (ExpressFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * item.Price, 2);

                        // Profit amounts reuse the same bracket but multiply it by Price instead
                        // of 100; in the example, ExpressProfit is 0.35 × 30 = 10.50. The four
                        // modes differ only in which unscaled fee is used.
                        item.SpecialLineProfit = Math.Round((1 - (SpecialLineFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * item.Price, 2);

                        item.ShippingProfit = Math.Round((1 - (ShippingFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * item.Price, 2);

                        item.RailwayProfit = Math.Round((1 - (RailwayFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) / item.Price -
                              (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate) / 100 - item.CommissionRate) * item.Price, 2);
                        }

                        //计算销售价 销售价= (快递额/汇率+进货价+FBA费（仓储费）+其他费用+转仓费)/(1-（汇率折损占比+广告费用+VAT税费率+期望利润率）/100-佣金率)
                        item.ExpressSalePrice = Math.Round((ExpressFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate), 2);

                        // Sale prices invert the formula for the target ProfitRate: the same cost
                        // sum is divided by 1 − (ExchangeRateLosses + AdvertiseFeeRate + VATRate +
                        // ProfitRate)/100 − CommissionRate. With ProfitRate 20 the divisor is 0.55
                        // and the price is 12 / 0.55 = 21.82. These are computed even when Price
                        // is zero. A zero divisor throws DivideByZeroException, and the catch then
                        // fails the whole page.
                        item.SpecialLineSalePrice = Math.Round((SpecialLineFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate), 2);

                        item.ShippingSalePrice = Math.Round((ShippingFee * item.weight / item.Rate
                             + item.BuyPriceFC + item.FulfillmentFee
                             + item.StorageFee + item.OthersFee + item.TransferFee) /
                                 (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate), 2);

                        item.RailwaySalePrice = Math.Round((RailwayFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate), 2);


                        //销售价（RMB）=（ 快递额/汇率+进货价+FBA费（仓储费）+其他费用+转仓费）/ （1-（汇率折损占比+广告费用+VAT税费率+利润率）/100-佣金率） *汇率
                        item.ExpressSalePriceRMB = Math.Round((ExpressFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate) * (item.Rate), 2);

                        // The RMB prices multiply the unrounded sale price by Rate before
                        // rounding. So 12 / 0.55 × 8 = 174.545… becomes 174.55, whereas the
                        // rounded 21.82 × 8 would be 174.56.
                        item.SpecialLineSalePriceRMB = Math.Round((SpecialLineFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate) * (item.Rate), 2);

                        item.ShippingSalePriceRMB = Math.Round((ShippingFee * item.weight / item.Rate
                             + item.BuyPriceFC + item.FulfillmentFee
                             + item.StorageFee + item.OthersFee + item.TransferFee) /
                                 (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate) * (item.Rate), 2);

                        item.RailwaySalePriceRMB = Math.Round((RailwayFee * item.weight / item.Rate
                              + item.BuyPriceFC + item.FulfillmentFee
                              + item.StorageFee + item.OthersFee + item.TransferFee) /
                                  (1 - (item.ExchangeRateLosses + item.AdvertiseFeeRate + item.VATRate + item.ProfitRate) / 100 - item.CommissionRate) * (item.Rate), 2);
                    }
                }

                // The query's total count and the rows enriched above are returned together.
                response.Data = new DataListResponse<FBAProductSalePriceResponse>();
                response.Data.Total = listingData.Total;
                response.Data.List = listingData.List;


            }
            catch (Exception ex)
            {
                // The caught exception's message is passed to the caller as the response content.
                response.MessageCode = (int)ResultsCode.Unsuccessful;
                response.MessageContent = ex.Message;
            }

            return response.GetResponse();
        }

        /// <summary>
        /// Returns true when every character is a letter, digit, underscore or dot.
        /// char.IsLetterOrDigit also accepts non-ASCII letters. An empty string returns true, which
        /// is why the caller tests for emptiness first.
        /// </summary>
        private static bool IsSortColumnName(string name)
        {
            return name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
        }

        /// <summary>
        /// 导入Excel数据
        /// </summary>
        [HttpPost]
        public IHttpActionResult ImportFBAProductSalePrice()
        {
            var response = new ReturnResponse<DataListResponse<FBAProductSalePrice>>();
            #region 用户验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new TokenException("");
            #endregion
            // Anything other than a multipart post ends with 415 Unsupported Media Type before any
            // file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // With no uploaded files, the loop is skipped and the response is returned without a
            // code or message being set here.
            HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
            if (files.Count > 0)
            {
                // Each file is validated and saved on its own and then sets MessageCode and
                // MessageContent. With several files, the last file decides the reply, though
                // earlier files may already have been stored.
                for (int i = 0; i < files.Count; i++)
                {
                    var postedFile = files[i];
                    Stream stream = postedFile.InputStream;
                    byte[] bytes = FileHelper.StreamToBytes(stream);
                    DataTable dt = NPOIHelper.ExcelToDataTable2(bytes);
                    // A sheet lacking any of the nine required headers is rejected with a prompt
                    // to download the latest template, and none of its rows are read. The save
                    // loop maps the Chinese headers onto StorageFee, OthersFee, TransferFee,
                    // ExchangeRateLosses, AdvertiseFeeRate, VATRate and ProfitRate.
                    if (!dt.Columns.Contains("SellerId") || !dt.Columns.Contains("SellerSKU") || !dt.Columns.Contains("合仓费") || !dt.Columns.Contains("转仓费") || !dt.Columns.Contains("其他费用")
                        || !dt.Columns.Contains("汇率折损率") || !dt.Columns.Contains("广告占销比率") || !dt.Columns.Contains("VAT税费率") || !dt.Columns.Contains("利润率"))
                    {
                        response.MessageCode = (int)ResultsCode.Unsuccessful;
                        response.MessageContent = "请下载最新模板";
                    }
                    else
                    {
                        // Every row is validated before anything is written, so one bad row blocks
                        // the whole file.
                        int errorNum = 0;
                        StringBuilder RowErrMessage = new StringBuilder();
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            int rowIndex = 1;
                            foreach (DataRow row in dt.Rows)
                            {
                                bool detailError = false;
                                // Rows with an empty SellerSKU are ignored in both the validation
                                // pass and the save loop.
                                if (!string.IsNullOrEmpty(row["SellerSKU"].ToString()))
                                {
                                    StringBuilder Message = new StringBuilder();
                                    detailError = false;
                                    // Every column from position 2 onward must hold a decimal,
                                    // whatever its header. Columns 0 and 1 are never checked, and
                                    // any extra column is also required to be numeric. Example: a
                                    // blank 利润率 cell and one holding "abc" both add the same
                                    // invalid-value message.
                                    for (int j = 2; j < dt.Columns.Count; j++)
                                    {
                                        string columnName = dt.Columns[j].ColumnName;
                                        string cellValue = row[columnName].ToString().Trim();
                                        decimal r;
                                        if (string.IsNullOrEmpty(cellValue))
                                        {
                                            Message.Append(columnName + "列输入值无效，请输入数值；");
                                            detailError = true;
                                        }
                                        else if (cellValue != "" && !decimal.TryParse(cellValue, out r))
                                        {
                                            Message.Append(columnName + "列输入值无效，请输入数值；");
                                            detailError = true;
                                        }
                                    }

                                    // The SellerId and SellerSKU pair must already exist as a
                                    // listing on the "amazon" channel. This costs one business
                                    // lookup per row.
                                    if (!new ListingBussiness(user).ExistListing(row["SellerId"].ToString(), row["SellerSKU"].ToString(), "amazon"))
                                    {
                                        Message.Append("AmazonListing不存在此SellerSKU!");
                                        detailError = true;
                                    }
                                    if (detailError == true)
                                    {
                                        errorNum = errorNum + 1;
                                        // Each failed row's text is prefixed with a running row
                                        // number and its SKU. rowIndex counts only rows with a
                                        // SellerSKU, so it can differ from the sheet row when
                                        // blank-SKU rows come earlier.
                                        Message.Insert(0, "rows：" + rowIndex + "，seller sku:" + row["SellerSKU"].ToString() + "，error：");
                                        // Remove drops the final character of the last appended
                                        // error (its trailing separator or exclamation mark)
                                        // before the HTML line break is added.
                                        RowErrMessage.Append(Message.ToString().Remove(Message.Length - 1) + "<br/>");
                                    }
                                    rowIndex++;
                                }
                            }
                        }
                        // Any invalid row fails the whole file and returns all collected row
                        // errors together.
                        if (errorNum > 0)
                        {
                            response.MessageCode = (int)ResultsCode.Unsuccessful;
                            response.MessageContent = "导入失败!" + RowErrMessage.ToString();
                        }
                        else
                        {
                            // Each row with a SellerSKU is stored through its own
                            // AddFBAProductSalePrice call. ListingCurrency is stored empty, and
                            // both audit users and timestamps are set to the caller and the
                            // current time.
                            for (int l = 0; l < dt.Rows.Count; l++)
                            {
                                if (string.IsNullOrEmpty(dt.Rows[l]["SellerSKU"].ToString()))
                                    continue;
                                FBAProductSalePrice m = new FBAProductSalePrice();
                                m.SellerId = dt.Rows[l]["SellerId"].ToString(); ;
                                m.SellerSKU = dt.Rows[l]["SellerSKU"].ToString(); ;
                                m.ListingCurrency = "";
                                m.StorageFee = decimal.Parse(dt.Rows[l]["合仓费"].ToString()); ;
                                m.OthersFee = decimal.Parse(dt.Rows[l]["其他费用"].ToString()); ;
                                m.TransferFee = decimal.Parse(dt.Rows[l]["转仓费"].ToString()); ;
                                m.ExchangeRateLosses = decimal.Parse(dt.Rows[l]["汇率折损率"].ToString()); ;
                                m.AdvertiseFeeRate = decimal.Parse(dt.Rows[l]["广告占销比率"].ToString()); ;
                                m.VATRate = decimal.Parse(dt.Rows[l]["VAT税费率"].ToString()); ;
                                m.ProfitRate = decimal.Parse(dt.Rows[l]["利润率"].ToString()); ;
                                m.AddUser = user.UserID; ;
                                m.UpdatedUser = user.UserID; ;
                                m.UpdateTime = DateTime.Now;
                                m.AddDateTime = DateTime.Now;
                                new ListingBussiness(user).AddFBAProductSalePrice(m);
                            }
                            // Success is reported only after every row has been added. An
                            // exception from AddFBAProductSalePrice is not caught in this method.
                            response.MessageCode = (int)ResultsCode.Successful;
                            response.MessageContent = "导入成功 ";
                        }
                    }
                }
            }
            return response.GetResponse();

        }

        #region 获取FBA尺寸标准
        [HttpPost]
        public IHttpActionResult getFBAShippingLevel()
        {
            var response = new ReturnResponse<FBAShippingLevel>();

            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new TokenException("");
            #endregion

            // There is no try/catch in this action, so exceptions from the lookup propagate out of
            // it.
            FBAShippingLevel level = new ListingBussiness(user).getFBAShippingLevelList();

            response.Data = level;

            return response.GetResponse();
        }
        #endregion

        #region FBA尺寸标准修改
        [HttpPost]
        public IHttpActionResult FBAShippingLevelInsert(FBAShippingLevel request)
        {
            var response = new ReturnResponse<BaseResponse>();

            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new TokenException("");
            #endregion

            // AjaxResult collects the outcome, and the block after the try maps its Status and Msg
            // onto the response.
            var resultModel = new AjaxResult();
            try
            {

                //判断输入的快递、专线、铁路、船运费用是否为数字
                decimal expressFee;
                decimal specialLineFee;
                decimal shippingFee;
                decimal railwayFee;
                // Each fee is converted to text and parsed back as a decimal, and all four must
                // parse before anything is saved. Only these four fees are copied into a fresh
                // FBAShippingLevel, so no other request field reaches FBAShippingLevelAdd.
                if (decimal.TryParse(request.ExpressFee.ToString(), out expressFee) && decimal.TryParse(request.SpecialLineFee.ToString(), out specialLineFee)
                    && decimal.TryParse(request.ShippingFee.ToString(), out shippingFee) && decimal.TryParse(request.RailwayFee.ToString(), out railwayFee))
                {
                    FBAShippingLevel FBAShipping = new FBAShippingLevel();
                    FBAShipping.ExpressFee = expressFee;
                    FBAShipping.ShippingFee = shippingFee;
                    FBAShipping.SpecialLineFee = specialLineFee;
                    FBAShipping.RailwayFee = railwayFee;
                    new ListingBussiness(user).FBAShippingLevelAdd(FBAShipping);
                    resultModel.Status = true;
                }
                else
                {
                    resultModel.Status = false;
                    resultModel.Msg = "请输入数字";
                }


            }
            catch (Exception ex)
            {
                resultModel.Status = false;
                // ex.ToString() puts the exception type and stack trace into the message, not just
                // the message text.
                resultModel.Msg = "保存失败！" + ex.ToString();
            }
            if (resultModel.Status)
            {
                response.MessageCode = (int)ResultsCode.Successful;
                response.MessageContent = "保存成功";
            }
            else
            {
                response.MessageCode = (int)ResultsCode.Unsuccessful;
                response.MessageContent = resultModel.Msg;
            }
            return response.GetResponse();
        }


        #endregion
        #region 更新定价设置
        [HttpPost]
        public IHttpActionResult SaveFBAProductSalePrice(SaveFBAProductSalePriceRequest request)
        {
            var response = new ReturnResponse<BaseResponse>();

            #region 验证
            TokenResponse user = authBussiness.GetTokenResponse(Token());
            if (user == null)
                throw new TokenException("");
            #endregion
            var resultModel = new AjaxResult();
            StringBuilder ErrMessage = new StringBuilder();
            string ProductAttribute = string.Empty;
            bool IsChange = false;
            //判断FBA信息是否配置
            FBAShippingLevel shippingLevel = new FBAShippingLevel();
            // Looks up the configured shipping standard. When none exists, the result model is
            // marked failed with a prompt to configure the FBA freight standard first.
            shippingLevel = new ListingBussiness(user).getFBAShippingLevelList();
            if (shippingLevel == null)
            {
                resultModel.Status = false;
                resultModel.Msg = "请先配置FBA运费标准！";
            }
            //更新定价设置
            string AddUser = user.UserID;

            if (request.editChangeRows != null && request.editChangeRows.Count > 0)
            {
                for (int i = 0; i < request.editChangeRows.Count; i++)
                {
                    // Each edited row is serialized with JsonHelper and read back with
                    // JavaScriptSerializer, which converts its client-side shape into an
                    // FBAProductSalePrice.
                    string jsonStr = JsonHelper.ToSerializeObject(request.editChangeRows[i]);
                    System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    FBAProductSalePrice m = jsonSerializer.Deserialize<FBAProductSalePrice>(jsonStr);
                    decimal ProfitRate = 0;
                    // Audit users and timestamps are set only on rows whose ProfitRate is nonzero.
                    if (m.ProfitRate != 0)
                    {
                        m.AddUser = AddUser;
                        m.UpdatedUser = AddUser;
                        m.UpdateTime = DateTime.Now;
                        m.AddDateTime = DateTime.Now;
                    }
                }
            }
            // The response reports success once the loop over edited rows completes.
            response.MessageCode = (int)ResultsCode.Successful;
            response.MessageContent = "修改成功";
            return response.GetResponse();
        }
        #endregion
    }
}
