/*
 * Carries one batch edit of product records: the keys of the selected rows plus one string per
 * editable field, from type, vendor and status through dimensions, prices and customs data. Every
 * value is held as a string, including weights, dimensions, quantities and prices, so parsing and
 * checks fall to whatever consumes the request.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using System.Collections.Generic;

    public class BatchEditRequest
    {
        /// <summary>
        /// Keys of the rows to edit; the constructor does not create this list, so it stays null
        /// until it is set.
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
        public string ProductTypeCode { get; set; }
        public string DefaultShipping { get; set; }
        public string VendorID { get; set; }
        public string StoreID { get; set; }
        public string Status { get; set; }
        public string DeptCode { get; set; }
        /// <summary>
        /// The weight fields are strings beside WeightUnitCode; nothing in this class links a
        /// number to its unit.
        /// </summary>
        public string NetWeight { get; set; }
        public string WeightUnitCode { get; set; }
        public string ABCCode { get; set; }
        public string PurchaseUserID { get; set; }
        public string Length { get; set; }
        public string PackageLength { get; set; }
        public string Width { get; set; }
        public string PackageWidth { get; set; }
        public string Height { get; set; }
        public string PackageHeight { get; set; }
        public string CName { get; set; }
        public string Specs { get; set; }
        public string VendorSKU { get; set; }
        public string UnitCode { get; set; }
        /// <summary>
        /// RMB and USD prices are separate fields, and this class does no conversion between them.
        /// </summary>
        public string PurchasePriceRMB { get; set; }
        public string PurchasePriceUSD { get; set; }
        public string BuyPrice { get; set; }
        public string BuyPriceUSD { get; set; }
        public string PackagingCost { get; set; }
        public string TaxRebateRate { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Material { get; set; }
        public string HSCODE { get; set; }
        public string CustomsTitleEN { get; set; }
        public string CustomsTitleCN { get; set; }
        public string ProductUse { get; set; }
        public string DeclaredWeight { get; set; }
        public string LengthUnitCode { get; set; }
        public string BoxGauge { get; set; }
        public string BoxWeight { get; set; }
        public string PackingQty { get; set; }
        public string GrossWeight { get; set; }
        public string EnglishMaterial { get; set; }
        public string ClearanceCode { get; set; }
        public string ClearanceValue { get; set; }
        public string EnglishProductUse { get; set; }
        public string DeclaredValue { get; set; }
        public string VendorPdtLink { get; set; }
        /// <summary>
        /// Empty constructor, so every property starts out null.
        /// </summary>
        public BatchEditRequest()
        {
        }
    }
}
