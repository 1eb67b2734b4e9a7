/*
 * Maps rows of the eBayBatchSendMessageGenerated table through SqlSugar: a database-generated int
 * Id, plus who generated the row, when, a remark and a nullable TotalCount. The int Id has the
 * same type as the RecordID column that EBayBatchSendMessageTask describes as a batch Id.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayBatchSendMessageGenerated")]
    public partial class EBayBatchSendMessageGenerated
    {
           /// <summary>
           /// Leaves Id at 0 and every other property null; GenerateTime and TotalCount are
           /// nullable, so an unset time or count is kept as missing rather than as a default date
           /// or zero.
           /// </summary>
           public EBayBatchSendMessageGenerated(){


           }
           /// <summary>
           /// Desc:Id
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Id",IsPrimaryKey =true,IsIdentity =true)]
           public int Id {get;set;}

           /// <summary>
           /// Desc:GenerateUserID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="GenerateUserID")]
           public string GenerateUserID {get;set;}

           /// <summary>
           /// Desc:GenerateTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="GenerateTime")]
           public DateTime? GenerateTime {get;set;}

           /// <summary>
           /// Desc:Remark
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:TotalCount
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TotalCount")]
           public int? TotalCount {get;set;}
    }
}
