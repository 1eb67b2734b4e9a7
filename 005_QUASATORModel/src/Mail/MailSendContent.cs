/*
 * Stores a ContentText string paired with a PSendID string. PUpdateDate is a non-nullable
 * DateTime, so an unset value reads as DateTime.MinValue.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class MailSendContent
	{
		private string _pSendID;
		private string _contentText;
		private DateTime _pUpdateDate;
		/// <summary>
		/// PSendID
		/// </summary>
		public string PSendID
		{
			set{ _pSendID = value; }
			get{return _pSendID;}
		}
		/// <summary>
		/// ContentText
		/// </summary>
		public string ContentText
		{
			set{ _contentText = value; }
			get{return _contentText;}
		}
		/// <summary>
		/// PUpdateDate
		/// </summary>
		public DateTime PUpdateDate
		{
			set{ _pUpdateDate = value; }
			get{return _pUpdateDate;}
		}
	}
}
