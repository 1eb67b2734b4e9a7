/*
 * Maps one row of HomePageDataUpdateLog. ID is generated by the database, so SqlSugar leaves it
 * out of inserts. UpdateTime may be null, while CurUpdateTime always holds a DateTime.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("HomePageDataUpdateLog")]
    public class HomePageDataUpdateLog
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "DataType")]
        public string DataType { get; set; }

        [SugarColumn(ColumnName = "CurUpdateTime")]
        public DateTime CurUpdateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }

    }
}
