using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayBatchSendMessageTask")]
    public partial class EBayBatchSendMessageTask
    {
           /// <summary>
           /// Maps one message to send for a single order, keyed by an identity Id. RecordID is the
           /// batch Id, the Id of an EBayBatchSendMessageGenerated row. It is a non-null int, so it
           /// must be set before an insert. Status, CheckUserId and CheckDate record the review of
           /// the message, and ErrorMessage is nullable, so a message with no failure leaves it
           /// null.
           /// </summary>
           public EBayBatchSendMessageTask(){


           }
           /// <summary>
           /// Desc:Id
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Id",IsPrimaryKey =true,IsIdentity =true)]
           public int Id {get;set;}

           /// <summary>
           /// Desc:SE订单号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:消息内容
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Message")]
           public string Message {get;set;}

           /// <summary>
           /// Desc:生成用户
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddUser")]
           public string AddUser {get;set;}

           /// <summary>
           /// Desc:批次Id
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID")]
           public int RecordID {get;set;}

           /// <summary>
           /// Desc:处理状态
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:审核人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckUserId")]
           public string CheckUserId {get;set;}

           /// <summary>
           /// Desc:审核时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckDate")]
           public DateTime? CheckDate {get;set;}

           /// <summary>
           /// Desc:创建时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CreateTime")]
           public DateTime? CreateTime {get;set;}

           /// <summary>
           /// Desc:ErrorMessage
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ErrorMessage")]
           public string ErrorMessage {get;set;}
    }
}
