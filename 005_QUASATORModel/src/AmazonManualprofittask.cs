/*
 * SqlSugar entity for the Amazon_ManualProfitTask table, with one row per manual profit statistics
 * request for a seller over an order date range. It records who asked and when, the run status,
 * when it finished and the exported file name. Report and detail rows in this namespace carry a
 * TaskID column whose description names this task's ID. The class holds only mapped properties and
 * has no behaviour of its own.
 */
using System;
using System.Threading.Tasks;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///亚马逊手工SKU月利润统计任务表
    ///</summary>
    [SugarTable("Amazon_ManualProfitTask")]
    public class AmazonManualprofittask
    {
           /// <summary>
           /// The empty constructor leaves every property at its C# default. Strings start as null,
           /// and the non-nullable OrderStartDate, OrderEndDate and RequestDate start as
           /// DateTime.MinValue, which is what gets stored unless the caller sets them.
           /// </summary>
           public AmazonManualprofittask(){


           }

            /// <summary>
            /// IsIdentity makes the database generate ID on insert. SqlSugar leaves identity
            /// columns out of insert statements, so any value assigned before inserting is not
            /// written.
            /// </summary>
            [SugarColumn(ColumnName="ID" ,IsPrimaryKey = true, IsIdentity = true)]
             public int ID { get; set; }

            /// <summary>
            /// Desc:卖家商户ID
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SellerID")]
            public string SellerID { get; set; }

            /// <summary>
            /// Desc:订单开始日期
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="OrderStartDate")]
            public DateTime OrderStartDate { get; set; }

            /// <summary>
            /// Desc:订单结束日期
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="OrderEndDate")]
            public DateTime OrderEndDate { get; set; }

            /// <summary>
            /// Desc:订单类型；1-待发货；2-待物流上网
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="OrderType")]
            public string OrderType { get; set; }

            /// <summary>
            /// Desc:请求人
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RequestUser")]
            public string RequestUser { get; set; }

            /// <summary>
            /// Desc:请求时间
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="RequestDate")]
            public DateTime RequestDate { get; set; }

            /// <summary>
            /// Desc:任务执行状态；PENDING-待执行；ING-执行中；Done-完成；ERROR-出错
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaskStatus")]
            public string TaskStatus { get; set; }

            /// <summary>
            /// Desc:完成时间
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="CompleteDate")]
            public DateTime? CompleteDate { get; set; }

            /// <summary>
            /// Desc:导出的文件名
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FileName")]
            public string FileName { get; set; }
    }
}
