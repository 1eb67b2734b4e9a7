/*
 * Describes one manual profit task: when it was requested and completed, the seller and order date
 * range, a status text and an output file name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace QUASATOR.Model.Reports.Response
{
    public class Amazon_ManualProfitTaskResponse
    {
       
        public int ID { get; set; }
        public DateTime RequestDate { get; set; }
        public string SellerID { get; set; }
        public DateTime OrderStartDate { get; set; }
        public DateTime OrderEndDate { get; set; }
        /// <summary>
        /// CompleteDate is non-nullable, so an unset completion time reads as DateTime.MinValue.
        /// </summary>
        public DateTime CompleteDate { get; set; }
        public string TaskStatus { get; set; }
        public string FileName { get; set; }


    }
}
