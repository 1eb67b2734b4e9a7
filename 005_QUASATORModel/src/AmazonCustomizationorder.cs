using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonCustomizationorder (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("Amazon_CustomizationOrder")]
    public class AmazonCustomizationorder
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:订单号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:产品线
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderItemID")]
        public string OrderItemID { get; set; }

        /// <summary>
        /// Desc:订制信息key
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CustomizationKey")]
        public string CustomizationKey { get; set; }

        /// <summary>
        /// Desc:订制信息value
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CustomizationValue")]
        public string CustomizationValue { get; set; }

        /// <summary>
        /// Desc:添加时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }

        /// <summary>
        /// Desc:最近一次更新时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Desc:更新人 刚导入 值为 对接配置中默认的 系统 0，手工更新 或 修改 等操作时，更新为那个人的账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateUser")]
        public string UpdateUser { get; set; }

        /// <summary>
        /// Desc:下载图片url地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DownLoadImgURL")]
        public string DownLoadImgURL { get; set; }

    }
}
