/*
 * Holds one log entry: when, by whom and from which address an action happened, its module, type,
 * client environment and related business number. Every property is a plain get/set over its own
 * private field, and SystemLogResponse inherits them all unchanged.
 */
using System;
namespace QUASATOR.Model.SystemManage
{
	/// <summary>
	/// 日志信息 
	/// </summary>
	public class SystemLog
	{
		/// <summary>
		/// Backing fields; only _operDate is a value type, so it alone cannot be null.
		/// </summary>
		private string _recordID;
		/// <summary>
		/// An unassigned OperDate reads as DateTime.MinValue, not null.
		/// </summary>
		private DateTime _operDate;
		private string _userID;
		private string _ip;
		private string _mac;
		private string _description;
		private string _mouduleID;
		private string _logType;
        private string _userHostName;
        private string _userOperatingSystem;
        private string _browser;
        private string _browserVersion;
        /// <summary>
        /// Backs BusinessNum, which links an entry to a related business number and may stay null.
        /// </summary>
        private string _businessNum;
        /// <summary>
        /// SystemLog
        /// </summary>
        public string RecordID
        {
            // Getter returns the stored id without generating one, so a new entry has a null
            // RecordID until assigned.
            get
            {
                return _recordID;
            }
            set
            {
                _recordID = value;
            }
        }

        /// <summary>
        /// Time of the logged operation; nothing here fills it with the current time.
        /// </summary>
        public DateTime OperDate
        {
            get
            {
                return _operDate;
            }
            set
            {
                _operDate = value;
            }
        }

        /// <summary>
        /// User identifier stored as given; no lookup or check happens here.
        /// </summary>
        public string UserID
        {
            get
            {
                return _userID;
            }
            set
            {
                _userID = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip
        {
            get
            {
                return _ip;
            }
            // Ip and Mac are free text; their format is not checked on set.
            set
            {
                _ip = value;
            }
        }

        /// <summary>
        /// Mac地址
        /// </summary>
        public string Mac
        {
            get
            {
                return _mac;
            }
            set
            {
                _mac = value;
            }
        }

        /// <summary>
        /// 内容描述
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// 模块ID
        /// </summary>
        public string MouduleID
        {
            get
            {
                return _mouduleID;
            }
            set
            {
                _mouduleID = value;
            }
        }

        /// <summary>
        /// 日志类型
        /// </summary>
        public string LogType
        {
            get
            {
                return _logType;
            }
            // LogType is a free string; no set of allowed values is defined in this class.
            set
            {
                _logType = value;
            }
        }
        /// <summary>
        /// 用户计算机名
        /// </summary>
        public string UserHostName
        {
            // Host name, operating system, browser and browser version are four separate strings,
            // each set independently.
            get { return _userHostName; }
            set { _userHostName = value; }
        }
        /// <summary>
        /// 用户操作系统
        /// </summary>
        public string UserOperatingSystem
        {
            get { return _userOperatingSystem; }
            set { _userOperatingSystem = value; }
        }
        /// <summary>
        /// 浏览器
        /// </summary>
        public string Browser
        {
            get
            {
                return _browser;
            }
            set
            {
                _browser = value;
            }
        }
        /// <summary>
        /// 浏览器版本
        /// </summary>
        public string BrowserVersion
        {
            get { return _browserVersion; }
            set { _browserVersion = value; }
        }
        /// <summary>
        /// 关联业务单号
        /// </summary>
        public string BusinessNum
        {
            get { return _businessNum; }
            set { _businessNum = value; }
        }
    }

    /// <summary>
    /// Adds no members, so it has exactly the fields of SystemLog and can be used wherever a
    /// SystemLog is expected.
    /// </summary>
    public class SystemLogResponse : SystemLog
    {

    }
}
