/*
 * Maps rows of the ChinaPostTrackingNumber table through SqlSugar. Each row holds an ID generated
 * by the database, a shipping method, a tracking number, a string IsValid flag, a TransID, and the
 * user who added it and when.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("ChinaPostTrackingNumber")]
    public  class ChinaPostTrackingNumber 
    {
           public ChinaPostTrackingNumber(){


           }

           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID { get; set; }

           [SugarColumn(ColumnName = "ShippingMethod")]
           public string ShippingMethod { get; set; }

           /// <summary>
           /// The Tracking_Number column maps to the TrackingNumber property, so raw SQL must use
           /// the underscored name.
           /// </summary>
           [SugarColumn(ColumnName = "Tracking_Number")]
           public string TrackingNumber { get; set; }

           [SugarColumn(ColumnName = "IsValid")]
           public string IsValid { get; set; }

           [SugarColumn(ColumnName = "AddTime")]
           public DateTime? AddTime { get; set; }

           [SugarColumn(ColumnName = "TransID")]
           public string TransID { get; set; }

           [SugarColumn(ColumnName = "AddUser")]
           public string AddUser { get; set; }
    }
}
