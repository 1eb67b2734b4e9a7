/*
 * Maps one row of Amazon_ProfitTask, a request for a seller's profit figures over an order date
 * range. It records the requester, a status string, an optional completion date and a file name.
 */
using SqlSugar;
using System;
using System.Threading.Tasks;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_ProfitTask")]
    public class AmazonProfittask
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderStartDate")]
        public DateTime OrderStartDate { get; set; }

        [SugarColumn(ColumnName = "OrderEndDate")]
        public DateTime OrderEndDate { get; set; }

        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }

        [SugarColumn(ColumnName = "RequestUser")]
        public string RequestUser { get; set; }

        [SugarColumn(ColumnName = "RequestDate")]
        public DateTime RequestDate { get; set; }

        [SugarColumn(ColumnName = "TaskStatus")]
        public string TaskStatus { get; set; }

        /// <summary>
        /// CompleteDate is the only nullable DateTime, so an unfinished task can store NULL there.
        /// OrderStartDate, OrderEndDate and RequestDate always carry a value, which is
        /// DateTime.MinValue if never assigned.
        /// </summary>
        [SugarColumn(ColumnName = "CompleteDate")]
        public DateTime? CompleteDate { get; set; }

        [SugarColumn(ColumnName = "FileName")]
        public string FileName { get; set; }
    }
}
