/*
 * Maps the CodePoCompany table through SqlSugar: a string Code key set by the caller, a
 * CompanyName, a string IsValid, and nullable input and update timestamps with their users.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CodePoCompany")]
    public  class CodePoCompany 
    {
           public CodePoCompany(){


           }

           [SugarColumn(ColumnName = "Code", IsPrimaryKey = true)]
           public string Code { get; set; }

           [SugarColumn(ColumnName = "CompanyName")]
           public string CompanyName { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }

           [SugarColumn(ColumnName = "InputDate")]
           public DateTime? InputDate { get; set; }

           [SugarColumn(ColumnName = "InputUser")]
           public string InputUser { get; set; }

           /// <summary>
           /// The update pair here is named UpdateTime and UpdateUser, unlike UpdateDate and
           /// UpdateUserID in the other code tables, so code written against those names will not
           /// find them here.
           /// </summary>
           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime? UpdateTime { get; set; }

           [SugarColumn(ColumnName = "UpdateUser")]
           public string UpdateUser { get; set; }
    }
}
