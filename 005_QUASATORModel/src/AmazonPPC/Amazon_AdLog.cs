/*
 * Holds one advertising log entry: who wrote it and when, an old and new value pair, a
 * description, the source entity's id and type, the profile, the operation type and an optional
 * rule id. Values are stored as given through plain get/set properties.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 用于保存广告日志
    /// </summary>
    public class Amazon_AdLog
    {
        private int _id;

        private string _inputUserID;

        private DateTime _inputDate;

        /// <summary>
        /// Old and new values are text, so entries for numeric changes need parsing before they can
        /// be compared or summed.
        /// </summary>
        private string _oldValue;

        private string _newValue;

        private string _decription;

        /// <summary>
        /// SourceID and SourceType are separate strings with no link enforced here, so a lookup
        /// needs both to tell which kind of entity the id belongs to.
        /// </summary>
        private string _sourceID;

        private string _sourceType;

        private string _profileId;

        private string _operationType;

        /// <summary>
        /// RuleId is null until it is set, and entries written without a rule keep it that way.
        /// </summary>
        private string _ruleId;

        public int Id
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

        public string InputUserID
        {
            get
            {
                return _inputUserID;
            }
            set
            {
                _inputUserID = value;
            }
        }

        public DateTime InputDate
        {
            get
            {
                return _inputDate;
            }
            set
            {
                _inputDate = value;
            }
        }

        public string OldValue
        {
            get
            {
                return _oldValue;
            }
            set
            {
                _oldValue = value;
            }
        }

        public string NewValue
        {
            get
            {
                return _newValue;
            }
            set
            {
                _newValue = value;
            }
        }

        public string Decription
        {
            get
            {
                return _decription;
            }
            set
            {
                _decription = value;
            }
        }

        public string SourceID
        {
            get
            {
                return _sourceID;
            }
            set
            {
                _sourceID = value;
            }
        }

        public string SourceType
        {
            get
            {
                return _sourceType;
            }
            set
            {
                _sourceType = value;
            }
        }

        public string ProfileId
        {
            get
            {
                return _profileId;
            }
            set
            {
                _profileId = value;
            }
        }

        public string OperationType
        {
            get
            {
                return _operationType;
            }
            set
            {
                _operationType = value;
            }
        }

        public string RuleId
        {
            get
            {
                return _ruleId;
            }
            set
            {
                _ruleId = value;
            }
        }
    }
}
