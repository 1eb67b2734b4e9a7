/*
 * Shapes data for the automatic shipment-creation tasks. AutoCreateFBAShipmentResponse is mapped
 * by SqlSugar to the FBAShipmentTask table, with display-only fields excluded from the mapping.
 * The detail and log responses are plain classes for list rows. The task class mixes stored
 * columns with values filled in for display, such as the address name, country name, shipment ID
 * list and recipient array.
 */
using System;
using System.Collections.Generic;
using SqlSugar;

namespace QUASATOR.Models.StoreManage.Response
{
    /// <summary>
    /// The stored properties have no SugarColumn attributes, so SqlSugar maps each one by its own
    /// name, and renaming a property changes the column it reads.
    /// </summary>
    [SugarTable("FBAShipmentTask")]
    public class AutoCreateFBAShipmentResponse
    {
        /// <summary>
        /// ID carries no IsPrimaryKey or IsIdentity flag, so nothing in this class marks it as the
        /// table key.
        /// </summary>
        public int ID
        {
            get; set;
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName
        {
            get; set;
        }

        public string SellerID
        {
            get; set;
        }

        /// <summary>
        /// 收货地址ID
        /// </summary>
        public int AddressID
        {
            get; set;
        }

        /// <summary>
        /// 发货方式(0发货给自己1发货给亚马逊)
        /// </summary>
        public int ShipmentType
        {
            get; set;
        }

        /// <summary>
        /// 目的站点国家
        /// </summary>
        public string CountryCode
        {
            get; set;
        }

        /// <summary>
        /// 发货仓库
        /// </summary>
        public string OutStore
        {
            get; set;
        }

        /// <summary>
        /// 任务日销天数
        /// </summary>
        public string SetTargetStore
        {
            get; set;
        }

        /// <summary>
        /// 任务SKU数量
        /// </summary>
        public int SetTargetStoreCount
        {
            get; set;
        }

        /// <summary>
        /// 检查任务间隔时间分钟
        /// </summary>
        public int TaskRunIntervalTime
        {
            get; set;
        }

        /// <summary>
        /// 创建者员工编号
        /// </summary>
        public string CreateUserID
        {
            get; set;
        }

        /// <summary>
        /// 任务创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get; set;
        }

        /// <summary>
        /// 创建者邮箱
        /// </summary>
        public string Email
        {
            get; set;
        }

        /// <summary>
        /// 任务状态0暂停1启用
        /// </summary>
        public int RunState
        {
            // RunState is an int here, while the request classes carry it as a string or an enum,
            // so the value changes type when a request's state reaches this class.
            get; set;
        }

        /// <summary>
        /// 任务更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get; set;
        }


        /// <summary>
        /// 创建者微信编号
        /// </summary>
        public string WeChatUserID
        {
            // The recipients are stored as a single string. The ignored WeChatUserIDArray holds
            // them as a list, and no code here converts between the two forms.
            get;
            set;
        }


        /// <summary>
        /// 产生FBA物流单编号以,隔开
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string NewShipmentIDList { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string AddressName { get; set; }

        /// <summary>
        /// 目的地站点
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string CountryName { get; set; }

        /// <summary>
        /// 微信通知接收人
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public List<string> WeChatUserIDArray { get; set; }
    }

    /// <summary>
    /// A plain row shape with no SqlSugar attributes. QuantityInCase and Qty are strings, so any
    /// arithmetic on them needs parsing first.
    /// </summary>
    public class AutoCreateFBAShipmentDetailResponse
    {

        public int ID { get; set; }
        /// <summary>
        /// 产品主图URL
        /// </summary>
        public string SmallImageUrl { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string MerchantSku { get; set; }

        public string Asin { get; set; }

        public string Title { get; set; }
        
        public string QuantityInCase { get; set; }

        public string Qty { get; set; }
    }

    /// <summary>
    /// AddTime is a string, so the date arrives already formatted and compares as text.
    /// </summary>
    public class AutoCreateFBAShipmentLogResponse
    {

        /// <summary>
        /// 更新日期
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 更新任务状态
        /// </summary>
        public string TargetState { get; set; }

        /// <summary>
        /// 更新内容
        /// </summary>
        public string Content { get; set; }
    }

}
