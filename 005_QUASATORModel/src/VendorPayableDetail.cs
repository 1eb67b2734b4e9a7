using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// One row of a supplier payable, keyed by a caller-supplied string RecordID. PRecordID holds
    /// the parent record's ID and has no mapped relation here. Amt, InputUserID and InputDate are
    /// the non-null columns, so they must be filled before an insert.
    /// </summary>
    [SugarTable("VendorPayableDetail")]
    public class VendorPayableDetail
    {
           /// <summary>
           /// SqlSugar builds rows through this parameterless constructor, so it must stay. Nothing
           /// is initialised here: Amt starts at 0, and InputDate starts at DateTime.MinValue until
           /// it is set. A SQL Server datetime column only accepts years from 1753 onward, so an
           /// unset InputDate fails on insert into such a column.
           /// </summary>
           public VendorPayableDetail(){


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
           /// Desc:面单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IONumber")]
           public string IONumber {get;set;}

           /// <summary>
           /// Desc:订单记录ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderRecordID")]
           public string OrderRecordID {get;set;}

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
           /// Default:0
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Amt")]
           public decimal Amt {get;set;}

           /// <summary>
           /// Desc:录入人
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:录入日期
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:入账日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PayDate")]
           public DateTime? PayDate {get;set;}

           /// <summary>
           /// Desc:入库单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InStoreIONumber")]
           public string InStoreIONumber {get;set;}

           /// <summary>
           /// Desc:核实账期日
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="VerifyAccountDate")]
           public DateTime? VerifyAccountDate {get;set;}

           /// <summary>
           /// Desc:预计付款日
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExpectPayDate")]
           public DateTime? ExpectPayDate {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}
    }
}
