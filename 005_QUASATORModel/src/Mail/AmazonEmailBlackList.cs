/*
 * Holds one blacklist row as four plain properties, each backed by a private field with no checks,
 * so any value, null included, is stored and returned unchanged.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail
{
	public class AmazonEmailBlackList
	{
		private string _email;
		private string _sourceType;
		/// <summary>
		/// Nullable, so a row may carry no add time; check HasValue before using it.
		/// </summary>
		private Nullable<DateTime> _addTime;
		private string _inputUserID;
		/// <summary>
		/// Email
		/// </summary>
		public string Email
		{
			get{ return _email; }
			set{ _email = value; }
		}
		/// <summary>
		/// SourceType
		/// </summary>
		public string SourceType
		{
			get{ return _sourceType; }
			set{ _sourceType = value; }
		}
		/// <summary>
		/// AddTime
		/// </summary>
		public Nullable<DateTime> AddTime
		{
			get{ return _addTime; }
			set{ _addTime = value; }
		}
		/// <summary>
		/// InputUserID
		/// </summary>
		public string InputUserID
		{
			get{ return _inputUserID; }
			set{ _inputUserID = value; }
		}
	}
}
