using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FinancialProfitTask")]
    public partial class AmazonFinancialprofittask
    {
           /// <summary>
           /// Row type for the Amazon_FinancialProfitTask table, one profit report generation
           /// request. OrderStartDate, OrderEndDate and RequestDate are non-nullable DateTime
           /// values, so a row built without setting them holds DateTime.MinValue, which falls
           /// outside SQL Server's datetime range and would fail on insert. Nothing here checks
           /// that the start date comes before the end date. CompleteDate stays null until it is
           /// set, and FileName likewise. TaskStatus is a free string. ID is the value that report
           /// rows carry in TaskID.
           /// </summary>
           public AmazonFinancialprofittask(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:SellerID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:OrderStartDate
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="OrderStartDate")]
           public DateTime OrderStartDate {get;set;}

           /// <summary>
           /// Desc:OrderEndDate
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="OrderEndDate")]
           public DateTime OrderEndDate {get;set;}

           /// <summary>
           /// Desc:OrderType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderType")]
           public string OrderType {get;set;}

           /// <summary>
           /// Desc:RequestUser
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RequestUser")]
           public string RequestUser {get;set;}

           /// <summary>
           /// Desc:RequestDate
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RequestDate")]
           public DateTime RequestDate {get;set;}

           /// <summary>
           /// Desc:TaskStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaskStatus")]
           public string TaskStatus {get;set;}

           /// <summary>
           /// Desc:CompleteDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CompleteDate")]
           public DateTime? CompleteDate {get;set;}

           /// <summary>
           /// Desc:FileName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FileName")]
           public string FileName {get;set;}
    }
}
