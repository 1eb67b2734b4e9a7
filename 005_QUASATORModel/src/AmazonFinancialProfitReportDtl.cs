using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FinancialProfitReportDtl")]
    public partial class AmazonFinancialprofitreportdtl
    {
           /// <summary>
           /// Row type for the Amazon_FinancialProfitReportDtl table, the line detail under a
           /// profit report row. It is grouped by TaskID and OrderID. TaskID is non-nullable, so a
           /// row that is never assigned a task stores 0. SKUQty and ProductQty are separate int?
           /// columns, so one SKU line can carry a product count that differs from its SKU count.
           /// Nothing here multiplies them, and null in either column has to be handled by the
           /// caller. PurchaseRMB, FBMShippingFee and ProductCharges are decimal? and default to
           /// null. Whether each amount is per unit or per line is not fixed by this type.
           /// </summary>
           public AmazonFinancialprofitreportdtl(){


           }
           /// <summary>
           /// Desc: 自动编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:任务ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="TaskID")]
           public int TaskID {get;set;}
        
           /// <summary>
           /// Desc:订单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:SKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SKU")]
           public string SKU {get;set;}

           /// <summary>
           /// Desc:Asin
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Asin")]
           public string Asin {get;set;}

           /// <summary>
           /// Desc:产品编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           /// <summary>
           /// Desc:SKU数量
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SKUQty")]
           public int? SKUQty {get;set;}

           /// <summary>
           /// Desc:商品件数
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductQty")]
           public int? ProductQty {get;set;}

           /// <summary>
           /// Desc:采购价
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PurchaseRMB")]
           public decimal? PurchaseRMB {get;set;}

           /// <summary>
           /// Desc:FBM物流费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FBMShippingFee")]
           public decimal? FBMShippingFee {get;set;}

           /// <summary>
           /// Desc:销售金额
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCharges")]
           public decimal? ProductCharges {get;set;}
    }
}
