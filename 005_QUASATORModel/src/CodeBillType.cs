/*
 * Maps the CodeBillType table through SqlSugar, keyed by an integer BillCode with a name and a
 * remark. BillCode is not an identity, so callers must supply it on insert.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodeBillType")]
    public  class CodeBillType 
    {
           public CodeBillType(){


           }

           [SugarColumn(ColumnName = "BillCode", IsPrimaryKey = true)]
           public int BillCode { get; set; }

           [SugarColumn(ColumnName = "BillName")]
           public string BillName { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }
    }
}
