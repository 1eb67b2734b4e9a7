using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// MessageFromEbayB
	///</summary>
	[SugarTable("MessageFromEbayB")]
	public class MessageFromEbayB
	{
		/// <summary>
		/// Every column here is nullable, so code that reads a row must allow for null in any
		/// field, including the identifiers MessageID and ExternalMessageID.
		/// </summary>
		public MessageFromEbayB(){


		}
		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Content")]
		public string Content {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ExpirationDate")]
		public DateTime? ExpirationDate {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ExternalMessageID")]
		public string ExternalMessageID {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Flagged")]
		public byte? Flagged {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="FolderID")]
		public string FolderID {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ForwardDetails")]
		public string ForwardDetails {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="HighPriority")]
		public byte? HighPriority {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ItemEndTime")]
		public DateTime? ItemEndTime {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ItemID")]
		public string ItemID {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ItemTitle")]
		public string ItemTitle {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ListingStatus")]
		public string ListingStatus {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="MessageID")]
		public string MessageID {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="MediaName")]
		public string MediaName {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="MediaURL")]
		public string MediaURL {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="MessageType")]
		public string MessageType {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="QuestionType")]
		public string QuestionType {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Read")]
		public byte? Read {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ReceiveDate")]
		public DateTime? ReceiveDate {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="RecipientUserID")]
		public string RecipientUserID {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Replied")]
		public byte? Replied {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ResponseEnabled")]
		public byte? ResponseEnabled {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ResponseURL")]
		public string ResponseURL {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Sender")]
		public string Sender {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="SendToName")]
		public string SendToName {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Subject")]
		public string Subject {get;set;}

		/// <summary>
		/// Desc:
		/// Default:NULL
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Text")]
		public string Text {get;set;}

  }
}
