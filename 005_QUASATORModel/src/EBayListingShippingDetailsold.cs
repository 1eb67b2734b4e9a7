/*
 * Maps a row of the eBayListingShippingDetailsold table, describing one shipping service of a site
 * with its transit time range and flags. The class has no methods, and none of its columns is
 * marked as a primary key.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
namespace QUASATOR.Model
{
    [SugarTable("eBayListingShippingDetailsold")]
    public class EBayListingShippingDetailsold
    {
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        [SugarColumn(ColumnName = "ShippingService")]
        public string ShippingService { get; set; }
        [SugarColumn(ColumnName = "ShippingServiceID")]
        public int? ShippingServiceID { get; set; }
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// ShippingTimeMin and ShippingTimeMax are separate nullable ints, and nothing here checks
        /// that the minimum is not above the maximum.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingTimeMin")]
        public int? ShippingTimeMin { get; set; }
        [SugarColumn(ColumnName = "ShippingTimeMax")]
        public int? ShippingTimeMax { get; set; }
        [SugarColumn(ColumnName = "ExpeditedServiceFlag")]
        public bool? ExpeditedServiceFlag { get; set; }
        [SugarColumn(ColumnName = "InternationalServiceFlag")]
        public bool? InternationalServiceFlag { get; set; }
        /// <summary>
        /// Has the same int? type as ShippingServiceID, but no relation between rows is declared
        /// here.
        /// </summary>
        [SugarColumn(ColumnName = "ParentID")]
        public int? ParentID { get; set; }
        [SugarColumn(ColumnName = "IsShow")]
        public bool? IsShow { get; set; }
    }
}
