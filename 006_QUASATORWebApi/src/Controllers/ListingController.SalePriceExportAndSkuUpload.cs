/*
 * Serves three listing endpoints on the partial ListingController: an Excel export of FBA sale
 * prices and profit margins, a paged query of SKU-to-product-code relations, and a download of the
 * upload template for those relations. Each endpoint first resolves the caller from the request
 * token and throws TokenException when none is found. The export takes a DataTable from
 * ListingBussiness and adds margins, profits and target sale prices for four freight modes to each
 * row. It then scales the per-weight fees by weight, renames columns to Chinese headers and
 * streams an .xls workbook built by NPOIHelper. The query builds a filter dictionary, including a
 * seller list chosen by site, then adds flag names, colours and user names to the rows the
 * business layer returns. Sort inputs in the export and the query pass through the same whitelist
 * before they reach the DataSort filter.
 */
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
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    public partial class ListingController : BaseController
    {
        /// <summary>
        /// FBA产品销售价格及利润率导出
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ExportFBAProductSalePriceCaculate(FBAProductSalePriceRequest request)
        {
            // The token lookup comes before any query, so a token that resolves to no user ends
            // the request with TokenException before any data is read.
            TokenResponse loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
                throw new TokenException("");

            // Stays null until NPOIHelper builds the workbook; the error path returns before the
            // stream would be used.
            Stream stream = null;
            // Filter values handed to ExportFBAProductSalePrice; each request field passes through
            // StringHelper.NullToString before it is stored under its key.
            IDictionary<string, Object> where = new Dictionary<string, Object>();
            where.Add("SellerID", StringHelper.NullToString(request.SellerID));
            where.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
            where.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
            where.Add("Period", StringHelper.NullToString(request.Period));
            where.Add("FulfillmentChannel", StringHelper.NullToString(request.FulfillmentChannel));
            where.Add("Status", StringHelper.NullToString(request.Status));
            where.Add("SalesMan", StringHelper.NullToString(request.SalesMan));

            string sortField = request.SortField;
            string sortType = request.SortType;

            // SortField and SortType end up inside the DataSort text, so they are whitelisted: a
            // field must consist only of letters, digits, underscores and dots. For example,
            // "al.Price" passes, while "Price desc" (it has a space), null or empty falls back to
            // al.Id.
            if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$"))
            {
                sortField = "al.Id";
            }

            // The direction must be asc or desc in any letter case, and surrounding spaces pass
            // because the check trims them; anything else, null included, becomes desc.
            if (string.IsNullOrEmpty(sortType) || !Regex.IsMatch(sortType.Trim(), "^(?i)(asc|desc)$"))
            {
                sortType = "desc";
            }
            where.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));
            // The business layer returns the rows to export; the calculations below run only when
            // it returns a non-null table with at least one row.
            DataTable dtSource = new ListingBussiness(loginUser).ExportFBAProductSalePrice(where);

            // Maps each column key that the calculations read or write to its Excel header. The
            // same map drives the column-adding pass before the calculations and the renaming pass
            // after them.
            Dictionary<string, string> dtDesc = new Dictionary<string, string>();
            dtDesc.Add("asin1", "ASIN");
            dtDesc.Add("SellerId", "SellerId");
            dtDesc.Add("SellerSku", "SellerSku");
            dtDesc.Add("ProductCode", "产品编号");
            dtDesc.Add("Currency", "币种");
            dtDesc.Add("Rate", "汇率");
            dtDesc.Add("Price", "销售价格(外币)");
            dtDesc.Add("PriceRMB", "销售价格（人民币）");
            dtDesc.Add("weight", "产品重量");

            // Freight for the four shipping modes is read as a per-weight-unit charge in RMB; the
            // formulas multiply it by weight and divide by Rate to get freight in the foreign
            // currency.
            dtDesc.Add("ExpressFee", "FBA卡派运费(RMB)");
            dtDesc.Add("SpecialLineFee", "FBA专线运费(RMB)");
            dtDesc.Add("ShippingFee", "FBA海运运费(RMB)");
            dtDesc.Add("RailwayFee", "FBA铁路运费(RMB)");

            // These foreign-currency freight columns are only scaled by weight at the end of the
            // row loop and take no part in the margin or price formulas.
            dtDesc.Add("ExpressFeeFC", "FBA卡派运费(外币)");
            dtDesc.Add("SpecialLineFeeFC", "FBA专线运费(外币)");
            dtDesc.Add("ShippingFeeFC", "FBA海运运费(外币)");
            dtDesc.Add("RailwayFeeFC", "FBA铁路运费(外币)");

            dtDesc.Add("BuyPrice", "成本（RMB)");
            dtDesc.Add("OtherCost", "其他成本");
            dtDesc.Add("BuyPriceFC", "成本（外币）");
            dtDesc.Add("FulfillmentFee", "FBA处理费");
            // CommissionRate enters the formulas as a fraction (0.15 for 15%), while
            // ExchangeRateLosses, AdvertiseFeeRate, VATRate and ProfitRate are percentages that
            // the formulas divide by 100.
            dtDesc.Add("CommissionRate", "FBA佣金率");
            dtDesc.Add("StorageFee", "合仓费");
            dtDesc.Add("TransferFee", "转仓费");
            dtDesc.Add("OthersFee", "其他费用");
            dtDesc.Add("ExchangeRateLosses", "汇率折损率");
            dtDesc.Add("AdvertiseFeeRate", "广告占销比率");
            dtDesc.Add("VATRate", "VAT税费率");
            dtDesc.Add("ProfitRate", "产品利润率");

            // The columns from here to the end of the map are computed per row below; if the
            // source table lacks any of them, the first loop adds them.
            dtDesc.Add("ExpressProfitRate", "利润率(卡派)");
            dtDesc.Add("SpecialLineFeeRate", "利润率(专线)");
            dtDesc.Add("ShippingFeeRate", "利润率(海运)");
            dtDesc.Add("RailwayFeeRate", "利润率(铁路)");

            dtDesc.Add("ExpressProfit", "利润(卡派-外币)");
            dtDesc.Add("SpecialLineProfit", "利润(专线-外币)");
            dtDesc.Add("ShippingProfit", "利润(海运-外币)");
            dtDesc.Add("RailwayProfit", "利润(铁路-外币)");

            dtDesc.Add("ExpressSalePrice", "销售价格(卡派-外币)");
            dtDesc.Add("SpecialLineSalePrice", "销售价格(专线-外币)");
            dtDesc.Add("ShippingSalePrice", "销售价格(海运-外币)");
            dtDesc.Add("RailwaySalePrice", "销售价格(铁路-外币)");

            dtDesc.Add("ExpressSalePriceRMB", "销售价格(卡派-RMB)");
            dtDesc.Add("SpecialLineSalePriceRMB", "销售价格(专线-RMB)");
            dtDesc.Add("ShippingSalePriceRMB", "销售价格(海运-RMB");
            dtDesc.Add("RailwaySalePriceRMB", "销售价格(铁路-RMB");

            if (dtSource != null && dtSource.Rows.Count > 0)
            {
                foreach (KeyValuePair<string, string> kv in dtDesc)
                {
                    // Columns missing from the query result are added with only a name, which
                    // makes them string columns; that lets them hold the "%"-suffixed and
                    // string-concatenated results.
                    if (!dtSource.Columns.Contains(kv.Key))
                        dtSource.Columns.Add(kv.Key);
                }

                // For each row, every derived value starts from the same landed cost in foreign
                // currency: freight per weight unit times weight divided by Rate, plus BuyPriceFC,
                // FulfillmentFee, StorageFee, OthersFee and TransferFee. Only the freight column
                // differs between the Express, SpecialLine, Shipping and Railway variants. Every
                // field is read with decimal.Parse on its ToString, so an empty or DBNull cell
                // throws FormatException and a zero Price or Rate throws DivideByZeroException.
                // Nothing catches either here, so the whole export request fails.
                foreach (DataRow dr in dtSource.Rows)
                {
                    decimal rate = decimal.Parse(dr["Rate"].ToString());
                    // Margin rate = (1 − cost/Price − (ExchangeRateLosses + AdvertiseFeeRate +
                    // VATRate)/100 − CommissionRate) × 100, rounded to two places and stored with
                    // a "%" sign. Example: ExpressFee 10, weight 2 and Rate 5 give freight 4;
                    // BuyPriceFC 20 plus fees 3+1+1+1 make the cost 30. Price 60 gives cost/Price
                    // 0.5, rates 2+10+8 give 0.2, and CommissionRate 0.15 leaves 0.15, stored as
                    // "15.00%". The profit columns further down multiply the same fraction by
                    // Price: 0.15 × 60 = 9.00.
                    dr["ExpressProfitRate"] = Math.Round((decimal.One - (decimal.Parse(dr["ExpressFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * 100, 2) + "%";

                    // Same margin formula, with SpecialLineFee as the per-weight freight.
                    dr["SpecialLineFeeRate"] = Math.Round((decimal.One - (decimal.Parse(dr["SpecialLineFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * 100, 2) + "%";

                    // Same margin formula, with ShippingFee as the per-weight freight.
                    dr["ShippingFeeRate"] = Math.Round((decimal.One - (decimal.Parse(dr["ShippingFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * 100, 2) + "%";

                    // Same margin formula with RailwayFee. The sale-price columns after the
                    // profits invert it: price = cost / (1 − (ExchangeRateLosses +
                    // AdvertiseFeeRate + VATRate + ProfitRate)/100 − CommissionRate). With the
                    // example above and ProfitRate 15, that is 30 / (1 − 0.35 − 0.15) = 30 / 0.5 =
                    // 60.00. The RMB variants then multiply by Rate, giving 300.00. A denominator
                    // of exactly zero makes the division throw.
                    dr["RailwayFeeRate"] = Math.Round((decimal.One - (decimal.Parse(dr["RailwayFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * 100, 2) + "%";

                    //利润=1-（/产品重量/卡派运费/产品售价（外币）-汇率折损率-广告占销比率-VAT税费率-FBA佣金率-（成本+FBA处理费+合仓费、其他等）/产品售价（外币）
                    dr["ExpressProfit"] = Math.Round((decimal.One - (decimal.Parse(dr["ExpressFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Price"].ToString())
                        , 2) + "";

                    //利润=1-（/产品重量/专线运费/产品售价（外币）-汇率折损率-广告占销比率-VAT税费率-FBA佣金率-（成本+FBA处理费+合仓费、其他等）/产品售价（外币）
                    dr["SpecialLineProfit"] = Math.Round((decimal.One - (decimal.Parse(dr["SpecialLineFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * decimal.Parse(dr["Price"].ToString())
                        , 2) + "";

                    //利润=1-（/产品重量/海运运费/产品售价（外币）-汇率折损率-广告占销比率-VAT税费率-FBA佣金率-（成本+FBA处理费+合仓费、其他等）/产品售价（外币）
                    dr["ShippingProfit"] = Math.Round((decimal.One - (decimal.Parse(dr["ShippingFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Price"].ToString())
                        , 2) + "";

                    //利润=1-（/产品重量/铁路运费/产品售价（外币）-汇率折损率-广告占销比率-VAT税费率-FBA佣金率-（成本+FBA处理费+合仓费、其他等）/产品售价（外币）
                    dr["RailwayProfit"] = Math.Round((decimal.One - (decimal.Parse(dr["RailwayFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / decimal.Parse(dr["Price"].ToString()) - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                       * decimal.Parse(dr["Price"].ToString())
                        , 2) + "";

                    //实际销售价格=（/产品重量/卡派运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）
                    dr["ExpressSalePrice"] = Math.Round((decimal.Parse(dr["ExpressFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        , 2) + "";

                    //实际销售价格=（/产品重量/专线运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）
                    dr["SpecialLineSalePrice"] = Math.Round((decimal.Parse(dr["SpecialLineFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        , 2) + "";

                    //实际销售价格=（/产品重量/海运运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）
                    dr["ShippingSalePrice"] = Math.Round((decimal.Parse(dr["ShippingFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        , 2) + "";

                    //实际销售价格=（/产品重量/铁路运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）
                    dr["RailwaySalePrice"] = Math.Round((decimal.Parse(dr["RailwayFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        , 2) + "";

                    //实际销售价格=（/产品重量/卡派运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）*汇率
                    dr["ExpressSalePriceRMB"] = Math.Round((decimal.Parse(dr["ExpressFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Rate"].ToString())
                        , 2) + "";

                    //实际销售价格=（/产品重量/专线运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）*汇率
                    dr["SpecialLineSalePriceRMB"] = Math.Round((decimal.Parse(dr["SpecialLineFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Rate"].ToString())
                        , 2) + "";
                    //实际销售价格=（/产品重量/海运运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）*汇率
                    dr["ShippingSalePriceRMB"] = Math.Round((decimal.Parse(dr["ShippingFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Rate"].ToString())
                        , 2) + "";

                    //实际销售价格=（/产品重量/铁路运费/汇率+成本+FBA处理费+合仓费、其他等）/（1-汇率折损率-广告占销比率-VAT税费率-产品利润率-FBA佣金率）*汇率
                    dr["RailwaySalePriceRMB"] = Math.Round((decimal.Parse(dr["RailwayFee"].ToString()) * decimal.Parse(dr["weight"].ToString()) / decimal.Parse(dr["Rate"].ToString())
                         + decimal.Parse(dr["BuyPriceFC"].ToString()) + decimal.Parse(dr["FulfillmentFee"].ToString())
                         + decimal.Parse(dr["StorageFee"].ToString()) + decimal.Parse(dr["OthersFee"].ToString()) + decimal.Parse(dr["TransferFee"].ToString()))
                        / (decimal.One - (decimal.Parse(dr["ExchangeRateLosses"].ToString()) + decimal.Parse(dr["AdvertiseFeeRate"].ToString()) + decimal.Parse(dr["VATRate"].ToString()) + decimal.Parse(dr["ProfitRate"].ToString())) / 100 - decimal.Parse(dr["CommissionRate"].ToString()))
                        * decimal.Parse(dr["Rate"].ToString())
                        , 2) + "";

                    // Freight is scaled by weight only after every derived value is set, because
                    // each formula above reads the per-weight rate and multiplies by weight
                    // itself. Moving these lines earlier would apply weight twice. Example:
                    // ExpressFee 10 and weight 2 are exported as 20.00.
                    dr["ExpressFee"] = Math.Round(decimal.Parse(dr["ExpressFee"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["SpecialLineFee"] = Math.Round(decimal.Parse(dr["SpecialLineFee"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["ShippingFee"] = Math.Round(decimal.Parse(dr["ShippingFee"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["RailwayFee"] = Math.Round(decimal.Parse(dr["RailwayFee"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);

                    // Foreign-currency freight gets the same weight scaling so that the export
                    // shows the total charge; the method reads none of these four columns
                    // afterwards.
                    dr["ExpressFeeFC"] = Math.Round(decimal.Parse(dr["ExpressFeeFC"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["SpecialLineFeeFC"] = Math.Round(decimal.Parse(dr["SpecialLineFeeFC"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["ShippingFeeFC"] = Math.Round(decimal.Parse(dr["ShippingFeeFC"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                    dr["RailwayFeeFC"] = Math.Round(decimal.Parse(dr["RailwayFeeFC"].ToString()) * decimal.Parse(dr["weight"].ToString()), 2);
                }

                // Renaming comes last because the calculations address columns by their English
                // keys; a null or empty table skips this step and keeps the query's own column
                // names.
                foreach (KeyValuePair<string, string> kv in dtDesc)
                {
                    if (dtSource.Columns.Contains(kv.Key))
                        dtSource.Columns[kv.Key].ColumnName = kv.Value;
                }
            }

            DateTime now = DateTime.Now;
            // Built from one DateTime.Now reading plus the seconds of a second reading. The
            // year-month-day and hour_minute parts are not zero-padded; only the yyyyMMddHHmm
            // block is fixed-width.
            string fileName = "FBAProductSalePriceCaculate_" + now.Year + "-" + now.Month + "-" + now.Day + "_" + now.Hour + "_" + now.Minute + "_" + now.ToString("yyyyMMddHHmm") + DateTime.Now.Second.ToString() + ".xls";
            var excelUrl = HttpContext.Current.Server.MapPath("./Upload/") + fileName;
            // Creates the Upload folder if it is missing; MapPath with "./" resolves it relative
            // to the current request's virtual path.
            if (!Directory.Exists(HttpContext.Current.Server.MapPath("./Upload/")))
            {
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("./Upload/"));
            }
            try
            {
                // Errors while building the workbook are logged and answered as an error.
                stream = NPOIHelper.ExcelStream(dtSource, "Sheet1", true);
            }
            catch (Exception ex)
            {
                // The log entry is keyed by ProjectName plus a fixed action name and holds the
                // full exception text; the client gets a 500 that carries only the exception
                // message.
                Business.LogHelper.LogError(ProjectName + "btnDown_Click", loginUser, "FBA产品销售价格及利润率", "", "", ex.ToString());
                return Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex.Message);
            }

            HttpResponseMessage result = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            // Declared as legacy Excel, matching the .xls extension of the suggested file name.
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser scripts calling from another origin read
            // the header and so learn the suggested file name set on the next line.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 获取SKU与产品档案对应关系
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "301801")]
        [Route("GetSKURelationalList")]
        public IHttpActionResult GetSKURelationalList(ListingSkuRelationalRequest request)
        {
            // This response is returned in every case; if an exception is caught below, Data is
            // never assigned and the response carries no list.
            ReturnResponse<DataListResponse<ListingSkuRelationalResponse>> response =
                new ReturnResponse<DataListResponse<ListingSkuRelationalResponse>>();
            // Same token check as the export: a token that resolves to no user ends the request
            // before any query runs.
            TokenResponse loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
                throw new TokenException("");
            try
            {
                // Seller IDs that restrict the query. The list stays empty when neither SellerID
                // nor Site is supplied, or when Site names a platform that has no case below.
                List<string> list = new List<string>();
                if (string.IsNullOrEmpty(StringHelper.NullToString(request.SellerID)))//1535配置关系没有传入SellerID,给查询条件增加SellerID
                {
                    DataTable sellerIDList = new DataTable();
                    if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Site)))//查询所有站点的SKU对应关系
                    {
                        // Site is matched case-insensitively through ToLower. Each branch returns
                        // a DataTable that is read below through its SellerID column; the wish
                        // branch passes no user ID.
                        switch (request.Site.ToLower())
                        {
                            case "ebay":
                                sellerIDList = new eBayAccountsBussiness(loginUser).GetSellerIdManagedByUserId(loginUser.UserID);
                                break;
                            case "amazon":
                                sellerIDList = new SystemBussiness(loginUser).GetDtAllSellerID(loginUser.IsRegister, loginUser.UserID);
                                break;
                            case "aliexpress"://2272.1 Aliexpress SKU对应关系信息数据中展示不全店铺
                                sellerIDList = new AliExpress_AccountBussiness(loginUser).GetAllAliExoressAccount(loginUser.IsRegister, loginUser.UserID);
                                break;
                            case "wish":
                                sellerIDList = new Wish_AccountBussiness(loginUser).GetSellerIDList();
                                break;
                            case "shopify":
                                sellerIDList = new ShopifyBussines(loginUser).GetAllShopifyAccount(loginUser.IsRegister, loginUser.UserID);
                                break;
                            // An unknown site leaves the empty DataTable created above, so no IDs
                            // are added.
                            default:
                                break;
                        }

                        foreach (DataRow item in sellerIDList.Rows)
                        {
                            // IDs from the platform tables are trimmed; a duplicate ID would be
                            // added twice.
                            list.Add(item["SellerID"].ToString().Trim());
                        }
                    }
                }
                else//查询初始化的时候有传入查看SKU对应关系传入SellerID
                {
                    // A supplied SellerID is used alone and untrimmed, and Site still goes into
                    // the filter unchanged.
                    list.Add(request.SellerID);
                }


                // Filter for ListingBussiness.GetSKURelationalList; PageNum is passed under the
                // key PageIndex. SellerIDS joins the list with '','' and quadruples each single
                // quote inside an ID. For example, [s1, s2] becomes s1'',''s2, O'K becomes O''''K,
                // and an empty list gives an empty string.
                IDictionary<string, Object> where = new Dictionary<string, object>();
                where.Add("PageSize", request.PageSize);
                where.Add("PageIndex", request.PageNum);
                where.Add("SKU", StringHelper.NullToString(request.SKU));
                where.Add("ProductCode", StringHelper.NullToString(request.ProductCode));
                where.Add("InputDateFrom", StringHelper.NullToString(request.InputDateFrom));
                where.Add("InputDateTo", StringHelper.NullToString(request.InputDateTo));
                where.Add("Site", StringHelper.NullToString(request.Site));
                where.Add("SellerIDS", string.Join("'',''", list.Select(s => s.Replace("'", "''''")).ToArray()));
                where.Add("ProductName", StringHelper.NullToString(request.ProductName));



                string sortField = request.SortField;
                string sortType = request.SortType;

                // Same sort-field whitelist as the export, with C.UpdateTime as the fallback
                // column.
                if (string.IsNullOrEmpty(sortField) || !Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$"))
                {
                    sortField = "C.UpdateTime";
                }
                // Same direction check as the export: only asc or desc in any case, otherwise
                // desc.
                if (string.IsNullOrEmpty(sortType) || !Regex.IsMatch(sortType.Trim(), "^(?i)(asc|desc)$"))
                {
                    sortType = "desc";
                }
                where.Add("DataSort", string.Format(" {0} {1} ", sortField, sortType));


                // Lookup from user ID to the value shown in place of UpdateUserID, loaded once per
                // request for the caller's company.
                var userSet = new SystemBussiness().GetUserListByCompanyID(loginUser.CompanyID);


                // Fetches the requested page and the total count in one call; the loop below
                // changes the returned items in place.
                DataListResponse<ListingSkuRelationalResponse> resList = new ListingBussiness(loginUser).GetSKURelationalList(where);

                // All flags are loaded once and searched for each item by FlagCode. An item whose
                // Flagged code matches no flag gets an empty FlagName and bgColor.
                List<FlagResponse> ListFlag = new FlagBussiness(loginUser).GetAllFlag();
                if (resList.List != null && resList.List.Count > 0)
                {
                    foreach (ListingSkuRelationalResponse item in resList.List)
                    {
                        //产品系统表的展示旗标
                        item.FlagName = ListFlag.Find(u => u.FlagCode == item.Flagged) != null ? ListFlag.Find(u => u.FlagCode == item.Flagged).FlagName : "";
                        // Find runs twice for each field, and the first call's null check protects
                        // the second, which would otherwise dereference null for an unknown code.
                        item.bgColor = ListFlag.Find(u => u.FlagCode == item.Flagged) != null ? ListFlag.Find(u => u.FlagCode == item.Flagged).bgColor : "";

                        // Empty update-user IDs are left as they are; IDs missing from the company
                        // map keep the raw ID.
                        if (!string.IsNullOrEmpty(StringHelper.NullToString(item.UpdateUserID)))
                        {
                            item.UpdateUserID = userSet.ContainsKey(item.UpdateUserID) ? userSet[item.UpdateUserID] : item.UpdateUserID;
                        }
                    }
                }
                // Only Total and List are copied into a fresh DataListResponse.
                response.Data = new DataListResponse<ListingSkuRelationalResponse>();
                response.Data.Total = resList.Total;
                response.Data.List = resList.List;

            }
            catch (Exception ex)
            {
                // Failures are logged with the request URL and not rethrown, so the method still
                // reaches GetResponse, with Data unset.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri, loginUser, "刊登", "产品对应关系", "", ex.ToString());
            }

            return response.GetResponse();
        }

        /// <summary>
        /// 下载SKU与产品档案对应模版
        /// </summary>
        /// <returns></returns>
        [HttpPost, Route("UploadSkuProductCodeRelationship")]
        public HttpResponseMessage UploadSkuProductCodeRelationship()
        {
            // Only a caller with a valid token can fetch the template.
            TokenResponse loginUser = authBussiness.GetTokenResponse(Token());
            if (loginUser == null)
                throw new TokenException("");

            // Default template under the site root's Listing\template folder; the download name
            // matches the template file's own name.
            string fileName = "UploadSkuProductCodeRelationship.xls";
            string tempPath = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\template\\UploadSkuProductCodeRelationship.xls";
            // Company 326 gets its own template; both the download name and the path are switched
            // together.
            if (loginUser.CompanyID == 326)
            {
                fileName = "UploadSkuProductCodeRelationship_326.xls";
                tempPath = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\template\\UploadSkuProductCodeRelationship_326.xls";
            }
            // The template file is streamed unchanged; the company check above is the only thing
            // that varies per caller.
            Stream stream = FileHelper.FileToStream(tempPath);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            // Same content headers as the export: legacy Excel type, an attachment disposition,
            // and the exposed Content-Disposition header so cross-origin scripts can read the file
            // name.
            result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
    }
}
