/*
 * Records one log entry per seller, with a nullable total count, update, completion and last-read
 * times, the updater, and a status string. Amazon_PreventFollowSellLogDtl rows carry a long LogID
 * of the same type as this ID.
 */
using System;
namespace QUASATOR.Model.Listing
{
    [Serializable]
    public class Amazon_PreventFollowSellLog
    {
        #region 构造函数

        public Amazon_PreventFollowSellLog()
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// ID is a long, matching the type of LogID on the detail rows.
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string SellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }

        public Nullable<int> TotalCount
        {
            get { return _totalcount; }
            set { _totalcount = value; }
        }


        public Nullable<DateTime> UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        public string Updater
        {
            get { return _updater; }
            set { _updater = value; }
        }

        /// <summary>
        /// CompleteTime and LastReadTime are nullable and stay null until set. Nothing here fills
        /// them in when Status changes.
        /// </summary>
        public Nullable<DateTime> CompleteTime
        {
            get { return _completetime; }
            set { _completetime = value; }
        }

        /// <summary>
        /// Status is free text, and this class fixes no set of allowed values.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public Nullable<DateTime> LastReadTime
        {
            get { return _lastreadtime; }
            set { _lastreadtime = value; }
        }

        #endregion


        #region Private Variables

        private long _id;
        private string _sellerid;
        private Nullable<int> _totalcount;
        private Nullable<DateTime> _updatetime;
        private string _updater;
        private Nullable<DateTime> _completetime;
        private string _status;
        private Nullable<DateTime> _lastreadtime;

        #endregion
    }
}
