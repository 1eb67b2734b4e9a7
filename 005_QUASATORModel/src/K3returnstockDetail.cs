/*
 * Maps K3ReturnStock_Detail: a SKU and a non-nullable Quantity under a string PRecordID. The key
 * column is lowercase id, while the property is Id.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("K3ReturnStock_Detail")]
    public class K3returnstockDetail
    {
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SugarColumn(ColumnName = "SellerSku")]
        public string SellerSku { get; set; }

        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }
    }

}
