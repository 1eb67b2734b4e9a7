/*
 * These are request and payload types for emergency purchasing. QueryEmergencyPurchase filters by
 * store, purchaser, vendor names, user and a safe-stock flag. SaveEmergencyPurchase extends
 * EmergencyPurchase with p1688Account, p1688Address and an Ali1688_AccountAddress. A
 * receive-address reply nests rootreceiveAddress, then Result, then receiveAddressItem: a success
 * flag, code and message, then a list of address items.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Request
{    
    public class QueryEmergencyPurchase
    {
        public string StoreID { get; set; }
        public string Purchaser { get; set; }
        /// <summary>
        /// A list, so one query can match several vendors at once.
        /// </summary>
        public List<string> VendorName { get; set; }
        public string UserID { get; set; }
        public bool  IsSafeStock { get; set; } 
    }

    public class SaveEmergencyPurchase : EmergencyPurchase {
        
        public string p1688Account { get; set; }
        public string p1688Address { get; set; }

        public Ali1688_AccountAddress AccountAddress { get; set; }
    }

    public class rootreceiveAddress
    {
        public Result result { get; set; }
        public bool success { get; set; }
        public string code { get; set; }
        public string message { get; set; }

    }

    public class Result
    {
        public List<receiveAddressItem> receiveAddressItems { get; set; }
    }

    public class receiveAddressItem
    {

        /// <summary>
        /// Each private field is reached only through the matching lower-case property below.
        /// </summary>
        private long _id;
        ///<summary>
        ///收货人姓名
        ///</summary> 
        private string _fullName;
        ///<summary>
        ///详细地址
        ///</summary> 
        private string _address;
        ///<summary>
        ///收货人手机号码
        ///</summary> 
        private string _mobilePhone;
        /// <summary>
        /// Backing fields for addressCode, addressCodeText, townCode and townName, which are
        /// described on those properties.
        /// </summary>
        private string _addressCode;
        private string _addressCodeText;
        private string _townCode;
        private string _townName;

        /// <summary>
        /// These accessors read and write the private fields without checks or conversion.
        /// </summary>
        public long id { get => _id; set => _id = value; }
        public string fullName { get => _fullName; set => _fullName = value; }
        public string  address { get => _address; set => _address = value; }
        public string mobilePhone { get => _mobilePhone; set => _mobilePhone = value; }
        /// <summary>
        /// 当前地址的六位省市区编码，全国统一。根据该编码可以通过文档“省市区地区编码字典” 查出完整的省市区
        /// </summary>
        public string addressCode { get => _addressCode; set => _addressCode = value; }
        /// <summary>
        /// 当前地址的三位镇区编码，非全国统一，一个市下的镇或区进行编码
        /// </summary>
        public string addressCodeText { get => _addressCodeText; set => _addressCodeText = value; }
        /// <summary>
        /// 镇区编码
        /// </summary>
        public string townCode { get => _townCode; set => _townCode = value; }
        /// <summary>
        /// 镇区编码对应的名称
        /// </summary>
        public string townName { get => _townName; set => _townName = value; }
        /// <summary>
        /// 是否为默认地址，true 或 false
        /// </summary>
        public bool isDefault { get; set; }
    }

   
}
