/*
 * Catalog search result shapes. ItemSearchResults carries a long result count, next and previous
 * page tokens, brand and classification refinement counts, and the matched Items. The
 * searchCatalogItemsResponse class itself holds only an errors list. Each Item keeps its data in
 * lists of per-marketplace records keyed by a marketplaceId string, so finding one marketplace's
 * data means scanning a list rather than doing a dictionary lookup.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class searchCatalogItemsResponse
    {
        public List<Error> errors { get; set; }
    }

    public class ItemSearchResults
    {
        /// <summary>
        /// long count, so totals past int's 2,147,483,647 still fit.
        /// </summary>
        public long numberOfResults { get; set; }
        public Pagination pagination { get; set; }
        public Refinements refinements { get; set; }
        public List<Item> items { get; set; }
    }

    public class Pagination
    {
        /// <summary>
        /// Token strings are held as they arrive; nothing here decodes or checks them.
        /// </summary>
        public string nextToken { get; set; }
        public string previousToken { get; set; }
    }

    public class Refinements
    {
        public List<BrandRefinement> brands { get; set; }
        public List<ClassificationRefinement> classifications { get; set; }
        
    }

    public class BrandRefinement
    {
        public long numberOfResults { get; set; }
        public string brandName { get; set; }
        
    }

    public class ClassificationRefinement
    {
        public long numberOfResults { get; set; }
        public string displayName { get; set; }
        public string classificationId { get; set; }
        
    }
 
     
    public class Item
    {
        public string asin { get; set; }
        /// <summary>
        /// Typed as object, so the attribute structure is whatever the deserializer produces and
        /// has to be inspected at runtime.
        /// </summary>
        public object attributes { get; set; }
        /// <summary>
        /// One entry per marketplace, each tagged with marketplaceId; the same ASIN can carry
        /// different dimensions, images or ranks in each.
        /// </summary>
        public List<ItemDimensionsByMarketplace> dimensions { get; set; }
        public List<ItemIdentifiersByMarketplace> identifiers { get; set; }
        public List<ItemImagesByMarketplace> images { get; set; }
        public List<ItemProductTypeByMarketplace> productTypes { get; set; }
        public List<ItemRelationshipsByMarketplace> relationships { get; set; }
        public List<ItemSalesRanksByMarketplace> salesRanks { get; set; }
        public List<ItemSummaryByMarketplace> summaries { get; set; }
        public List<ItemVendorDetailsByMarketplace> vendorDetails { get; set; }
    }

    public class ItemDimensionsByMarketplace
    {
        public string marketplaceId { get; set; }
        public ItemDimensions item { get; set; }
        /// <summary>
        /// The same ItemDimensions type describes both item and package, each with height, length,
        /// width and weight.
        /// </summary>
        public ItemDimensions package { get; set; }
        
    }

    public class Dimension
    {
        public string unit { get; set; }
        /// <summary>
        /// float value paired with a unit string; nothing converts between units, so values compare
        /// meaningfully only when their unit strings match.
        /// </summary>
        public float value { get; set; }
    }
    
    public class ItemIdentifiersByMarketplace
    {
        public string marketplaceId { get; set; }
        public List<ItemIdentifier> identifiers { get; set; }
        
    }

    public class ItemIdentifier
    {
        public string identifierType { get; set; }
        public string identifier { get; set; }
        
    }

    public class ItemProductTypeByMarketplace
    {
        public string marketplaceId { get; set; }
        public string productType { get; set; }
        
    }

    public class ItemRelationshipsByMarketplace
    {
        public string marketplaceId { get; set; }
        public List<ItemRelationship> relationships { get; set; }
    }

    public class ItemRelationship
    {
        /// <summary>
        /// Child and parent ASIN lists are separate and either may be null; variationTheme holds a
        /// theme string with its attribute list.
        /// </summary>
        public List<string> childAsins { get; set; }
        public List<string> parentAsins { get; set; }
        public ItemVariationTheme variationTheme { get; set; }
        public ItemRelationType type { get; set; }
        
    }

    public class ItemVariationTheme
    {
        public List<string> attributes { get; set; }
        public string theme { get; set; }
        
    }

    public class ItemImagesByMarketplace
    {
        public string marketplaceId { get; set; }
        public List<ItemImage> images { get; set; }
        
    }

    public class ItemImage
    {
        public Variant variant { get; set; }
        public string link { get; set; }
        /// <summary>
        /// height and width are long and read 0 when absent.
        /// </summary>
        public long height { get; set; }
        public long width { get; set; }
        
    }

    public class ItemSalesRanksByMarketplace
    {
        public string marketplaceId { get; set; }
        /// <summary>
        /// Ranks come in two lists with the same title, link and long rank fields, keyed
        /// differently: classificationId versus websiteDisplayGroup.
        /// </summary>
        public List<ItemClassificationSalesRank> classificationRanks { get; set; }
        public List<ItemDisplayGroupSalesRank> displayGroupRanks { get; set; }
        
    }

    public class ItemDisplayGroupSalesRank
    {
        public string websiteDisplayGroup { get; set; }
        public string title { get; set; }
        public string link { get; set; }
        public long rank { get; set; }
        
    }

    /// <summary>
    /// Same displayName and classificationId pair as ClassificationRefinement, without its
    /// numberOfResults.
    /// </summary>
    public class ItemBrowseClassification
    {
        public string displayName { get; set; }
        public string classificationId { get; set; }

    }
    public class ItemVendorDetailsCategory
    {
        public string displayName { get; set; }
        public string value { get; set; }
    }

    public class ItemDimensions
    {
        public Dimension height { get; set; }
        public Dimension length { get; set; }
        public Dimension width { get; set; }
        public Dimension weight { get; set; }
    }

    public class ItemSummaryByMarketplace
    {
        public string marketplaceId { get; set; }
        public string itemName { get; set; }
        public ItemBrowseClassification browseClassification { get; set; }
    }

    public class ItemVendorDetailsByMarketplace
    {
        public string marketplaceId { get; set; }
        /// <summary>
        /// ItemVendorDetailsCategory is reused for both category and subcategory, each a
        /// displayName/value pair.
        /// </summary>
        public ItemVendorDetailsCategory productCategory { get; set; }
        public ItemVendorDetailsCategory productSubcategory { get; set; }
    }

    public class ItemClassificationSalesRank
    {
        public string classificationId { get; set; }
        public string title { get; set; }
        public string link { get; set; }
        public long rank { get; set; }
    }
}
