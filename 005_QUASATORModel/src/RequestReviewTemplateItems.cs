using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///请求评论模版项(与模版关联)
    ///</summary>
    [SugarTable("RequestReviewTemplateItems")]
    public  class RequestReviewTemplateItems
    {
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:记录ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="RecordID")]
        public string RecordID { get; set; }

           /// <summary>
           /// Desc:父模版记录ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// Desc:ASIN或MSKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="SKUOrAsin")]
        public string SKUOrAsin {get;set;}

        /// <summary>
        /// Desc:录入日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate { get; set; }
    }
}
