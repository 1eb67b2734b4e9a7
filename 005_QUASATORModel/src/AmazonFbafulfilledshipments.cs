using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAFulfilledShipments")]
    public class AmazonFbafulfilledshipments
    {
        /// <summary>
        ///主键ID

        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///卖家ID

        /// </summary>           
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        ///Amazon订单号

        /// </summary>           
        [SugarColumn(ColumnName="amazonorderid")]
        public string Amazonorderid { get; set; }

        /// <summary>
        ///卖家提供的订单号


        /// </summary>           
        [SugarColumn(ColumnName="merchantorderid")]
        public string Merchantorderid { get; set; }

        /// <summary>
        ///Amazon为该发货批次提供的唯一编号


        /// </summary>           
        [SugarColumn(ColumnName="shipmentid")]
        public string Shipmentid { get; set; }

        /// <summary>
        /// Amazon为该发货批次中的商品提供的唯一编号



        /// </summary>           
        [SugarColumn(ColumnName="shipmentitemid")]
        public string Shipmentitemid { get; set; }

        /// <summary>
        /// Amazon订单商品编号



        /// </summary>           
        [SugarColumn(ColumnName="amazonorderitemid")]
        public string Amazonorderitemid { get; set; }

        /// <summary>
        /// 卖家订单商品编号



        /// </summary>           
        [SugarColumn(ColumnName="merchantorderitemid")]
        public string Merchantorderitemid { get; set; }

        /// <summary>
        ///Amazon订单时间



        /// </summary>           
        [SugarColumn(ColumnName="purchasedate")]
        public DateTime? Purchasedate { get; set; }

        /// <summary>
        ///订单收款时间



        /// </summary>           
        [SugarColumn(ColumnName="paymentsdate")]
        public DateTime? Paymentsdate { get; set; }

        /// <summary>
        ///出库时间



        /// </summary>           
        [SugarColumn(ColumnName="shipmentdate")]
        public DateTime Shipmentdate { get; set; }

        /// <summary>
        ///报表生成时间



        /// </summary>           
        [SugarColumn(ColumnName="reportingdate")]
        public DateTime? Reportingdate { get; set; }

        /// <summary>
        ///买家邮箱


        /// </summary>           
        [SugarColumn(ColumnName="buyeremail")]
        public string Buyeremail { get; set; }

        /// <summary>
        ///买家姓名


        /// </summary>           
        [SugarColumn(ColumnName="buyername")]
        public string Buyername { get; set; }

        /// <summary>
        ///买家电话


        /// </summary>           
        [SugarColumn(ColumnName="buyerphonenumber")]
        public string Buyerphonenumber { get; set; }

        /// <summary>
        ///商品Sku


        /// </summary>           
        [SugarColumn(ColumnName="sku")]
        public string Sku { get; set; }

        /// <summary>
        ///商品名称



        /// </summary>           
        [SugarColumn(ColumnName="productname")]
        public string Productname { get; set; }

        /// <summary>
        ///发出数量




        /// </summary>           
        [SugarColumn(ColumnName="quantityshipped")]
        public int? Quantityshipped { get; set; }

        /// <summary>
        ///币种



        /// </summary>           
        [SugarColumn(ColumnName="currency")]
        public string Currency { get; set; }

        /// <summary>
        ///商品价格
        /// </summary>           
        [SugarColumn(ColumnName="itemprice")]
        public decimal? Itemprice { get; set; }

        /// <summary>
        ///商品税




        /// </summary>           
        [SugarColumn(ColumnName="itemtax")]
        public decimal? Itemtax { get; set; }

        /// <summary>
        ///运费




        /// </summary>           
        [SugarColumn(ColumnName="shippingprice")]
        public decimal? Shippingprice { get; set; }

        /// <summary>
        ///运费税




        /// </summary>           
        [SugarColumn(ColumnName="shippingtax")]
        public decimal? Shippingtax { get; set; }

        /// <summary>
        ///礼品包装价
        /// </summary>           
        [SugarColumn(ColumnName="giftwrapprice")]
        public decimal? Giftwrapprice { get; set; }

        /// <summary>
        ///礼品包装税



        /// </summary>           
        [SugarColumn(ColumnName="giftwraptax")]
        public decimal? Giftwraptax { get; set; }

        /// <summary>
        ///配送方式


        /// </summary>           
        [SugarColumn(ColumnName="shipservicelevel")]
        public string Shipservicelevel { get; set; }

        /// <summary>
        ///收件人姓名


        /// </summary>           
        [SugarColumn(ColumnName="recipientname")]
        public string Recipientname { get; set; }

        /// <summary>
        ///配送地址1
        /// </summary>           
        [SugarColumn(ColumnName="shipaddress1")]
        public string Shipaddress1 { get; set; }

        /// <summary>
        ///配送地址2
        /// </summary>           
        [SugarColumn(ColumnName="shipaddress2")]
        public string Shipaddress2 { get; set; }

        /// <summary>
        ///配送地址3
        /// </summary>           
        [SugarColumn(ColumnName="shipaddress3")]
        public string Shipaddress3 { get; set; }

        /// <summary>
        ///配送城市
        /// </summary>           
        [SugarColumn(ColumnName="shipcity")]
        public string Shipcity { get; set; }

        /// <summary>
        ///配送省/州
        /// </summary>           
        [SugarColumn(ColumnName="shipstate")]
        public string Shipstate { get; set; }

        /// <summary>
        ///配送邮编
        /// </summary>           
        [SugarColumn(ColumnName="shippostalcode")]
        public string Shippostalcode { get; set; }

        /// <summary>
        ///配送国家
        /// </summary>           
        [SugarColumn(ColumnName="shipcountry")]
        public string Shipcountry { get; set; }

        /// <summary>
        ///配送电话
        /// </summary>           
        [SugarColumn(ColumnName="shipphonenumber")]
        public string Shipphonenumber { get; set; }

        /// <summary>
        ///账单地址1
        /// </summary>           
        [SugarColumn(ColumnName="billaddress1")]
        public string Billaddress1 { get; set; }

        /// <summary>
        ///账单地址2
        /// </summary>           
        [SugarColumn(ColumnName="billaddress2")]
        public string Billaddress2 { get; set; }

        /// <summary>
        ///账单地址3
        /// </summary>           
        [SugarColumn(ColumnName="billaddress3")]
        public string Billaddress3 { get; set; }

        /// <summary>
        ///最近更新时间




        /// </summary>           
        [SugarColumn(ColumnName="lastupdateddate")]
        public DateTime? Lastupdateddate { get; set; }

        /// <summary>
        ///账单城市




        /// </summary>           
        [SugarColumn(ColumnName="billcity")]
        public string Billcity { get; set; }

        /// <summary>
        ///账单省/州




        /// </summary>           
        [SugarColumn(ColumnName="billstate")]
        public string Billstate { get; set; }

        /// <summary>
        ///账单邮编
        /// </summary>           
        [SugarColumn(ColumnName="billpostalcode")]
        public string Billpostalcode { get; set; }

        /// <summary>
        ///账单国家
        /// </summary>           
        [SugarColumn(ColumnName="billcountry")]
        public string Billcountry { get; set; }

        /// <summary>
        ///商品促销金额





        /// </summary>           
        [SugarColumn(ColumnName="itempromotiondiscount")]
        public decimal? Itempromotiondiscount { get; set; }

        /// <summary>
        ///运费促销金额





        /// </summary>           
        [SugarColumn(ColumnName="shippromotiondiscount")]
        public decimal? Shippromotiondiscount { get; set; }

        /// <summary>
        ///承运人

        /// </summary>           
        [SugarColumn(ColumnName="carrier")]
        public string Carrier { get; set; }

        /// <summary>
        ///承运人提供的跟踪代码




        /// </summary>           
        [SugarColumn(ColumnName="trackingnumber")]
        public string Trackingnumber { get; set; }

        /// <summary>
        ///签收预计时间



        /// </summary>           
        [SugarColumn(ColumnName="estimatedarrivaldate")]
        public DateTime? Estimatedarrivaldate { get; set; }

        /// <summary>
        ///出库仓库



        /// </summary>           
        [SugarColumn(ColumnName="fulfillmentcenterid")]
        public string Fulfillmentcenterid { get; set; }

        /// <summary>
        ///配送渠道标识符有两种

        /// </summary>           
        [SugarColumn(ColumnName="fulfillmentchannel")]
        public string Fulfillmentchannel { get; set; }

        /// <summary>
        ///订单产生的销售平台

        /// </summary>           
        [SugarColumn(ColumnName="saleschannel")]
        public string Saleschannel { get; set; }

        /// <summary>
        ///报告ID 同步任务id

        /// </summary>           
        [SugarColumn(ColumnName="ReportID")]
        public string ReportID { get; set; }

        /// <summary>
        ///最后更新时间


        /// </summary>           
        [SugarColumn(ColumnName="LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        ///店铺ID

        /// </summary>           
        [SugarColumn(ColumnName="MerchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        ///录入日期

        /// </summary>           
        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        ///录入人

        /// </summary>           
        [SugarColumn(ColumnName="InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        ///更新人



        /// </summary>           
        [SugarColumn(ColumnName="UpdateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        ///数据导入记录ID数据导入记录ID


        /// </summary>           
        [SugarColumn(ColumnName="ImportRecordID")]
        public string ImportRecordID { get; set; }

    }
}
