/*
 * Represents one received mail record: addresses, subject, charset, HTML flag, attachment name,
 * dates for the mail, its download and its reply, the folder BoxID, status, read state, linked
 * order and a conversation id. Every property reads or writes its private field, except
 * IsStarMark, which is an auto-property declared after the rest. QueryMailsDetailResponse exposes
 * many of the same names (ID, BoxID, ConversationID, SellerID, addresses, Subject, OrderID,
 * IsStarMark) for the detail view.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class Mails
	{
		private string _iD;
		private string _sellerID;
		/// <summary>
		/// Non-nullable long, unlike MailAccounts.MailUID, so a record without a UID reads as 0.
		/// </summary>
		private long _mailUID;
		private string _mailFromName;
		private string _mailFrom;
		private string _mailTo;
		private string _mailCC;
		private string _subject;
		private string _charSet;
		private bool _isHTML;
		private string _attachmentFileName;
		/// <summary>
		/// MailDate, DownloadDate and ReplyTime are non-nullable, so an unset one reads as
		/// DateTime.MinValue rather than null.
		/// </summary>
		private DateTime _mailDate;
		private string _downloadMan;
		private DateTime _downloadDate;
		private string _replyMan;
		private DateTime _replyTime;
		/// <summary>
		/// Refers to a folder by the same kind of int BoxID that MailBox and MailTemplate use; it
		/// reads 0 when unset.
		/// </summary>
		private int _boxID;
		private int _mailStatus;
		private string _buyercountry;
		/// <summary>
		/// A string, not a bool, so read state is whatever text the caller stores and can't be
		/// swapped with the bool flags in this class.
		/// </summary>
		private string _isRead;
		private string _readMan;
		private string _orderID;
		private string _originalMailFrom;
		/// <summary>
		/// Nullable bool with three states: true, false, or null when not set.
		/// </summary>
		private Nullable<bool> _isLast;
		private string _conversationID;
		/// <summary>
		/// ID
		/// </summary>
		public string ID
		{
			set{ _iD = value; }
			get{return _iD;}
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
		/// MailUID
		/// </summary>
		public long MailUID
		{
			set{ _mailUID = value; }
			get{return _mailUID;}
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
		/// Subject
		/// </summary>
		public string Subject
		{
			set{ _subject = value; }
			get{return _subject;}
		}
		/// <summary>
		/// CharSet
		/// </summary>
		public string CharSet
		{
			set{ _charSet = value; }
			get{return _charSet;}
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
		/// AttachmentFileName
		/// </summary>
		public string AttachmentFileName
		{
			set{ _attachmentFileName = value; }
			get{return _attachmentFileName;}
		}
		/// <summary>
		/// MailDate
		/// </summary>
		public DateTime MailDate
		{
			set{ _mailDate = value; }
			get{return _mailDate;}
		}
		/// <summary>
		/// DownloadMan
		/// </summary>
		public string DownloadMan
		{
			set{ _downloadMan = value; }
			get{return _downloadMan;}
		}
		/// <summary>
		/// DownloadDate
		/// </summary>
		public DateTime DownloadDate
		{
			set{ _downloadDate = value; }
			get{return _downloadDate;}
		}
		/// <summary>
		/// ReplyMan
		/// </summary>
		public string ReplyMan
		{
			set{ _replyMan = value; }
			get{return _replyMan;}
		}
		/// <summary>
		/// ReplyTime
		/// </summary>
		public DateTime ReplyTime
		{
			set{ _replyTime = value; }
			get{return _replyTime;}
		}
		/// <summary>
		/// BoxID
		/// </summary>
		public int BoxID
		{
			set{ _boxID = value; }
			get{return _boxID;}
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
		/// Buyercountry
		/// </summary>
		public string Buyercountry
		{
			set{ _buyercountry = value; }
			get{return _buyercountry;}
		}
		/// <summary>
		/// IsRead
		/// </summary>
		public string IsRead
		{
			set{ _isRead = value; }
			get{return _isRead;}
		}
		/// <summary>
		/// ReadMan
		/// </summary>
		public string ReadMan
		{
			set{ _readMan = value; }
			get{return _readMan;}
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
		/// OriginalMailFrom
		/// </summary>
		public string OriginalMailFrom
		{
			set{ _originalMailFrom = value; }
			get{return _originalMailFrom;}
		}
		/// <summary>
		/// IsLast
		/// </summary>
		public Nullable<bool> IsLast
		{
			set{ _isLast = value; }
			get{return _isLast;}
		}
		/// <summary>
		/// ConversationID
		/// </summary>
		public string ConversationID
		{
			set{ _conversationID = value; }
			get{return _conversationID;}
		}
        /// <summary>
        /// Nullable like IsLast, while QueryMailsDetailResponse.IsStarMark is a plain bool, so
        /// copying a null across needs a default such as false.
        /// </summary>
        public bool? IsStarMark { get; set; }
    }
}
