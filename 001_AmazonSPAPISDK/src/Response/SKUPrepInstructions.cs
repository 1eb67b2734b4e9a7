/*
 * Prep instructions for one seller SKU and ASIN, with two enums for barcode and prep guidance; an
 * unset enum field reads as its first member, RequiresFNSKULabel or ConsultHelpDocuments.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class SKUPrepInstructions
    {
        public string SellerSKU { get; set; }
        public string ASIN { get; set; }
        public BarcodeInstruction barcodeInstruction { get; set; }
        public PrepGuidance prepGuidance { get; set; }
        public List<string> PrepInstructionList { get; set; }
    }
    public enum BarcodeInstruction
    {
        RequiresFNSKULabel,
        CanUseOriginalBarcode,
        MustProvideSellerSKU
    }
    public enum PrepGuidance
    {
        ConsultHelpDocuments,
        NoAdditionalPrepRequired,
        SeePrepInstructionsList
    }
}
