/*
 * Maps Sa_Out rows through SqlSugar, holding amounts, a currency ID, shipping details and who
 * entered, checked and accounted each record. Its ID is a string key with no identity flag, so the
 * caller must supply it before inserting.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    [SugarTable("Sa_Out")]
    public class SaOut
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true)]
        public string ID { get; set; }

        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }

        [SugarColumn(ColumnName = "CustID")]
        public string CustID { get; set; }

        [SugarColumn(ColumnName = "CurID")]
        public string CurID { get; set; }

        [SugarColumn(ColumnName = "ReceAbleAmt")]
        public decimal? ReceAbleAmt { get; set; }

        [SugarColumn(ColumnName = "ReceAmt")]
        public decimal? ReceAmt { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// ExpectArrivalDate, InputDate, CheckDate and AccountDate are strings, not DateTime, so no
        /// date parsing or range check happens when they are read or written.
        /// </summary>
        [SugarColumn(ColumnName = "ExpectArrivalDate")]
        public string ExpectArrivalDate { get; set; }

        [SugarColumn(ColumnName = "ShippingMethod")]
        public string ShippingMethod { get; set; }

        [SugarColumn(ColumnName = "IsGeneratedTracking")]
        public string IsGeneratedTracking { get; set; }

        [SugarColumn(ColumnName = "Inputer")]
        public string Inputer { get; set; }

        [SugarColumn(ColumnName = "InputDate")]
        public string InputDate { get; set; }

        [SugarColumn(ColumnName = "Checker")]
        public string Checker { get; set; }

        [SugarColumn(ColumnName = "CheckDate")]
        public string CheckDate { get; set; }

        [SugarColumn(ColumnName = "Accounter")]
        public string Accounter { get; set; }

        [SugarColumn(ColumnName = "AccountDate")]
        public string AccountDate { get; set; }

        /// <summary>
        /// LastUpdate is the only non-nullable DateTime here, so an unset value is written as
        /// DateTime.MinValue.
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdate")]
        public DateTime LastUpdate { get; set; }
    }
}
