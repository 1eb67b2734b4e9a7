/*
 * Maps the SingleProductOrderPrint table to a SqlSugar entity. Each row ties an SPNumber to an
 * OrderID and records who entered it and when, along with a print status, a print time and a print
 * user. RecordID is a string here, unlike the Guid used for the same column name in
 * Shopify_Account. The class holds no logic, and the nullable dates let a row exist before
 * PrintDate has a value.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// SingleProductOrderPrint店铺指定商品用于单品标签打印表,包含打印记录表
    /// </summary>
    [SugarTable("SingleProductOrderPrint")]
    public class SingleProductOrderPrint
    {
        /// <summary>
        /// 88
        /// </summary>    
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; } 
        
              
        
        /// <summary>
        /// 5d354f99-d202-4c49-90b6-a823aa2d1f88
        /// </summary>    
        [SugarColumn(ColumnName = "RecordID")] 
        public string RecordID { get; set; } 
        
              
        
        /// <summary>
        /// xxxxxx
        /// </summary>    
        [SugarColumn(ColumnName = "SPNumber")] 
        public string SPNumber { get; set; } 
        
              
        
        /// <summary>
        /// KDDT20230428012-1
        /// </summary>    
        [SugarColumn(ColumnName = "OrderID")] 
        public string OrderID { get; set; } 
        
              
        
        /// <summary>
        /// 2023/4/29 8:48:15
        /// </summary>    
        [SugarColumn(ColumnName = "InputDate")] 
        public DateTime?InputDate { get; set; } 
        
              
        
        /// <summary>
        /// User ids are text. InputUserID and PrintUserID below are separate columns, so they can
        /// differ, and either can be null.
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")] 
        public string InputUserID { get; set; } 
        
              
        
        /// <summary>
        /// Y
        /// </summary>    
        [SugarColumn(ColumnName = "PrintStatus")] 
        public string PrintStatus { get; set; } 
        
              
        
        /// <summary>
        /// 2023/4/29 8:48:33
        /// </summary>    
        [SugarColumn(ColumnName = "PrintDate")] 
        public DateTime?PrintDate { get; set; } 
        
              
        
        /// <summary>
        /// Together with PrintStatus and PrintDate, this column records the print. Nothing here
        /// keeps the three in step, so one can be set while the others stay null.
        /// </summary>
        [SugarColumn(ColumnName = "PrintUserID")] 
        public string PrintUserID { get; set; } 
        
    }
}
