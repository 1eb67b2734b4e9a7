/*
 * Holds a seller's UK and Europe address record with input and update audit fields and a
 * manufacturer address. The class carries no SqlSugar attributes of its own.
 */
using System;

namespace QUASATOR.Models.StoreManage.Response
{
    public class FBAUKEuropeAddress
    {
        public string RecordID
        {
            get; set;
        }

        public string SellerID
        {
            get; set;
        }

        public string AddressUK
        {
            get; set;
        }

        public string AddressE
        {
            get; set;
        }

        public string InputUserID
        {
            get; set;
        }

        public string UpdateUserID
        {
            get; set;
        }

        /// <summary>
        /// Validity is text, not a bool, so checks compare string values.
        /// </summary>
        public string IsValid
        {
            get; set;
        }

        public DateTime InputDate
        {
            get; set;
        }

        public DateTime UpdateDate
        {
            get; set;
        }

        /// <summary>
        /// 厂家地址
        /// </summary>
        public string ManufacturersAddress
        {
            get; set;
        }
    }
}
