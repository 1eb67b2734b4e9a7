/*
 * Holds one ad group row: numeric adGroupId and campaignId linking it to its campaign, a name, an
 * optional default bid, state and serving-status strings, optional creation and last-update dates,
 * audit fields and a validity flag. The properties are plain pass-throughs, and the only built-in
 * value is IsValid, which starts at "1" on every new instance.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 广告组
    /// </summary>
    [Serializable]
    public class Amazon_AdGroup
    {
        /// <summary>
        /// ID is in capitals while the ad-group properties use lower camel case, so name-based
        /// mappers and serializers see "ID", "adGroupId" and "campaignId" exactly as written.
        /// </summary>
        private int _id;

        private string _recordid;

        private string _profileid;

        /// <summary>
        /// adGroupId and campaignId are long and default to 0, so an unset id looks like a real
        /// numeric 0 rather than a missing value.
        /// </summary>
        private long _adgroupid;

        private long _campaignid;

        private string _name;

        /// <summary>
        /// defaultBid is nullable: null means no bid was supplied, which is not the same as a bid
        /// of 0.
        /// </summary>
        private decimal? _defaultbid;

        private string _state;

        /// <summary>
        /// Creation, last-update and input dates are nullable, but UpdateDate is not. An unset
        /// UpdateDate therefore reads as DateTime.MinValue, while these read as null.
        /// </summary>
        private DateTime? _creationdate;

        private DateTime? _lastupdateddate;

        private string _servingstatus;

        private DateTime? _inputdate;

        private string _inputuserid;

        private DateTime _updatedate;

        private string _updateuserid;

        /// <summary>
        /// Because of this "1", an ad group created with new counts as valid until something sets
        /// the flag to another value.
        /// </summary>
        private string _isvalid = "1";

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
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

        public string ProfileId
        {
            get
            {
                return _profileid;
            }
            set
            {
                _profileid = value;
            }
        }

        public long adGroupId
        {
            get
            {
                return _adgroupid;
            }
            set
            {
                _adgroupid = value;
            }
        }

        public long campaignId
        {
            get
            {
                return _campaignid;
            }
            set
            {
                _campaignid = value;
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public decimal? defaultBid
        {
            get
            {
                return _defaultbid;
            }
            set
            {
                _defaultbid = value;
            }
        }

        public string state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public DateTime? creationDate
        {
            get
            {
                return _creationdate;
            }
            set
            {
                _creationdate = value;
            }
        }

        public DateTime? lastUpdatedDate
        {
            get
            {
                return _lastupdateddate;
            }
            set
            {
                _lastupdateddate = value;
            }
        }

        public string servingStatus
        {
            get
            {
                return _servingstatus;
            }
            set
            {
                _servingstatus = value;
            }
        }

        public DateTime? InputDate
        {
            get
            {
                return _inputdate;
            }
            set
            {
                _inputdate = value;
            }
        }

        public string InputUserID
        {
            get
            {
                return _inputuserid;
            }
            set
            {
                _inputuserid = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updatedate;
            }
            set
            {
                _updatedate = value;
            }
        }

        public string UpdateUserID
        {
            get
            {
                return _updateuserid;
            }
            set
            {
                _updateuserid = value;
            }
        }

        public string IsValid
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
    }
}
