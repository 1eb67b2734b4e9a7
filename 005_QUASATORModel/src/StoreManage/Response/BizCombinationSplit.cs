/*
 * A combination or split document with its number, creator, updater, and outbound and inbound
 * handlers with their dates. It also holds the two stores, a quantity and its detail lines.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Response
{
    public class BizCombinationSplit
    {

        public string RecordID { get; set; }

        public string CSNumber { get; set; }

        public string InputUserID { get; set; }

        public string InputUserName { get; set; }

        public DateTime InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime UpdateDate { get; set; }

        public string OutStoreUserID { get; set; }

        public string OutStoreUserName { get; set; }

        /// <summary>
        /// OutStoreDate and InStoreDate are nullable and can stay empty. InputDate and UpdateDate
        /// are not nullable, so they read as DateTime.MinValue when never set.
        /// </summary>
        public DateTime? OutStoreDate { get; set; }

        public string InStoreUserID { get; set; }

        public string InStoreUserName { get; set; }

        public DateTime? InStoreDate { get; set; }

        public string Remark { get; set; }

        public List<BizCombinationSplitDetail> Details { get; set; }

        public string OutStoreID { get; set; }

        public string InStoreID { get; set; }

        public int Qty { get; set; }
    }
}
