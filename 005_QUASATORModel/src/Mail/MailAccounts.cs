/*
 * Carries the connection settings of one mail account: POP, SMTP and IMAP hosts with ports, login
 * account and password, an SSL switch, a validity flag, a signature and the owning seller. Every
 * property reads or writes its private field with no checks or conversions, so callers must keep
 * the values consistent. QueryMailAccountResponse derives from this class and adds nothing, so it
 * exposes the same shape.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class MailAccounts
	{
		private string _sellerID;
		private string _type;
		private string _popServer;
		private string _smtpServer;
		/// <summary>
		/// POP and SMTP ports are plain ints, so an unset port reads as 0 rather than null.
		/// </summary>
		private int _popPort;
		private int _smtpPort;
		private string _imapServer;
		/// <summary>
		/// Nullable, unlike the POP and SMTP ports, so a missing IMAP port stays null instead of 0.
		/// </summary>
		private Nullable<int> _imapPort;
		private string _account;
		private string _password;
		/// <summary>
		/// UserSSL, IsValid and IsDaifa all default to false on a new instance until a caller sets
		/// them.
		/// </summary>
		private bool _userSSL;
		private bool _isValid;
		private string _signature;
		private bool _isDaifa;
		private string _quasaTor_Account;
		private string _quasaTor_Region;
		/// <summary>
		/// Nullable long, so an account may have no stored UID; Mails.MailUID has the same name but
		/// is a non-nullable long.
		/// </summary>
		private Nullable<long> _mailUID;
		/// <summary>
		/// SellerID
		/// </summary>
		public string SellerID
		{
			set{ _sellerID = value; }
			get{return _sellerID;}
		}
		/// <summary>
		/// Type
		/// </summary>
		public string Type
		{
			set{ _type = value; }
			get{return _type;}
		}
		/// <summary>
		/// PopServer
		/// </summary>
		public string PopServer
		{
			set{ _popServer = value; }
			get{return _popServer;}
		}
		/// <summary>
		/// SmtpServer
		/// </summary>
		public string SmtpServer
		{
			set{ _smtpServer = value; }
			get{return _smtpServer;}
		}
		/// <summary>
		/// PopPort
		/// </summary>
		public int PopPort
		{
			set{ _popPort = value; }
			get{return _popPort;}
		}
		/// <summary>
		/// SmtpPort
		/// </summary>
		public int SmtpPort
		{
			set{ _smtpPort = value; }
			get{return _smtpPort;}
		}
		/// <summary>
		/// ImapServer
		/// </summary>
		public string ImapServer
		{
			set{ _imapServer = value; }
			get{return _imapServer;}
		}
		/// <summary>
		/// ImapPort
		/// </summary>
		public Nullable<int> ImapPort
		{
			set{ _imapPort = value; }
			get{return _imapPort;}
		}
		/// <summary>
		/// Account
		/// </summary>
		public string Account
		{
			set{ _account = value; }
			get{return _account;}
		}
		/// <summary>
		/// Password
		/// </summary>
		public string Password
		{
			set{ _password = value; }
			get{return _password;}
		}
		/// <summary>
		/// UserSSL
		/// </summary>
		public bool UserSSL
		{
			set{ _userSSL = value; }
			get{return _userSSL;}
		}
		/// <summary>
		/// IsValid
		/// </summary>
		public bool IsValid
		{
			set{ _isValid = value; }
			get{return _isValid;}
		}
		/// <summary>
		/// Signature
		/// </summary>
		public string Signature
		{
			set{ _signature = value; }
			get{return _signature;}
		}
		/// <summary>
		/// IsDaifa
		/// </summary>
		public bool IsDaifa
		{
			set{ _isDaifa = value; }
			get{return _isDaifa;}
		}
		/// <summary>
		/// QUASATOR_Account
		/// </summary>
		public string QUASATOR_Account
		{
			set{ _quasaTor_Account = value; }
			get{return _quasaTor_Account;}
		}
		/// <summary>
		/// QUASATOR_Region
		/// </summary>
		public string QUASATOR_Region
		{
			set{ _quasaTor_Region = value; }
			get{return _quasaTor_Region;}
		}
		/// <summary>
		/// MailUID
		/// </summary>
		public Nullable<long> MailUID
		{
			set{ _mailUID = value; }
			get{return _mailUID;}
		}
	}
}
