/*
 * Records one change to an advertising entity: what kind of change it was, the before and after
 * values as text, when it happened, and which entity it touched through EntityType and EntityId
 * plus optional campaign, ad group and profile ids. The remaining string fields describe the
 * entity's keyword, targeting, program or placement details and stay null when they do not apply
 * to a given change. All members are plain get/set wrappers with no validation.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// Unlike Amazon_AdGroup and Amazon_AdAccount, this class has no [Serializable] attribute, so
    /// runtime formatters that require it will reject its instances.
    /// </summary>
    public class Amazon_AdHistory
    {
        private int _id;

        private string _changeType;

        /// <summary>
        /// Previous and new values are strings whatever the changed field's type: a budget going
        /// from 10 to 9.5 is stored as "10" and "9.5", and ordering or comparing them needs a parse
        /// first.
        /// </summary>
        private string _previousValue;

        private string _newValue;

        /// <summary>
        /// Timestamp is non-nullable, so a row built without one holds DateTime.MinValue.
        /// </summary>
        private DateTime _timestamp;

        private string _entityType;

        /// <summary>
        /// EntityId is a string while AdGroupId and CampaignId are long, so matching a history row
        /// to its campaign through EntityId needs a conversion between the two forms.
        /// </summary>
        private string _entityId;

        private string _keywordType;

        private string _negativeTargetingType;

        private string _productTargetingType;

        private string _predefinedTarget;

        private string _keyword;

        private string _targetingExpression;

        private string _programType;

        /// <summary>
        /// The long ids default to 0, so a change with no ad group or campaign reads as id 0 rather
        /// than null.
        /// </summary>
        private long _adGroupId;

        private long _campaignId;

        private string _adAsin;

        private string _campaignBudgetType;

        private string _placementGroupPosition;

        /// <summary>
        /// ProfileId is a string, as in the other records of this namespace, so filtering history
        /// by profile is a text comparison.
        /// </summary>
        private string _profileId;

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

        public string ChangeType
        {
            get
            {
                return _changeType;
            }
            set
            {
                _changeType = value;
            }
        }

        public string PreviousValue
        {
            get
            {
                return _previousValue;
            }
            set
            {
                _previousValue = value;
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

        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }

        public string EntityType
        {
            get
            {
                return _entityType;
            }
            set
            {
                _entityType = value;
            }
        }

        public string EntityId
        {
            get
            {
                return _entityId;
            }
            set
            {
                _entityId = value;
            }
        }

        public string KeywordType
        {
            get
            {
                return _keywordType;
            }
            set
            {
                _keywordType = value;
            }
        }

        public string NegativeTargetingType
        {
            get
            {
                return _negativeTargetingType;
            }
            set
            {
                _negativeTargetingType = value;
            }
        }

        public string ProductTargetingType
        {
            get
            {
                return _productTargetingType;
            }
            set
            {
                _productTargetingType = value;
            }
        }

        public string PredefinedTarget
        {
            get
            {
                return _predefinedTarget;
            }
            set
            {
                _predefinedTarget = value;
            }
        }

        public string Keyword
        {
            get
            {
                return _keyword;
            }
            set
            {
                _keyword = value;
            }
        }

        public string TargetingExpression
        {
            get
            {
                return _targetingExpression;
            }
            set
            {
                _targetingExpression = value;
            }
        }

        public string ProgramType
        {
            get
            {
                return _programType;
            }
            set
            {
                _programType = value;
            }
        }

        public long AdGroupId
        {
            get
            {
                return _adGroupId;
            }
            set
            {
                _adGroupId = value;
            }
        }

        public long CampaignId
        {
            get
            {
                return _campaignId;
            }
            set
            {
                _campaignId = value;
            }
        }

        public string AdAsin
        {
            get
            {
                return _adAsin;
            }
            set
            {
                _adAsin = value;
            }
        }

        public string CampaignBudgetType
        {
            get
            {
                return _campaignBudgetType;
            }
            set
            {
                _campaignBudgetType = value;
            }
        }

        public string PlacementGroupPosition
        {
            get
            {
                return _placementGroupPosition;
            }
            set
            {
                _placementGroupPosition = value;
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
    }
}
