namespace QUASATOR.Model.MainPage.Dto.StoreInfo
{
    /// <summary>
    /// Breakdown of FBA stock by state, each field being a quantity of units.
    /// </summary>
    public class FBAStoreQtyDto
    {
        /// <summary>
        /// 可售Qty
        /// </summary>
        public int Fulfillable { get; set; }

        /// <summary>
        /// 待处理Qty
        /// </summary>
        public int Working { get; set; }
        
        /// <summary>
        /// 入库Qty
        /// </summary>
        public int Inbound { get; set; }
        
        /// <summary>
        /// 预留Qty
        /// </summary>
        public int Reserved { get; set; }
        
        /// <summary>
        /// 接收中Qty
        /// </summary>
        public int Receiving { get; set; }
        
        /// <summary>
        /// 不可售Qty
        /// </summary>
        public int Unsellable { get; set; }
        
    }
    /// <summary>
    /// Single-field row holding the local warehouse stock total.
    /// </summary>
    public class LocalStoreQtyDto
    {
        public int LocalStoreQty { get; set; }
    }

    /// <summary>
    /// Stock summary for the dashboard. Nothing here enforces that TotalStoreQty equals
    /// LocalStoreQty plus FBAStoreQty; the producer must keep them in step.
    /// </summary>
    public class StoreInfoOutput
    {
        /// <summary>
        /// 总库存
        /// </summary>
        public int TotalStoreQty { get; set; }

        /// <summary>
        /// 本地库存
        /// </summary>
        public int LocalStoreQty { get; set; }

        /// <summary>
        /// FBA库存
        /// </summary>
        public int FBAStoreQty { get; set; }

        /// <summary>
        /// 上月库存成本
        /// </summary>
        public int LastMonthStoreCost { get; set; }
    }
}
