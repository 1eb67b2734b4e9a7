using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayAddItemLMSJob")]
    public partial class EBayAddItemLMSJob
    {
           /// <summary>
           /// Maps one listing job row keyed by an identity ID. Jobid, Jobtype and Jobstatus are
           /// kept as text alongside the input and output file reference IDs, while Status is a
           /// separate nullable int and is not the same thing as Jobstatus. ActionStep records the
           /// step the job has reached. Every column except ID is nullable, so a row can be saved
           /// before the job ids are known.
           /// </summary>
           public EBayAddItemLMSJob(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey =true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:SellerID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:ListingSite
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ListingSite")]
           public string ListingSite {get;set;}

           /// <summary>
           /// Desc:Jobtype
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Jobtype")]
           public string Jobtype {get;set;}

           /// <summary>
           /// Desc:Jobid
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Jobid")]
           public string Jobid {get;set;}

           /// <summary>
           /// Desc:InputfileRefID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputfileRefID")]
           public string InputfileRefID {get;set;}

           /// <summary>
           /// Desc:Jobstatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Jobstatus")]
           public string Jobstatus {get;set;}

           /// <summary>
           /// Desc:ActionStep
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActionStep")]
           public string ActionStep {get;set;}

           /// <summary>
           /// Desc:OutputfileRefID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OutputfileRefID")]
           public string OutputfileRefID {get;set;}

           /// <summary>
           /// Desc:Status
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public int? Status {get;set;}

           /// <summary>
           /// Desc:AddDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddDate")]
           public DateTime? AddDate {get;set;}

    }
}
