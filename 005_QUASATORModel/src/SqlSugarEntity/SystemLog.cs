/*
 * Holds one log entry as a mutable record: when an operation happened, who did it, from which
 * address, machine, operating system and browser, plus a description and a type string. Each
 * property is a plain get/set over a private field with no validation, and the empty constructor
 * leaves every field null.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUASATOR.Model.SqlSugarEntity
{
	/// <summary>
	/// SystemLog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class SystemLog
	{
		public SystemLog()
		{}
		#region Model
		private string _RecordID;
		/// <summary>
		/// OperDate is nullable and never filled automatically, so an entry built without it
		/// carries no time at all.
		/// </summary>
		private DateTime? _OperDate;
		private string _UserID;
		private string _IP;
		private string _MAC;
		private string _Description;
		private string _MouduleID;
		/// <summary>
		/// _LogType is free text; no set of allowed values is enforced here.
		/// </summary>
		private string _LogType;
		private string _UserHostName;
		private string _UserOperatingSystem;
		private string _Browser;
		private string _BrowserVersion;
		public string RecordID
		{
			set{ _RecordID=value;}
			get{return _RecordID;}
		}
		public DateTime? OperDate
		{
			set{ _OperDate=value;}
			get{return _OperDate;}
		}
		public string UserID
		{
			set{ _UserID=value;}
			get{return _UserID;}
		}
		public string IP
		{
			set{ _IP=value;}
			get{return _IP;}
		}
		public string MAC
		{
			set{ _MAC=value;}
			get{return _MAC;}
		}
		public string Description
		{
			set{ _Description=value;}
			get{return _Description;}
		}
		public string MouduleID
		{
			set{ _MouduleID=value;}
			get{return _MouduleID;}
		}
		public string LogType
		{
			set{ _LogType=value;}
			get{return _LogType;}
		}
		/// <summary>
		/// 操作者电脑机器名
		/// </summary>
		public string UserHostName
		{
			set{ _UserHostName=value;}
			get{return _UserHostName;}
		}
		/// <summary>
		/// 操作者电脑的操作系统
		/// </summary>
		public string UserOperatingSystem
		{
			set{ _UserOperatingSystem=value;}
			get{return _UserOperatingSystem;}
		}
		/// <summary>
		/// 操作者浏览器环境名称
		/// </summary>
		public string Browser
		{
			set{ _Browser=value;}
			get{return _Browser;}
		}
		/// <summary>
		/// 操作者浏览器环境名称的版本号
		/// </summary>
		public string BrowserVersion
		{
			set{ _BrowserVersion=value;}
			get{return _BrowserVersion;}
		}
		#endregion Model

	}
}
