/*
 * Maps rows of the ChannelCommission table through SqlSugar: an ID generated by the database, a
 * Channel string, a required decimal Commission, an optional FixedCharge and a remark.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("ChannelCommission")]
    public  class ChannelCommission 
    {
           public ChannelCommission(){


           }

           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID { get; set; }

           [SugarColumn(ColumnName = "Channel")]
           public string Channel { get; set; }

           [SugarColumn(ColumnName = "Commission")]
           public decimal Commission { get; set; }

           /// <summary>
           /// FixedCharge is a decimal?, so NULL stays distinct from 0, whereas Commission always
           /// has a value.
           /// </summary>
           [SugarColumn(ColumnName = "FixedCharge")]
           public decimal? FixedCharge { get; set; }

           [SugarColumn(ColumnName = "Remark")]
           public string Remark { get; set; }
    }
}
