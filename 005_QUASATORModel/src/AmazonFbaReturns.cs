using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBA_Returns")]
    public partial class AmazonFbaReturns
    {
           /// <summary>
           /// Row type for the Amazon_FBA_Returns table, one fulfilment-centre return line for a
           /// seller. The constructor leaves every column unset, and apart from the identity ID
           /// they are all nullable. Quantity is int?, so a missing quantity is stored as null
           /// rather than 0, and any sum over returns has to decide how to treat those rows.
           /// IsValid, Status and DealStatus are free strings, and no set of allowed values is
           /// enforced here, so filters on them have to match the exact text the loader writes. The
           /// database assigns ID on insert. The mapped column names licenseplatenumber,
           /// customercomments and aMerchantId are lower case, and renaming the properties is
           /// harmless as long as each ColumnName value stays the same. SKU, Asin and FnSku are
           /// stored as plain strings, and nothing in this type ties them to each other or to other
           /// tables, so a mismatch between them would not be caught when a row is saved.
           /// </summary>
           public AmazonFbaReturns(){


           }
           /// <summary>
           /// Desc:自动编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:销售用户ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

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
           /// Desc:FnSku
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FnSku")]
           public string FnSku {get;set;}

           /// <summary>
           /// Desc:ProductName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductName")]
           public string ProductName {get;set;}

           /// <summary>
           /// Desc:Quantity
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Quantity")]
           public int? Quantity {get;set;}

           /// <summary>
           /// Desc:FulfillmentCenterId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FulfillmentCenterId")]
           public string FulfillmentCenterId {get;set;}

           /// <summary>
           /// Desc:DetailedDisposition
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DetailedDisposition")]
           public string DetailedDisposition {get;set;}

           /// <summary>
           /// Desc:ReturnDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReturnDate")]
           public DateTime? ReturnDate {get;set;}

           /// <summary>
           /// Desc:Reason
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Reason")]
           public string Reason {get;set;}

           /// <summary>
           /// Desc:录入时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:是否有效
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:处理的状态
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:ReportID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReportID")]
           public string ReportID {get;set;}

           /// <summary>
           /// Desc:Remark
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:DealStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DealStatus")]
           public string DealStatus {get;set;}

           /// <summary>
           /// Desc:licenseplatenumber
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="licenseplatenumber")]
           public string Licenseplatenumber {get;set;}

           /// <summary>
           /// Desc:customercomments
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="customercomments")]
           public string Customercomments {get;set;}

           /// <summary>
           /// Desc:aMerchantId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="aMerchantId")]
           public string AMerchantId {get;set;}
    }
}
