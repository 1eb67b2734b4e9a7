using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// One line of a payment bill. PRecordID holds the header's RecordID and PayableDtlRecordID
    /// holds the payable line being paid. Neither link is enforced by this mapping. RecordID is a
    /// caller-supplied string key. Amt is the only required amount. The fee columns are nullable,
    /// so sums over them need ?? 0 to avoid turning null.
    /// </summary>
    [SugarTable("VendorPayBillDetail")]
    public class VendorPayBillDetail
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. Amt defaults to 0 when it is not set.
           /// </summary>
           public VendorPayBillDetail(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PRecordID")]
           public string PRecordID {get;set;}

           /// <summary>
           /// Desc:收款类型
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AmtType")]
           public string AmtType {get;set;}

           /// <summary>
           /// Desc:应付款记录ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PayableDtlRecordID")]
           public string PayableDtlRecordID {get;set;}

           /// <summary>
           /// Desc:面单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IONumber")]
           public string IONumber {get;set;}

           /// <summary>
           /// Desc:采购单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PONumber")]
           public string PONumber {get;set;}

           /// <summary>
           /// Desc:ERP商品编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           /// <summary>
           /// Desc:数量
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Qty")]
           public int? Qty {get;set;}

           /// <summary>
           /// Desc:单价
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Price")]
           public decimal? Price {get;set;}

           /// <summary>
           /// Desc:金额
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Amt")]
           public decimal Amt {get;set;}

           /// <summary>
           /// Desc:物流费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ShippingFee")]
           public decimal? ShippingFee {get;set;}

           /// <summary>
           /// Desc:关税
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaxFee")]
           public decimal? TaxFee {get;set;}

           /// <summary>
           /// Desc:附加费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IncidentalsFee")]
           public decimal? IncidentalsFee {get;set;}

           /// <summary>
           /// Desc:其他费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OtherFee")]
           public decimal? OtherFee {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}
    }
}
