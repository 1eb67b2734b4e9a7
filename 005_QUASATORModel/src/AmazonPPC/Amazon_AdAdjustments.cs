/*
 * Holds one campaign adjustment row, made up of a profile, a numeric campaign id, a predicate
 * string and a percentage, exposed through plain get/set properties with no checks.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 广告活动调整
    /// </summary>
    public class Amazon_AdAdjustments
    {
        private int _id;

        private string _profileId;

        private long _campaignId;

        private string _predicate;

        /// <summary>
        /// A decimal keeps the percentage exact. No range is enforced, so negative values or values
        /// over 100 pass through unchanged.
        /// </summary>
        private decimal _percentage;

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

        public string Predicate
        {
            get
            {
                return _predicate;
            }
            set
            {
                _predicate = value;
            }
        }

        public decimal Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                _percentage = value;
            }
        }
    }
}
