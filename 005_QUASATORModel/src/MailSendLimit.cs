/*
 * Maps the MailSendLimit table through SqlSugar. For each seller it holds the average daily order
 * count, when that average was last refreshed, the resulting daily mail quota and the last send
 * time. The quota formula in the class comment is not computed here; following it, an average of
 * 100 orders gives x = 10 and (100 + 10) * 7 = 770 mails.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 每日发送邮件数量的限制【发送的最大邮件数量，由亚马逊平台来控制（MailsSendQty=100+x）*7，x表示平均每日订单数的开根，最小值为0，
    /// 如果一个卖家平均每日订单数有4个，那么x=2,每日最大发送数量就为（100+2）*7=714由亚马逊卖家平台限制，一次不超过1000封。】
    /// ≤30000  X=400
    /// 40000   X=500
    /// 50000   X=600
    /// 60000   X=700
    /// 70000   X=800
    /// 80000   X=900
    /// 90000   X=1000
    /// </summary>
    [SugarTable("MailSendLimit")]
    public class MailSendLimit
    {
        /// <summary>
        /// Identity key. SellerID is an ordinary column, so this mapping does not enforce one row
        /// per seller.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>  
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 每日平均订单数量
        /// </summary>  
        [SugarColumn(ColumnName = "AvgDailyOrderQty")]
        public int AvgDailyOrderQty { get; set; }

        /// <summary>
        /// 该店铺平均每日订单数量的更新日期
        /// </summary>  
        [SugarColumn(ColumnName = "AvgUpdateDate")]
        public DateTime AvgUpdateDate { get; set; }

        /// <summary>
        /// 该店铺平均每日订单数量的更新时间
        /// </summary>  
        [SugarColumn(ColumnName = "AvgUpdateTime")]
        public DateTime AvgUpdateTime { get; set; }

        /// <summary>
        /// 该店铺订单日志数超68000则为1，可发送次数为400
        /// </summary>  
        [SugarColumn(ColumnName = "MailsSendQty")]
        public int? MailsSendQty { get; set; }

        /// <summary>
        /// 最后一次发送时间
        /// </summary>  
        [SugarColumn(ColumnName = "LastSendTime")]
        public DateTime? LastSendTime { get; set; }

    }
}
