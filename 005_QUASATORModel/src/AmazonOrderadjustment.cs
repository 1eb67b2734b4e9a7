using System;
using SqlSugar;

///<summary>
///表Amazon_OrderAdjustment
///</summary>
namespace QUASATOR.Model
{
     /// <summary>
     /// Header row of a refund or adjustment. Its line rows point back to it through their
     /// PRecordID.
     /// </summary>
     [SugarTable("Amazon_OrderAdjustment")]
    public class AmazonOrderadjustment
    {

           /// <summary>
           /// Desc:主键ID自增包含别名和数据库映射属性
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID {get;set;}
           /// <summary>
           /// Desc:ID,无平台数据自动生成,如KICK,SCD中为目标订单ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "RecordID")]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:店铺名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:亚马逊订单ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:保留字段
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "MerchantOrderID")]
           public string MerchantOrderID {get;set;}

           /// <summary>
           /// Desc:退款原因
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "AdjustmentReason")]
           public string AdjustmentReason {get;set;}

           /// <summary>
           /// Desc:退款金额
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "Amount")]
           public decimal Amount {get;set;}

           /// <summary>
           /// Desc:退货运费金额
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "ReturnShippingAmount")]
           public decimal ReturnShippingAmount {get;set;}

           /// <summary>
           /// Desc:亏您亏我比例
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "GoodwillAmount")]
           public decimal GoodwillAmount {get;set;}

           /// <summary>
           /// Desc:默认CAD
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CurrencyID")]
           public string CurrencyID {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Memo")]
           public string Memo {get;set;}

           /// <summary>
           /// Desc:添加人
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "AddUser")]
           public string AddUser {get;set;}

           /// <summary>
           /// Desc:添加时间
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "AddTime")]
           public DateTime AddTime {get;set;}

           /// <summary>
           /// Desc:修改人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "UpdateUser")]
           public string UpdateUser {get;set;}

           /// <summary>
           /// Desc:最后操作时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "UpdateUserTime")]
           public DateTime? UpdateUserTime {get;set;}

           /// <summary>
           /// Desc:最后更新时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:审批人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CheckUserID")]
           public string CheckUserID {get;set;}

           /// <summary>
           /// Desc:审批时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CheckTime")]
           public DateTime? CheckTime {get;set;}

           /// <summary>
           /// Desc:退款状态0已录入1已提交 2退款完成
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:退款类型Refund,GuaranteeClaim,Chargeback,Payment,CanceledLightning,Reimbursement,ServiceProviderCredit,Courtesy
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "RefundedType")]
           public string RefundedType {get;set;}

           /// <summary>
           /// Desc:已退金额
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "AmountRefunded")]
           public decimal? AmountRefunded {get;set;}

           /// <summary>
           /// Desc:失败原因
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ErrorMessage")]
           public string ErrorMessage {get;set;}

           /// <summary>
           /// Desc:任务ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "UploadTransactionID")]
           public string UploadTransactionID {get;set;}

           /// <summary>
           /// Desc:任务提交时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "UploadTime")]
           public DateTime? UploadTime {get;set;}

           /// <summary>
           /// Desc:结果下载时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "DownLoadResultTime")]
           public DateTime? DownLoadResultTime {get;set;}

           /// <summary>
           /// Desc:是否有效
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid {get;set;}
    }
}
