/*
 * Maps rows of the AnotherPayBillDetail table through SqlSugar. Each row has its own string
 * RecordID key and a PRecordID string, plus seller, SKU, order, store, vendor, quantity, amount,
 * remark and department columns.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AnotherPayBillDetail")]
    public  class AnotherPayBillDetail 
    {
           public AnotherPayBillDetail(){


           }

           /// <summary>
           /// The key is a string the caller assigns; SqlSugar will not fill it.
           /// </summary>
           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           [SugarColumn(ColumnName = "PRecordID")]
           public string PRecordID { get; set; }

           [SugarColumn(ColumnName = "SellerID")]
           public string SellerID { get; set; }

           [SugarColumn(ColumnName = "SKU")]
           public string SKU { get; set; }

           [SugarColumn(ColumnName = "OrderID")]
           public string OrderID { get; set; }

           [SugarColumn(ColumnName = "StoreID")]
           public string StoreID { get; set; }

           [SugarColumn(ColumnName = "VendorID")]
           public string VendorID { get; set; }

           /// <summary>
           /// Qty is nullable, so a row may store NULL, while Amt below is a plain decimal that
           /// defaults to 0.
           /// </summary>
           [SugarColumn(ColumnName = "Qty")]
           public int? Qty { get; set; }

           [SugarColumn(ColumnName = "Amt")]
           public decimal Amt { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }

           [SugarColumn(ColumnName = "Department")]
           public string Department { get; set; }
    }
}
