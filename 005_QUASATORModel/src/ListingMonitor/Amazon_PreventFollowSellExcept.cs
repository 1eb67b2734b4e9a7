/*
 * Serializable record of a seller name in the follow-sell except list, with an ID and a Pid, each
 * stored in a private backing field.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 跟卖人名单excpet
    /// </summary>
    [Serializable]
    public class Amazon_PreventFollowSellExcept
    {

        public Amazon_PreventFollowSellExcept()
        { }
        #region Model

        private int _id;
        private int _pid;
        private string _sellername;
        /// <summary>
        /// InputDate starts as the local time when the object is constructed, so a new instance
        /// carries that time even if it is never set.
        /// </summary>
        private DateTime _inputdate = DateTime.Now;

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public int Pid
        {
            set { _pid = value; }
            get { return _pid; }
        }

        public string SellerName
        {
            set { _sellername = value; }
            get { return _sellername; }
        }

        public DateTime InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }

        #endregion Model
    }
}
