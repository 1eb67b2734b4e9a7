/*
 * Holds one company's record as a plain data object: each public property reads and writes a
 * single private field, or for NetWorkDBconnstr a compiler-generated one, with no checks,
 * conversion or side effects. No property depends on another, so callers may set them in any order
 * and must validate values themselves. Reference-typed and nullable members start as null and the
 * other value types start at their defaults until assigned.
 */
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 公司实体类
    /// </summary>
    public class CompanyInfo
    {

        private int _companyid;
        
        private string _recordid;
      
        private string _companyname;
       
        private string _contact;
       
        private string _email;
     
        private string _address;
        
        private string _tel;

        private string _timezone;

        private string _timeformat;

        private string _defaultlanguage;

        private string _dbconnstr;

        private DateTime _starttime;

        private DateTime _expirationtime;

        private string _status;
        
        private string _isvalid;

        private string _IncludesPlatform;

        private string _srhostip;

        private string _srhostdomainname;

        private int? _srhostport;

        private bool _isindependentwebsite;

        private decimal? _Price;

        private string _QQ;

        private string _IncludesFunctionModule;


        /// <summary>
        /// Leaves every field at its default: strings and Price are null, CompanyID is 0 and both
        /// dates are DateTime.MinValue, so a freshly built instance is not a usable company until
        /// the caller fills it in.
        /// </summary>
        public CompanyInfo()
        {
            
        }

      
        /// <summary>
        /// Nullable, so null can mean no price was set, which is different from a price of 0; code
        /// that reads it must handle null before doing any arithmetic.
        /// </summary>
        public decimal? Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price= value;
            }
        }
        
        public string QQ
        {
            get
            {
                return _QQ;
            }
            set
            {
                _QQ = value;
            }
        }

        /// <summary>
        /// IncludesFunctionModule and IncludesPlatform are free strings; any list or code format
        /// inside them is up to the callers, since nothing here parses them.
        /// </summary>
        public string IncludesFunctionModule
        {
            get
            {
                return _IncludesFunctionModule;
            }
            set { _IncludesFunctionModule = value; }
        }


        public string IncludesPlatform
        {
            get
            {
                return _IncludesPlatform;
            }
            set
            {
                _IncludesPlatform = value;
            }
        }



        /// <summary>
        /// Defaults to 0 when not assigned, which at this level cannot be told apart from a real ID
        /// of 0.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return _companyid;
            }
            set
            {
                _companyid = value;
            }
        }

        public string RecordID
        {
            get
            {
                return _recordid;
            }
            set
            {
                _recordid = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return _companyname;
            }
            set
            {
                _companyname = value;
            }
        }

        public string Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        public string Tel
        {
            get
            {
                return _tel;
            }
            set
            {
                _tel = value;
            }
        }

        public string TimeZone
        {
            get
            {
                return _timezone;
            }
            set
            {
                _timezone = value;
            }
        }

        public string TimeFormat
        {
            get
            {
                return _timeformat;
            }
            set
            {
                _timeformat = value;
            }
        }

        public string DefaultLanguage
        {
            get
            {
                return _defaultlanguage;
            }
            set
            {
                _defaultlanguage = value;
            }
        }


        /// <summary>
        /// DBconnstr and NetWorkDBconnstr are independent strings; setting one never changes the
        /// other, and neither is checked or opened here.
        /// </summary>
        public string DBconnstr
        {
            get
            {
                return _dbconnstr;
            }
            set
            {
                _dbconnstr = value;
            }
        }


        /// <summary>
        /// StartTime and ExpirationTime are non-nullable, so an unset value reads as
        /// DateTime.MinValue rather than null; nothing here checks that ExpirationTime comes after
        /// StartTime.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return _starttime;
            }
            set
            {
                _starttime = value;
            }
        }

        public DateTime ExpirationTime
        {
            get
            {
                return _expirationtime;
            }
            set
            {
                _expirationtime = value;
            }
        }

        /// <summary>
        /// Status and Isvalid are strings rather than enums or booleans, so the callers, not this
        /// class, decide which values are accepted and how they are compared.
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }


        public string Isvalid
        {
            get
            {
                return _isvalid;
            }
            set
            {
                _isvalid = value;
            }
        }

        public string NetWorkDBconnstr { get; set; }
    }
}
