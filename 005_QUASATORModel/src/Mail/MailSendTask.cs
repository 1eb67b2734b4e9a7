/*
 * Describes one outgoing mail task: sender and recipient addresses, subject, HTML flag,
 * attachment, status, scheduling and update times, and the order, item and ASIN it relates to.
 * Each property is a straight pass-through to its private field with no validation. The class has
 * no body text field; MailSendContent carries a ContentText with a PSendID string.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class MailSendTask
	{
		private string _sendID;
		private string _sellerID;
		private string _sourceID;
		private string _mailFromName;
		private string _mailFrom;
		/// <summary>
		/// MailTo, MailCC and MailBCC are single strings, so several addresses, if any, have to be
		/// packed into one value by whoever sets them.
		/// </summary>
		private string _mailTo;
		private string _mailCC;
		private string _mailBCC;
		/// <summary>
		/// All seven date fields in this class are nullable, so a time not yet known stays null
		/// instead of DateTime.MinValue.
		/// </summary>
		private Nullable<DateTime> _mailDate;
		private string _subject;
		/// <summary>
		/// IsHTML defaults to false, and MailStatus and TaskID default to 0, on a new instance
		/// until set.
		/// </summary>
		private bool _isHTML;
		private string _attachment;
		/// <summary>
		/// A bare int with no enum or range check here, so the meaning of each value lives with the
		/// code that reads and writes it.
		/// </summary>
		private int _mailStatus;
		private string _sendMan;
		/// <summary>
		/// Nullable, so a task with no SysSendDate keeps null here rather than a placeholder date.
		/// </summary>
		private Nullable<DateTime> _sysSendDate;
		private string _sysLog;
		private string _actionType;
		/// <summary>
		/// Non-nullable int, unlike the string identifiers around it, so an unassigned task ID
		/// reads as 0.
		/// </summary>
		private int _taskID;
		private string _orderID;
		private string _asin;
		/// <summary>
		/// Nullable; null means no expected send time has been set on this task.
		/// </summary>
		private Nullable<DateTime> _expectedSendTime;
		private string _orderItemID;
		/// <summary>
		/// Four separate nullable timestamps, each stored independently; nothing in this class
		/// keeps them in step.
		/// </summary>
		private Nullable<DateTime> _sendTimeFBAUpdateTime;
		private Nullable<DateTime> _sendTimeFBMUpdateTime;
		private Nullable<DateTime> _sendTimeUpdateTime;
		private Nullable<DateTime> _sKUOrAsinUpdateTime;
		/// <summary>
		/// Free text, with no format enforced by this class.
		/// </summary>
		private string _templateVer;
		/// <summary>
		/// SendID
		/// </summary>
		public string SendID
		{
			set{ _sendID = value; }
			get{return _sendID;}
		}
		/// <summary>
		/// SellerID
		/// </summary>
		public string SellerID
		{
			set{ _sellerID = value; }
			get{return _sellerID;}
		}
		/// <summary>
		/// SourceID
		/// </summary>
		public string SourceID
		{
			set{ _sourceID = value; }
			get{return _sourceID;}
		}
		/// <summary>
		/// MailFromName
		/// </summary>
		public string MailFromName
		{
			set{ _mailFromName = value; }
			get{return _mailFromName;}
		}
		/// <summary>
		/// MailFrom
		/// </summary>
		public string MailFrom
		{
			set{ _mailFrom = value; }
			get{return _mailFrom;}
		}
		/// <summary>
		/// MailTo
		/// </summary>
		public string MailTo
		{
			set{ _mailTo = value; }
			get{return _mailTo;}
		}
		/// <summary>
		/// MailCC
		/// </summary>
		public string MailCC
		{
			set{ _mailCC = value; }
			get{return _mailCC;}
		}
		/// <summary>
		/// MailBCC
		/// </summary>
		public string MailBCC
		{
			set{ _mailBCC = value; }
			get{return _mailBCC;}
		}
		/// <summary>
		/// MailDate
		/// </summary>
		public Nullable<DateTime> MailDate
		{
			set{ _mailDate = value; }
			get{return _mailDate;}
		}
		/// <summary>
		/// Subject
		/// </summary>
		public string Subject
		{
			set{ _subject = value; }
			get{return _subject;}
		}
		/// <summary>
		/// IsHTML
		/// </summary>
		public bool IsHTML
		{
			set{ _isHTML = value; }
			get{return _isHTML;}
		}
		/// <summary>
		/// Attachment
		/// </summary>
		public string Attachment
		{
			set{ _attachment = value; }
			get{return _attachment;}
		}
		/// <summary>
		/// MailStatus
		/// </summary>
		public int MailStatus
		{
			set{ _mailStatus = value; }
			get{return _mailStatus;}
		}
		/// <summary>
		/// SendMan
		/// </summary>
		public string SendMan
		{
			set{ _sendMan = value; }
			get{return _sendMan;}
		}
		/// <summary>
		/// SysSendDate
		/// </summary>
		public Nullable<DateTime> SysSendDate
		{
			set{ _sysSendDate = value; }
			get{return _sysSendDate;}
		}
		/// <summary>
		/// SysLog
		/// </summary>
		public string SysLog
		{
			set{ _sysLog = value; }
			get{return _sysLog;}
		}
		/// <summary>
		/// ActionType
		/// </summary>
		public string ActionType
		{
			set{ _actionType = value; }
			get{return _actionType;}
		}
		/// <summary>
		/// TaskID
		/// </summary>
		public int TaskID
		{
			set{ _taskID = value; }
			get{return _taskID;}
		}
		/// <summary>
		/// OrderID
		/// </summary>
		public string OrderID
		{
			set{ _orderID = value; }
			get{return _orderID;}
		}
		/// <summary>
		/// Asin
		/// </summary>
		public string Asin
		{
			set{ _asin = value; }
			get{return _asin;}
		}
		/// <summary>
		/// ExpectedSendTime
		/// </summary>
		public Nullable<DateTime> ExpectedSendTime
		{
			set{ _expectedSendTime = value; }
			get{return _expectedSendTime;}
		}
		/// <summary>
		/// OrderItemID
		/// </summary>
		public string OrderItemID
		{
			set{ _orderItemID = value; }
			get{return _orderItemID;}
		}
		/// <summary>
		/// SendTimeFBAUpdateTime
		/// </summary>
		public Nullable<DateTime> SendTimeFBAUpdateTime
		{
			set{ _sendTimeFBAUpdateTime = value; }
			get{return _sendTimeFBAUpdateTime;}
		}
		/// <summary>
		/// SendTimeFBMUpdateTime
		/// </summary>
		public Nullable<DateTime> SendTimeFBMUpdateTime
		{
			set{ _sendTimeFBMUpdateTime = value; }
			get{return _sendTimeFBMUpdateTime;}
		}
		/// <summary>
		/// SendTimeUpdateTime
		/// </summary>
		public Nullable<DateTime> SendTimeUpdateTime
		{
			set{ _sendTimeUpdateTime = value; }
			get{return _sendTimeUpdateTime;}
		}
		/// <summary>
		/// SKUOrAsinUpdateTime
		/// </summary>
		public Nullable<DateTime> SKUOrAsinUpdateTime
		{
			set{ _sKUOrAsinUpdateTime = value; }
			get{return _sKUOrAsinUpdateTime;}
		}
		/// <summary>
		/// TemplateVer
		/// </summary>
		public string TemplateVer
		{
			set{ _templateVer = value; }
			get{return _templateVer;}
		}
	}
}
