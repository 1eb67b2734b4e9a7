using System;
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("Amazon_FeedBack")]
    public partial class AmazonFeedback
    {
           /// <summary>
           /// Row type for the Amazon_FeedBack table, one buyer feedback entry per row. Date is a
           /// non-nullable DateTime even though its Nullable note says True, so a null read from
           /// the database cannot be held here, and a row built without setting Date carries
           /// DateTime.MinValue. Rating is int?, and no range is enforced in this type.
           /// ArrivedOnTime, ItemAsDescribed and CustomerService are free text, not booleans, so
           /// checks on them must compare the stored strings. FeedBackID is a separate nullable
           /// string that sits beside the identity ID, which is the only key declared here, so
           /// nothing in this mapping stops two rows with the same FeedBackID. IsValid,
           /// ResolveStatus and DealStatus are plain strings with no allowed set of values fixed by
           /// this type. Every other column starts as null.
           /// </summary>
           public AmazonFeedback(){


           }
           /// <summary>
           /// Desc:自动编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:销售用户ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:订单ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:RaterEmail
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RaterEmail")]
           public string RaterEmail {get;set;}

           /// <summary>
           /// Desc:Date
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Date")]
           public DateTime Date {get;set;}

           /// <summary>
           /// Desc:Rating
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Rating")]
           public int? Rating {get;set;}

           /// <summary>
           /// Desc:Comments
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Comments")]
           public string Comments {get;set;}

           /// <summary>
           /// Desc:YourResponse
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="YourResponse")]
           public string YourResponse {get;set;}
           /// <summary>
           /// Desc:ArrivedOnTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ArrivedOnTime")]
           public string ArrivedOnTime {get;set;}

           /// <summary>
           /// Desc:ItemAsDescribed
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ItemAsDescribed")]
           public string ItemAsDescribed {get;set;}

           /// <summary>
           /// Desc:CustomerService
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CustomerService")]
           public string CustomerService {get;set;}

           /// <summary>
           /// Desc:RaterRole
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RaterRole")]
           public string RaterRole {get;set;}

           /// <summary>
           /// Desc:InputDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:IsValid
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:ResolveStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ResolveStatus")]
           public string ResolveStatus {get;set;}

           /// <summary>
           /// Desc:LastUpdateTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastUpdateTime")]
           public DateTime? LastUpdateTime {get;set;}

           /// <summary>
           /// Desc:FeedBackID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FeedBackID")]
           public string FeedBackID {get;set;}

           /// <summary>
           /// Desc:Remark
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:DealStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DealStatus")]
           public string DealStatus {get;set;}
    }
}
