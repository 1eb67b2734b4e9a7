using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
  /// <summary>
  /// One brand row under a new-product monitor. PRecordID points to the parent monitor's RecordID.
  /// </summary>
  public  class AmazonNewMonitorBrandListResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// PRecordID
        /// </summary>
        public string PRecordID { get; set; }
        /// <summary>
        /// BrandName
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// InputDateTime
        /// </summary>
        public DateTime InputDateTime { get; set; }
        /// <summary>
        /// LastDateTime
        /// </summary>
        public DateTime LastDateTime { get; set; }
    }
}
