/*
 * Holds one keyword entry with its input user and date, memo and type. It also keeps per-platform
 * prohibit markers, Amazon and eBay site strings, and a validity marker. Properties pass straight
 * through to private fields.
 */
using System;

namespace QUASATOR.Model.Listing
{
    public class ProductTitleBlackList
    {
        private int _id;
        private string _keyword;
        private string _inputuserid;
        private Nullable<DateTime> _inputdate;
        private string _memo;
        private string _type;
        /// <summary>
        /// Field initializers start these three prohibit fields at "0" and _isvalid at "1". A new
        /// object keeps those strings rather than null, and so does one filled by a mapper that
        /// constructs it and then skips these columns.
        /// </summary>
        private string _prohibitamazon = "0";
        private string _amazonsite;
        private string _prohibitebay = "0";
        private string _ebaysite;
        private string _prohibitaliexpress = "0";
        private string _isvalid = "1";

        /// <summary>
        /// The empty constructor runs after the field initializers, so the defaults above are in
        /// place once it returns.
        /// </summary>
        public ProductTitleBlackList() { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string Keyword
        {
            set { _keyword = value; }
            get { return _keyword; }
        }

        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }

        public Nullable<DateTime> InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }

        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }

        /// <summary>
        /// ProhibitAmazon and its sibling fields are strings, so any text can be assigned, and
        /// setting one to null replaces its default.
        /// </summary>
        public string ProhibitAmazon
        {
            set { _prohibitamazon = value; }
            get { return _prohibitamazon; }
        }

        public string AmazonSite
        {
            set { _amazonsite = value; }
            get { return _amazonsite; }
        }

        public string ProhibitEbay
        {
            set { _prohibitebay = value; }
            get { return _prohibitebay; }
        }

        public string EbaySite
        {
            set { _ebaysite = value; }
            get { return _ebaysite; }
        }

        public string ProhibitAliExpress
        {
            set { _prohibitaliexpress = value; }
            get { return _prohibitaliexpress; }
        }

        public string Isvalid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }


    }
}
