using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// 供应商详细信息表
    /// </summary>
    public class Vendor
    {
        ///<summary>
        ///RecordID
        ///</summary>
        public  string RecordID { get; set; }

        ///<summary>
        ///供应商ID/供应商代码
        ///</summary>
        public  string VendorID { get; set; }

        ///<summary>
        ///供应商名称
        ///</summary>
        public  string Name { get; set; }

        ///<summary>
        ///简称
        ///</summary>
        public  string SimpleName { get; set; }

        ///<summary>
        ///供应商等级
        ///</summary>
        public  string GradeCode { get; set; }

        ///<summary>
        ///所属地区
        ///</summary>
        public  string AreaCode { get; set; }

        ///<summary>
        ///地址
        ///</summary>
        public  string Address { get; set; }

        ///<summary>
        ///邮编
        ///</summary>
        public  string PostCode { get; set; }

        ///<summary>
        ///交货地址
        ///</summary>
        public  string DeviAddr { get; set; }

        ///<summary>
        ///联系人
        ///</summary>
        public  string Contact { get; set; }

        ///<summary>
        ///我的用户
        ///</summary>
        public  string UserIDs { get; set; }

        ///<summary>
        ///电话1
        ///</summary>
        public  string Tel1 { get; set; }

        ///<summary>
        ///电话2
        ///</summary>
        public  string Tel2 { get; set; }

        ///<summary>
        ///电话3
        ///</summary>
        public  string Tel3 { get; set; }

        ///<summary>
        ///传真1
        ///</summary>
        public  string Fax1 { get; set; }

        ///<summary>
        ///传真2
        ///</summary>
        public  string Fax2 { get; set; }

        ///<summary>
        ///开户行
        ///</summary>
        public  string BankNo { get; set; }

        ///<summary>
        ///账号
        ///</summary>
        public  string AccoNo { get; set; }

        ///<summary>
        ///纳税号
        ///</summary>
        public  string TaxNo { get; set; }

        ///<summary>
        ///法人
        ///</summary>
        public  string LawPerson { get; set; }

        ///<summary>
        ///邮件地址1
        ///</summary>
        public  string Email { get; set; }

        ///<summary>
        ///邮件地址2
        ///</summary>
        public  string Email1 { get; set; }

        ///<summary>
        ///主页地址
        ///</summary>
        public  string HomePage { get; set; }

        ///<summary>
        ///贸易方式
        ///</summary>
        public  string TradeMent { get; set; }

        ///<summary>
        ///付款方式
        ///</summary>
        public  string PaymentCode { get; set; }

        ///<summary>
        ///币种
        ///</summary>
        public  string CurrencyCode { get; set; }

        ///<summary>
        ///信用额度
        ///</summary>
        public  decimal? Credit { get; set; }

        ///<summary>
        ///年员工数
        ///</summary>
        public  decimal? LaborNum { get; set; }

        ///<summary>
        ///注册资金
        ///</summary>
        public  decimal? RegTAmt { get; set; }

        ///<summary>
        ///经营范围
        ///</summary>
        public  string Business { get; set; }

        ///<summary>
        ///主营地区
        ///</summary>
        public  string BusRange { get; set; }

        ///<summary>
        ///主要品牌
        ///</summary>
        public  string MainProd { get; set; }

        ///<summary>
        ///信用额度控制
        ///</summary>
        public  bool? CreditConTrol { get; set; }

        ///<summary>
        ///库存是否上报
        ///</summary>
        public  string Report { get; set; }

        ///<summary>
        ///上报方式
        ///</summary>
        public  string ReportMethe { get; set; }

        ///<summary>
        ///上报时间
        ///</summary>
        public  DateTime? ReportDate { get; set; }

        ///<summary>
        ///科目代码
        ///</summary>
        public  string Subjectid { get; set; }

        ///<summary>
        ///运输方式
        ///</summary>
        public  string TranModuleCode { get; set; }

        ///<summary>
        ///价格条件
        ///</summary>
        public  string PriceCondCode { get; set; }

        ///<summary>
        ///是否允许网络下单
        ///</summary>
        public  bool? IsWeb { get; set; }

        ///<summary>
        ///采购路线
        ///</summary>
        public  string PuRouteCode { get; set; }

        ///<summary>
        ///客户类型
        ///</summary>
        public  string CustomTypeCode { get; set; }

        ///<summary>
        ///录入人ID
        ///</summary>
        public  string InputUserID { get; set; }

        ///<summary>
        ///录入时间
        ///</summary>
        public  DateTime? InputDate { get; set; }

        ///<summary>
        ///修改人ID
        ///</summary>
        public  string UpdateUserID { get; set; }

        ///<summary>
        ///修改时间
        ///</summary>
        public  DateTime? UpdateDate { get; set; }

        ///<summary>
        ///备注
        ///</summary>
        public  string Remark { get; set; }

        ///<summary>
        ///是否有效
        ///</summary>
        public  string IsValid { get; set; }

        ///<summary>
        ///web平台登录用户名
        ///</summary>
        public  string WebLoginUserID { get; set; }

        ///<summary>
        ///web平台登录用户密码
        ///</summary>
        public  string WebLoginUserPassword { get; set; }

        ///<summary>
        ///服务费率
        ///</summary>
        public  decimal? ServiceRate { get; set; }

        ///<summary>
        ///审核人ID
        ///</summary>
        public  string CheckUserID { get; set; }

        ///<summary>
        ///审核时间
        ///</summary>
        public  DateTime? CheckDate { get; set; }

        ///<summary>
        ///供应商未审核，已审核，入驻中
        ///</summary>
        public int? VendorStatus { get; set; }
        /// <summary>
        /// 审核意见
        /// </summary>
        public string Opinion { get; set; }
        /// <summary>
        /// 供货周期类型:工作日1种，自然日2种
        /// </summary>
        public int? DeliveryCode { get; set; }
        /// <summary>
        /// 询/下/发/品 类目代码
        /// </summary>
        public string DeptCode { get; set; }
        /// <summary>
        /// 海运供货周期
        /// </summary>
        public int? DeliverySeaDays { get; set; }
        /// <summary>
        /// 空运供货周期
        /// </summary>
        public int? DeliveryAirDays { get; set; }
        /// <summary>
        /// 双方空运供货周期
        /// </summary>
        public int? DeliverySFKDays { get; set; }
        /// <summary>
        /// 货源途径 FBG现货， FBA现货，新品开发，97A单品等
        /// </summary>
        public string SourceWay { get; set; }
        /// <summary>
        /// 产品类型 普货、特货
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 质量等级 出口级、内销级
        /// </summary>
        public string QualityLevel { get; set; }
        /// <summary>
        /// 最小起订量
        /// </summary>
        public int? MinOrderedQty { get; set; }
        /// <summary>
        /// 交货方式  抛售授权、需求单上门发货
        /// </summary>
        public string DeliveryType { get; set; }
        /// <summary>
        /// 退货用途  正常退货
        /// </summary>
        public string ReturnCondition { get; set; }
        /// <summary>
        /// 上单公司
        /// </summary>
        public string OrderedCompany { get; set; }
        /// <summary>
        /// 贸易条款 FOB、CIF
        /// </summary>
        public string TradeClauses { get; set; }
        /// <summary>
        /// SwiftCode
        /// </summary>
        public string SwiftCode { get; set; }
        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 收款人姓名
        /// </summary>
        public string PayeeName { get; set; }
        /// <summary>
        /// 银行地址
        /// </summary>
        public string BankAddress { get; set; }
        /// <summary>
        /// 阿里巴巴店铺地址
        /// </summary>
        public string AlibabaShopUrl { get; set; }
        /// <summary>
        /// 基础资料中的阿里巴巴店铺URL是否已关联到采购员
        /// </summary>
        public int? IfRelevanceAlibabaShopUrl { get; set; }
        /// <summary>
        /// 采购员
        /// </summary>
        public string Purchasers { get; set; }
        /// <summary>
        /// 状态 停用 正常
        /// </summary>
        public string SellerPrivilege { get; set; }
    }
}
