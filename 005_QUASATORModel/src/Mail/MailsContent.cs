/*
 * Stores a ContentText string paired with a PRecordID string, in the same shape as
 * MailSendContent. PUpdateDate is non-nullable and reads DateTime.MinValue when unset.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class MailsContent
	{
		private string _pRecordID;
		private string _contentText;
		private DateTime _pUpdateDate;
		/// <summary>
		/// PRecordID
		/// </summary>
		public string PRecordID
		{
			set{ _pRecordID = value; }
			get{return _pRecordID;}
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
