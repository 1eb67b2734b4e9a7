using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonFBAFeePreview (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("AmazonFBAFeePreview")]
    public class AmazonFBAFeePreview
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:sku
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Desc:fnsku
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fnsku")]
        public string Fnsku { get; set; }

        /// <summary>
        /// Desc:asin
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }

        /// <summary>
        /// Desc:productname
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productname")]
        public string Productname { get; set; }

        /// <summary>
        /// Desc:productgroup
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productgroup")]
        public string Productgroup { get; set; }

        /// <summary>
        /// Desc:brand
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Desc:fulfilledby
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fulfilledby")]
        public string Fulfilledby { get; set; }

        /// <summary>
        /// Desc:yourprice
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "yourprice")]
        public decimal? Yourprice { get; set; }

        /// <summary>
        /// Desc:salesprice
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "salesprice")]
        public decimal? Salesprice { get; set; }

        /// <summary>
        /// Desc:longestside
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "longestside")]
        public decimal? Longestside { get; set; }

        /// <summary>
        /// Desc:medianside
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "medianside")]
        public decimal? Medianside { get; set; }

        /// <summary>
        /// Desc:shortestside
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "shortestside")]
        public decimal? Shortestside { get; set; }

        /// <summary>
        /// Desc:lengthandgirth
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "lengthandgirth")]
        public decimal? Lengthandgirth { get; set; }

        /// <summary>
        /// Desc:unitofdimension
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "unitofdimension")]
        public string Unitofdimension { get; set; }

        /// <summary>
        /// Desc:itempackageweight
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "itempackageweight")]
        public decimal? Itempackageweight { get; set; }

        /// <summary>
        /// Desc:unitofweight
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "unitofweight")]
        public string Unitofweight { get; set; }

        /// <summary>
        /// Desc:productsizetier
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productsizetier")]
        public string Productsizetier { get; set; }

        /// <summary>
        /// Desc:currency
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Desc:estimatedfeetotal
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "estimatedfeetotal")]
        public decimal? Estimatedfeetotal { get; set; }

        /// <summary>
        /// Desc:estimatedreferralfeeperunit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "estimatedreferralfeeperunit")]
        public decimal? Estimatedreferralfeeperunit { get; set; }

        /// <summary>
        /// Desc:estimatedvariableclosingfee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "estimatedvariableclosingfee")]
        public decimal? Estimatedvariableclosingfee { get; set; }

        /// <summary>
        /// Desc:estimatedorderhandlingfeeperorder
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "estimatedorderhandlingfeeperorder")]
        public decimal? Estimatedorderhandlingfeeperorder { get; set; }

        /// <summary>
        /// Desc:estimatedpickpackfeeperunit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "estimatedpickpackfeeperunit")]
        public decimal? Estimatedpickpackfeeperunit { get; set; }

        /// <summary>
        /// Desc:expectedfulfillmentfeeperunit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedfulfillmentfeeperunit")]
        public decimal? Expectedfulfillmentfeeperunit { get; set; }

        /// <summary>
        /// Desc:expecteddomesticfulfilmentfeeperunit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expecteddomesticfulfilmentfeeperunit")]
        public decimal? Expecteddomesticfulfilmentfeeperunit { get; set; }

        /// <summary>
        /// Desc:expectedefnfulfilmentfeeperunituk
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedefnfulfilmentfeeperunituk")]
        public decimal? Expectedefnfulfilmentfeeperunituk { get; set; }

        /// <summary>
        /// Desc:expectedefnfulfilmentfeeperunitde
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedefnfulfilmentfeeperunitde")]
        public decimal? Expectedefnfulfilmentfeeperunitde { get; set; }

        /// <summary>
        /// Desc:expectedefnfulfilmentfeeperunitfr
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedefnfulfilmentfeeperunitfr")]
        public decimal? Expectedefnfulfilmentfeeperunitfr { get; set; }

        /// <summary>
        /// Desc:expectedefnfulfilmentfeeperunitit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedefnfulfilmentfeeperunitit")]
        public decimal? Expectedefnfulfilmentfeeperunitit { get; set; }

        /// <summary>
        /// Desc:expectedefnfulfilmentfeeperunites
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedefnfulfilmentfeeperunites")]
        public decimal? Expectedefnfulfilmentfeeperunites { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

    }
}
