using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 拼音简码
    ///</summary>
    [SugarTable("pybm")]
    public   class Pybm
    {
           /// <summary>
           /// Desc:标准国家
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="gj")]
           public string Gj {get;set;}

           /// <summary>
           /// Desc:简码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="jx")]
           public string Jx {get;set;}

           /// <summary>
           /// Desc:拼音缩写
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="pyfq")]
           public decimal? Pyfq {get;set;}
    }
}
