/*
 * Maps rows of the AssignDefaultWarehousePriority table through SqlSugar. Each row ties a Channel,
 * SellerID and StoreID to a nullable Priority, with the user who last changed it, when, and a
 * remark.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("AssignDefaultWarehousePriority")]
    public  class AssignDefaultWarehousePriority 
    {
           public AssignDefaultWarehousePriority(){


           }

           /// <summary>
           /// IsIdentity tells SqlSugar that the database generates ID, so SqlSugar leaves this
           /// column out of inserts. ID is only meaningful after a row is read or after an insert
           /// returns the identity.
           /// </summary>
           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID { get; set; }

           [SugarColumn(ColumnName = "Channel")]
           public string Channel { get; set; }

           [SugarColumn(ColumnName = "SellerID")]
           public string SellerID { get; set; }

           [SugarColumn(ColumnName = "StoreID")]
           public string StoreID { get; set; }

           [SugarColumn(ColumnName = "Priority")]
           public int? Priority { get; set; }

           [SugarColumn(ColumnName = "UpdateUser")]
           public string UpdateUser { get; set; }

           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime? UpdateTime { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }
    }
}
