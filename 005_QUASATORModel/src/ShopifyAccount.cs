/*
 * Maps one row of the Shopify_Account table to a SqlSugar entity. SugarTable names the table, and
 * each SugarColumn gives the column that a property reads and writes. The class only carries data.
 * Its nullable value types let NULL columns read back as null rather than as false or a default
 * date.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Shopify_Account账户基础信息
    /// </summary>
    [SugarTable("Shopify_Account")]
    public class ShopifyAccount
    {
        /// <summary>
        /// Identity key generated by the database. SqlSugar leaves it out of inserts and uses it to
        /// find the row for entity updates and deletes, so it must hold the stored value before
        /// those calls.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; } 
        
              
        
        /// <summary>
        /// A nullable Guid kept apart from ID, so a row can have an ID and no RecordID.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")] 
        public Guid?RecordID { get; set; } 
        
              
        
        /// <summary>
        /// Seller key held as text. The Shopify_Order entity uses the same column name, but these
        /// attributes declare no relation between the two tables.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")] 
        public string SellerID { get; set; } 
        
              
        
        /// <summary>
        /// The key, the secret and the access token below are three separate text columns. The
        /// class neither checks nor changes their values.
        /// </summary>
        [SugarColumn(ColumnName = "APIKey")] 
        public string APIKey { get; set; } 
        
              
        
        [SugarColumn(ColumnName = "APISecret")] 
        public string APISecret { get; set; } 
        
              
        
        [SugarColumn(ColumnName = "AccessToken")] 
        public string AccessToken { get; set; } 
        
              
        
        /// <summary>
        /// 1
        /// </summary>    
        [SugarColumn(ColumnName = "IsValid")] 
        public bool?IsValid { get; set; } 
        
              
        
        /// <summary>
        /// 2023/11/24 7:39:10
        /// </summary>    
        [SugarColumn(ColumnName = "OrderUpdateTime")] 
        public DateTime?OrderUpdateTime { get; set; } 
        
              
        
        /// <summary>
        /// InputUser, Updater and OpreationUser are separate user columns, and nothing in the class
        /// sets one from another.
        /// </summary>
        [SugarColumn(ColumnName = "InputUser")] 
        public string InputUser { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "Updater")] 
        public string Updater { get; set; } 
        
              
        
        /// <summary>
        /// 2023/11/24 7:39:10
        /// </summary>    
        [SugarColumn(ColumnName = "UpdateTime")] 
        public DateTime?UpdateTime { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "ShopName")] 
        public string ShopName { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "Inputdate")] 
        public DateTime?Inputdate { get; set; } 
        
              
        
        /// <summary>
        /// NULL
        /// </summary>    
        [SugarColumn(ColumnName = "BackShopName")] 
        public string BackShopName { get; set; } 
        
              
        
        [SugarColumn(ColumnName = "OpreationUser")] 
        public string OpreationUser { get; set; } 
        
    }
}
