/*
 * Maps Sa_OrderTest_Remark rows, each a timed remark entered by a user. SaOrderTestId is a
 * nullable int, the same type as SaOrderTest.ID.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    [SugarTable("Sa_OrderTest_Remark")]
    public class SaOrdertestRemark
    {
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "SaOrderTestId")]
        public int? SaOrderTestId { get; set; }

        /// <summary>
        /// InputDate is not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
    }
}
