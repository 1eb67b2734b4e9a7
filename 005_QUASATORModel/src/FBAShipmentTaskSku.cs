/*
 * Maps one SKU line of an FBA shipment task to the FBAShipmentTaskSku table through SqlSugar
 * attributes; FBAShipmentTaskID holds the owning task's ID, and each row pairs a MerchantSku with
 * its required Qty and per-case QuantityInCase.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    ///模型创建任务SKU列表
    /// </summary>
    [SugarTable("FBAShipmentTaskSku")]
    public class FBAShipmentTaskSku
    {
        /// <summary>
        /// Identity primary key generated by the database, so inserts leave it unset.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// FBA发货任务ID
        /// </summary>
        [SugarColumn(ColumnName = "FBAShipmentTaskID")]
        public int FBAShipmentTaskID { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "MerchantSku")]
        public string MerchantSku { get; set; }
        /// <summary>
        /// 每箱含量
        /// </summary>
        [SugarColumn(ColumnName = "QuantityInCase")]
        public int QuantityInCase { get; set; }
        /// <summary>
        /// 需求数目
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int Qty { get; set; }

    }
}
