/*
 * Defines the result rows for manual Amazon profit reports. The first is a per-seller,
 * per-settlement-period summary of quantities, sales, fees, tax withholding, shipping and product
 * costs, with a currency, a Rate and RMB totals. The second is a per-SKU breakdown whose columns
 * have Chinese identifiers. The third is a text/value pair for settlement period choices. Every
 * figure in both report types is a string, so numbers come preformatted and need parsing before
 * any arithmetic, comparison or numeric sorting.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class QueryAmazonManualProfitSummaryResponse
    {

        //卖家id             

        public string SellerID { get; set; }

        //SettlementPeriod                     

        public string SettlementPeriod { get; set; }



        //销售数量                      
        public string SoldQty { get; set; }
        //退货数量                             
        public string ReturnQty { get; set; }

        //退款数量                             
        public string RefundQty { get; set; }


        //订单款项                             
        public string Sales { get; set; }


        //佣金                     
        public string Commission { get; set; }


        //FBA费用                    
        public string FBAFee { get; set; }


        //运费                      
        public string Shipping { get; set; }


        //礼品包装费                     
        public string GiftWrap { get; set; }

        //销售税

        public string SalesTaxFee { get; set; }


        //促销费用                           
        public string PromotionalRebates { get; set; }


        //总款项                           
        public string TotalSales { get; set; }


        //退款金额                             
        public string RefundAmount { get; set; }


        //月订阅费                             
        public string MonthlyFee { get; set; }


        //库存仓储费                          
        public string INVTCharge { get; set; }


        //库存配置服务费                             
        public string INVTPlacement { get; set; }


        //运营商配置服务费                           
        public string ServiceFee { get; set; }


        //其他费用                     
        public string MISC { get; set; }


        //秒杀费用

        public string LightningDealFee { get; set; }
        //币别                     
        public string Currency { get; set; }


        //合计                     
        public string Total { get; set; }

        //电汇费用
        public string WIRE { get; set; }


        //汇率                             
        public string Rate { get; set; }


        //亚马逊头程运费                             
        public string TotalFirstShippingFee { get; set; }


        //产品成本RMB
        public string ProductCostRMB { get; set; }

        //非亚马逊产品成本
        public string NoNAmazonProductCostRMB { get; set; }

        //站外成本
        public string OutsideCost { get; set; }

        //亚马逊代扣销售税
        public string Productsalestax { get; set; }

        //亚马逊输入代扣返回
        public string Marketplacewithheldtax { get; set; }

        //转账费
        public string TransferFee { get; set; }

        //总成本RMB
        public string TotalRMB { get; set; }
    }

    //查询亚马逊SKU手工报表(SKU维度)
    public class QueryAmazonSKUManualProfitSummaryResponse
    {

        //卖家id             

        public string SellerID { get; set; }

        /// <summary>
        /// SellerID and SellerSKU are the English-named keys ahead of the Chinese-named columns.
        /// Code that maps columns by name, such as a serializer or a query mapper, must use these
        /// exact identifiers, since C# keeps them as written.
        /// </summary>
        public string SellerSKU { get; set; }

        public string 产品名称 { get; set; }

        public string 产品中文名称 { get; set; }

        //销售数量                      
        public string 销售数量 { get; set; }

        /// <summary>
        /// 单价 and 产品金额 are strings like every other column here, so any cross-check against 销售数量
        /// needs all three parsed first.
        /// </summary>
        public string 单价 { get; set; }
        public string 产品金额 { get; set; }

        //佣金                     
        public string 佣金 { get; set; }


        //FBA费用                    
        public string 配送费 { get; set; }


        //其他费用                     
        public string 亚马逊其它费用 { get; set; }


        //运费                      
        public string 运费 { get; set; }

        //礼品包装费                     
        public string 礼品包装费 { get; set; }

        //促销费用                           
        public string 促销费用 { get; set; }

        public string 销售税 { get; set; }
        public string 亚马逊赔偿金额 { get; set; }
        public string 亚马逊赔偿数量 { get; set; }
        public string 退款数量 { get; set; }

        public string 退款金额 { get; set; }

        public string 净额 { get; set; }
        public string 广告费 { get; set; }


        public string FBA月仓储费 { get; set; }


        public string FBA长期仓储费 { get; set; }


        public string 退货数量 { get; set; }


        public string 退货入仓费 { get; set; }


        public string 成本价 { get; set; }


        public string 其它成本价 { get; set; }
        public string 合计成本 { get; set; }


        public string 转运费 { get; set; }

        /// <summary>
        /// FBA头程运费单价, FBA头程分摊数量 and FBA头程运费合计 are three independent strings, and nothing in the
        /// class links them. A unit value of 2.5 with 40 units shows 100 as the total only if the
        /// producer filled it that way.
        /// </summary>
        public string FBA头程运费单价 { get; set; }


        public string FBA头程分摊数量 { get; set; }


        //亚马逊头程运费                             
        public string FBA头程运费合计 { get; set; }


        public string 站外费用 { get; set; }

        public string 汇率 { get; set; }

        /// <summary>
        /// 利润RMB and 利润率 are stored values held as strings; this class does not compute them from
        /// the other columns.
        /// </summary>
        public string 利润RMB { get; set; }

        public string 利润率 { get; set; }
        public string 业务员 { get; set; }
        public string 开发员 { get; set; }




        //亚马逊代扣销售税
        public string Productsalestax { get; set; }

        //亚马逊输入代扣返回
        public string Marketplacewithheldtax { get; set; }

    }

    /// <summary>
    /// Holds a pair of strings, text and value, in the usual shape of a selectable option; both
    /// stay null unless set.
    /// </summary>
    public class SettlementPeriodResponse
    {
        public string text { get; set; }
        public string value { get; set; }
    }
}
