using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// One row in the Amazon_ManualProfitReportDtl table. TaskID is non-nullable and ties the row
    /// to a profit task. OrderID and SKU can be null, so a row may not match a report row by order
    /// or SKU. The amounts are nullable and have to be coalesced before they are summed.
    /// </summary>
    [SugarTable("Amazon_ManualProfitReportDtl")]
    public class AmazonManualprofitreportdtl
    {
           /// <summary>
           /// Empty constructor. Every nullable column stays null until it is set. TaskID starts at
           /// 0, so it must be assigned before insert or the row links to no task.
           /// </summary>
           public AmazonManualprofitreportdtl(){


           }
           /// <summary>
           /// Desc:自增ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID" ,IsPrimaryKey = true, IsIdentity = true)]
           public int ID { get; set; }

           /// <summary>
           /// Desc:利润统计任务ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="TaskID")]
           public int TaskID { get; set; }

           /// <summary>
           /// Desc:订单编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderID")]
           public string OrderID { get; set; }

           /// <summary>
           /// Desc:全称SELLERSKU，该订单卖家SKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SKU")]
           public string SKU { get; set; }

           /// <summary>
           /// Desc:ASIN编号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Asin")]
           public string Asin { get; set; }

           /// <summary>
           /// Desc:产品编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode { get; set; }

           /// <summary>
           /// Desc:商品的质量
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SKUQty")]
           public int? SKUQty { get; set; }

           /// <summary>
           /// Desc:产品数量
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductQty")]
           public int? ProductQty { get; set; }

           /// <summary>
           /// Desc:成本价-人民币
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PurchaseRMB")]
           public decimal? PurchaseRMB { get; set; }

           /// <summary>
           /// Desc:FBM订单配送费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FBMShippingFee")]
           public decimal? FBMShippingFee { get; set; }

           /// <summary>
           /// Desc:产品价格(包括礼品包装费用，但不包括配送费、发票抬头费、运费或折扣)
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCharges")]
           public decimal? ProductCharges { get; set; }
    }
}
