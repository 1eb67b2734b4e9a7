using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///配货参数设置
    /// </summary>
    [SugarTable("FBAReShipmentSetting")]
    public partial class FBAReShipmentSetting
    {
           public FBAReShipmentSetting(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName ="ID",IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="QtyMore")]
           public int? QtyMore {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="QtyTo")]
           public int? QtyTo {get;set;}

           /// <summary>
           /// Desc:1使用站点销售时间
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName ="UseSiteTime")]
           public bool? UseSiteTime {get;set;}
    }
}
