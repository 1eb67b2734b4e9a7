/*
 * Describes one marketplace listing of a seller together with the figures kept beside it. These
 * cover identifiers such as the SKU, listing ID and up to three ASINs, prices and currency, stock
 * counts, category and rank data, and restock planning numbers. They also cover two groups of
 * dimensions plus fee and price-limit values. Each property passes straight through to a private
 * field, with no validation, trimming or change tracking, so the object holds exactly what the
 * caller last set. The class is marked Serializable, which lets formatters that honor that
 * attribute copy its private fields.
 */
using System;

namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// model: Amazon_Listing
    /// </summary>
    [Serializable]

    public class Amazon_Listing
    {
        #region 构造函数

        /// <summary>
        /// Nothing is set here. A new object has null strings and nullable values, 0 for ID and
        /// Flagged, and DateTime.MinValue for OpenDate, UpdateTime and UpdateRankTime.
        /// </summary>
        public Amazon_Listing()
        {
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// ID is a non-nullable int, so an unsaved object reads 0.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string SellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }

        public string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }


        public string ItemDesc
        {
            get { return _itemdesc; }
            set { _itemdesc = value; }
        }

        public string ListingID
        {
            get { return _listingid; }
            set { _listingid = value; }
        }

        /// <summary>
        /// SellerSKU is stored exactly as given, with no trimming or case change, so two SKUs that
        /// differ only in case or spaces are held as different values.
        /// </summary>
        public string SellerSKU
        {
            get { return _sellersku; }
            set { _sellersku = value; }
        }


        /// <summary>
        /// Price and ShippingPrice are nullable decimals that carry no currency of their own. The
        /// Currency string is the only currency information on the object, and neither setter
        /// checks for negative amounts.
        /// </summary>
        public Nullable<decimal> Price
        {
            get { return _price; }
            set { _price = value; }
        }


        public Nullable<decimal> ShippingPrice
        {
            get { return _shippingprice; }
            set { _shippingprice = value; }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }

        /// <summary>
        /// Quantity is nullable, so null and 0 stay distinct: null means no count was stored, while
        /// 0 is a stored count of zero.
        /// </summary>
        public Nullable<int> Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }


        /// <summary>
        /// OpenDate is a non-nullable DateTime, so an unset value reads DateTime.MinValue instead
        /// of null. Code that tests for a missing date must compare against that value.
        /// </summary>
        public DateTime OpenDate
        {
            get { return _opendate; }
            set { _opendate = value; }
        }

        public string ImageURL
        {
            get { return _imageurl; }
            set { _imageurl = value; }
        }

        public string ItemIsMarketplace
        {
            get { return _itemismarketplace; }
            set { _itemismarketplace = value; }
        }


        public string ProductIDType
        {
            get { return _productidtype; }
            set { _productidtype = value; }
        }


        public Nullable<decimal> ZshopShippingFee
        {
            get { return _zshopshippingfee; }
            set { _zshopshippingfee = value; }
        }

        public string ItemNote
        {
            get { return _itemnote; }
            set { _itemnote = value; }
        }

        public string ItemCondition
        {
            get { return _itemcondition; }
            set { _itemcondition = value; }
        }


        public string ZshopCategory1
        {
            get { return _zshopcategory1; }
            set { _zshopcategory1 = value; }
        }

        public string ZshopBrowsePath
        {
            get { return _zshopbrowsepath; }
            set { _zshopbrowsepath = value; }
        }


        public string ZshopStorefrontFeature
        {
            get { return _zshopstorefrontfeature; }
            set { _zshopstorefrontfeature = value; }
        }

        /// <summary>
        /// Asin1, Asin2 and Asin3 are three independent strings. Nothing here requires them to be
        /// filled in order or to differ from one another.
        /// </summary>
        public string Asin1
        {
            get { return _asin1; }
            set { _asin1 = value; }
        }

        public string Asin2
        {
            get { return _asin2; }
            set { _asin2 = value; }
        }


        public string Asin3
        {
            get { return _asin3; }
            set { _asin3 = value; }
        }


        public string WillShipInternationally
        {
            get { return _willshipinternationally; }
            set { _willshipinternationally = value; }
        }

        public string ExpeditedShipping
        {
            get { return _expeditedshipping; }
            set { _expeditedshipping = value; }
        }

        public string ZshopBoldface
        {
            get { return _zshopboldface; }
            set { _zshopboldface = value; }
        }

        public string ProductID
        {
            get { return _productid; }
            set { _productid = value; }
        }

        public string BidForFeaturedPlacement
        {
            get { return _bidforfeaturedplacement; }
            set { _bidforfeaturedplacement = value; }
        }

        public string AddDelete
        {
            get { return _adddelete; }
            set { _adddelete = value; }
        }
        /// <summary>
        /// PendingQuantity is kept apart from Quantity, and this class never adds one to the other.
        /// </summary>
        public Nullable<int> PendingQuantity
        {
            get { return _pendingquantity; }
            set { _pendingquantity = value; }
        }

        public string FulfillmentChannel
        {
            get { return _fulfillmentchannel; }
            set { _fulfillmentchannel = value; }
        }

        public string Updater
        {
            get { return _updater; }
            set { _updater = value; }
        }


        /// <summary>
        /// UpdateTime is a non-nullable DateTime like OpenDate, so it defaults to
        /// DateTime.MinValue. It is not refreshed automatically when other properties change.
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary>
        /// Setting ItemCost does not touch ItemCostUpdateTime. A caller that changes the cost must
        /// also set the time if the two are to stay in step.
        /// </summary>
        public Nullable<decimal> ItemCost
        {
            get { return _itemcost; }
            set { _itemcost = value; }
        }

        public Nullable<DateTime> ItemCostUpdateTime
        {
            get { return _itemcostupdatetime; }
            set { _itemcostupdatetime = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string CategoryID
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        public string CategoryName
        {
            get { return _categoryname; }
            set { _categoryname = value; }
        }


        public string RootCategoryID
        {
            get { return _rootcategoryid; }
            set { _rootcategoryid = value; }
        }

        /// <summary>
        /// RootCategoryID and RootCategroyName are set independently, and nothing checks that the
        /// name belongs to the ID.
        /// </summary>
        public string RootCategroyName
        {
            get { return _rootcategroyname; }
            set { _rootcategroyname = value; }
        }

        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// Rank1 and Rank1CategoryID are separate fields, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public Nullable<int> Rank1
        {
            get { return _rank1; }
            set { _rank1 = value; }
        }

        public string Rank1CategoryID
        {
            get { return _rank1categoryid; }
            set { _rank1categoryid = value; }
        }


        /// <summary>
        /// UpdateRankTime is a non-nullable DateTime, so it reads DateTime.MinValue until assigned,
        /// unlike nullable time fields such as ItemCostUpdateTime.
        /// </summary>
        public DateTime UpdateRankTime
        {
            get { return _updateranktime; }
            set { _updateranktime = value; }
        }


        public string FBAReplenishmentRemark
        {
            get { return _fbareplenishmentremark; }
            set { _fbareplenishmentremark = value; }
        }


        public string Lister
        {
            get { return _lister; }
            set { _lister = value; }
        }

        public Nullable<DateTime> ListDate
        {
            get { return _listdate; }
            set { _listdate = value; }
        }

        /// <summary>
        /// Setting SmallImageUrl does not stamp UpdateSmallImageUrlTime, which stays null until a
        /// caller sets it.
        /// </summary>
        public string SmallImageUrl
        {
            get { return _smallimageurl; }
            set { _smallimageurl = value; }
        }


        public Nullable<DateTime> UpdateSmallImageUrlTime
        {
            get { return _updatesmallimageurltime; }
            set { _updatesmallimageurltime = value; }
        }


        /// <summary>
        /// PurchasePeriod, PlanDays and PurArriveDays are nullable ints with no range check, so
        /// zero or negative values are stored as given.
        /// </summary>
        public Nullable<int> PurchasePeriod
        {
            get { return _purchaseperiod; }
            set { _purchaseperiod = value; }
        }

        public Nullable<int> PlanDays
        {
            get { return _plandays; }
            set { _plandays = value; }
        }


        public Nullable<int> PurArriveDays
        {
            get { return _purarrivedays; }
            set { _purarrivedays = value; }
        }

        public Nullable<DateTime> SendOffDate
        {
            get { return _sendoffdate; }
            set { _sendoffdate = value; }
        }

        /// <summary>
        /// Flagged is a non-nullable int, unlike most numeric fields here, so it reads 0 when never
        /// set and cannot express a missing value.
        /// </summary>
        public int Flagged
        {
            get { return _flagged; }
            set { _flagged = value; }
        }


        /// <summary>
        /// FBAStoreQtyMin and FBAStoreQtyMax are set separately and never compared, so nothing
        /// stops Min from exceeding Max. For example, Min 50 with Max 20 is stored as is.
        /// </summary>
        public Nullable<int> FBAStoreQtyMin
        {
            get { return _fbastoreqtymin; }
            set { _fbastoreqtymin = value; }
        }

        public Nullable<int> FBAStoreQtyMax
        {
            get { return _fbastoreqtymax; }
            set { _fbastoreqtymax = value; }
        }

        /// <summary>
        /// The p-prefixed group holds three nullable decimal dimensions and a nullable weight, with
        /// unit strings only for height and weight. The numbers carry no unit themselves, so a
        /// stored 10 can only be read correctly together with its unit text.
        /// </summary>
        public Nullable<decimal> pLength
        {
            get { return _plength; }
            set { _plength = value; }
        }

        public Nullable<decimal> pWidth
        {
            get { return _pwidth; }
            set { _pwidth = value; }
        }


        public Nullable<decimal> pHeight
        {
            get { return _pheight; }
            set { _pheight = value; }
        }

        /// <summary>
        /// pHeightUnit is free text, and no list of allowed units is enforced.
        /// </summary>
        public string pHeightUnit
        {
            get { return _pheightunit; }
            set { _pheightunit = value; }
        }

        public Nullable<decimal> pWeight
        {
            get { return _pweight; }
            set { _pweight = value; }
        }

        public string pWeightUnit
        {
            get { return _pweightunit; }
            set { _pweightunit = value; }
        }

        /// <summary>
        /// The i-prefixed group mirrors the p-prefixed group field for field, and its values are
        /// stored independently of it.
        /// </summary>
        public Nullable<decimal> iLength
        {
            get { return _ilength; }
            set { _ilength = value; }
        }

        public Nullable<decimal> iWidth
        {
            get { return _iwidth; }
            set { _iwidth = value; }
        }

        public Nullable<decimal> iHeight
        {
            get { return _iheight; }
            set { _iheight = value; }
        }

        public string iHeightUnit
        {
            get { return _iheightunit; }
            set { _iheightunit = value; }
        }

        public Nullable<decimal> iWeight
        {
            get { return _iweight; }
            set { _iweight = value; }
        }

        public string iWeightUnit
        {
            get { return _iweightunit; }
            set { _iweightunit = value; }
        }

        /// <summary>
        /// CommissionRate is a nullable decimal, and this class does not fix whether it holds a
        /// fraction or a percentage.
        /// </summary>
        public Nullable<decimal> CommissionRate
        {
            get { return _commissionrate; }
            set { _commissionrate = value; }
        }

        /// <summary>
        /// FulfillmentFee and expectedfulfilmentfee are two independent nullable decimals. Neither
        /// is derived from the other or from the dimensions above.
        /// </summary>
        public Nullable<decimal> FulfillmentFee
        {
            get { return _fulfillmentfee; }
            set { _fulfillmentfee = value; }
        }

        public Nullable<decimal> expectedfulfilmentfee
        {
            get { return _expectedfulfilmentfee; }
            set { _expectedfulfilmentfee = value; }
        }

        /// <summary>
        /// MinPrice and MaxPrice are not checked against each other or against Price. A Price
        /// outside the range, or a MinPrice above MaxPrice, is stored without error.
        /// </summary>
        public Nullable<decimal> MinPrice
        {
            get { return _minprice; }
            set { _minprice = value; }
        }

        public Nullable<decimal> MaxPrice
        {
            get { return _maxprice; }
            set { _maxprice = value; }
        }

        /// <summary>
        /// PASIN is a separate string from Asin1 to Asin3 and is never copied from them.
        /// </summary>
        public string PASIN
        {
            get { return _pasin; }
            set { _pasin = value; }
        }

        /// <summary>
        /// Rank2CategoryID and Rank2 follow the same pattern as Rank1 and Rank1CategoryID, with
        /// Rank2 nullable.
        /// </summary>
        public string Rank2CategoryID
        {
            get { return _rank2categoryid; }
            set { _rank2categoryid = value; }
        }

        public Nullable<int> Rank2
        {
            get { return _rank2; }
            set { _rank2 = value; }
        }
        #endregion


        #region Private Variables
        /// <summary>
        /// These backing fields hold the actual state. With the Serializable attribute, field-based
        /// serializers read these fields rather than the properties above.
        /// </summary>
        private int _id;
        private string _sellerid;
        private string _itemname;
        private string _itemdesc;
        private string _listingid;
        private string _sellersku;
        private Nullable<decimal> _price;
        private Nullable<decimal> _shippingprice;
        private string _currency;
        private Nullable<int> _quantity;
        /// <summary>
        /// Three DateTime fields in this block are non-nullable and start at DateTime.MinValue. The
        /// other date-typed fields are nullable and start at null.
        /// </summary>
        private DateTime _opendate;
        private string _imageurl;
        private string _itemismarketplace;
        private string _productidtype;
        private Nullable<decimal> _zshopshippingfee;
        private string _itemnote;
        private string _itemcondition;
        private string _zshopcategory1;
        private string _zshopbrowsepath;
        private string _zshopstorefrontfeature;
        private string _asin1;
        private string _asin2;
        private string _asin3;
        private string _willshipinternationally;
        private string _expeditedshipping;
        private string _zshopboldface;
        private string _productid;
        private string _bidforfeaturedplacement;
        private string _adddelete;
        private Nullable<int> _pendingquantity;
        private string _fulfillmentchannel;
        private string _updater;
        private DateTime _updatetime;
        private Nullable<decimal> _itemcost;
        private Nullable<DateTime> _itemcostupdatetime;
        private string _status;
        private string _categoryid;
        private string _categoryname;
        private string _rootcategoryid;
        private string _rootcategroyname;
        private string _productcode;
        private string _remark;
        private Nullable<int> _rank1;
        private string _rank1categoryid;
        private DateTime _updateranktime;
        private string _fbareplenishmentremark;
        private string _lister;
        private Nullable<DateTime> _listdate;

        private string _smallimageurl;
        private Nullable<DateTime> _updatesmallimageurltime;

        private Nullable<int> _purchaseperiod;
        private Nullable<int> _plandays;
        private Nullable<int> _purarrivedays;
        private Nullable<DateTime> _sendoffdate;

        /// <summary>
        /// _flagged starts at 0 like _id, while every other numeric field in this block starts at
        /// null.
        /// </summary>
        private int _flagged;
        private Nullable<int> _fbastoreqtymin;
        private Nullable<int> _fbastoreqtymax;
        private Nullable<decimal> _plength;
        private Nullable<decimal> _pwidth;
        private Nullable<decimal> _pheight;
        private string _pheightunit;
        private Nullable<decimal> _pweight;
        private string _pweightunit;

        private Nullable<decimal> _ilength;
        private Nullable<decimal> _iwidth;
        private Nullable<decimal> _iheight;
        private string _iheightunit;
        private Nullable<decimal> _iweight;
        private string _iweightunit;
        private Nullable<decimal> _commissionrate;
        private Nullable<decimal> _fulfillmentfee;
        private Nullable<decimal> _expectedfulfilmentfee;
        private Nullable<decimal> _minprice;
        private Nullable<decimal> _maxprice;
        private string _pasin;
        private string _rank2categoryid;
        private Nullable<int> _rank2;

        #endregion
    }

}
