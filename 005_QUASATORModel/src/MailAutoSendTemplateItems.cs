/*
 * Maps MailAutoSendTemplateItems through SqlSugar: one row per SKU or ASIN restriction of an
 * auto-send template. A template limited to three SKUs therefore owns three rows sharing its
 * RecordID.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    ///自动发送邮件的指定SKU/ASIN表
    /// </summary>
    [SugarTable("MailAutoSendTemplateItems")]
    public class MailAutoSendTemplateItems
    {
        /// <summary>
        /// Identity key assigned by the database. Rows are grouped by RecordID, not by this value.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>  
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }

        /// <summary>
        /// 生成指定SKU或ASIN限制的ID，用来和ITEM做匹
        /// </summary>  
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// 产品SKU/ASIN
        /// </summary>  
        [SugarColumn(ColumnName = "SKUOrAsin")]
        public string SKUOrAsin { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>  
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

    }
}
