/*
 * Maps rows of the AssignWarehouseRules table through SqlSugar, keyed by a ParaID string the
 * caller supplies. Each row holds a nullable OptionSelected number, an OptionValue string, a
 * SQLstate string, a remark, and the last editor and time.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AssignWarehouseRules")]
    public  class AssignWarehouseRules 
    {
           public AssignWarehouseRules(){


           }

           [SugarColumn(ColumnName = "ParaID", IsPrimaryKey = true)]
           public string ParaID { get; set; }

           [SugarColumn(ColumnName = "OptionSelected")]
           public int? OptionSelected { get; set; }

           [SugarColumn(ColumnName = "OptionValue")]
           public string OptionValue { get; set; }

           /// <summary>
           /// SQLstate is stored and read as plain text; this class neither runs nor checks it.
           /// </summary>
           [SugarColumn(ColumnName = "SQLstate")]
           public string SQLstate { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }

           [SugarColumn(ColumnName = "UserID")]
           public string UserID { get; set; }

           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime? UpdateTime { get; set; }
    }
}
