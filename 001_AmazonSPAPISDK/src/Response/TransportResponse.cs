/*
 * Data classes for a transport reply, read by matching keys to property names, since no mapping
 * attributes appear. TransportContent joins a header, a details block and a result. The details
 * block holds four optional variants (partnered and non-partnered small-parcel and Ltl data), and
 * any variant missing from the reply stays null. The variants reuse shared Contact, Pallet,
 * Dimensions, Weight and PartneredEstimate types.
 */
using System.Collections.Generic;
using RestSharp;

namespace AmazonSPAPISDK.Response
{
    public class TransportContent
    {
        public TransportHeader TransportHeader { get; set; }
        public TransportDetailOutput TransportDetails { get; set; }
        public TransportResult TransportResult { get; set; }
    }

    /// <summary>
    /// IsPartnered is a plain bool, so a reply lacking it reads as false, the same as an explicit
    /// false.
    /// </summary>
    public class TransportHeader
    {
        public string SellerId { get; set; }

        public string ShipmentId { get; set; }

        public bool IsPartnered { get; set; }

        public string ShipmentType { get; set; }
    }

    /// <summary>
    /// No member is initialized, so callers must null-check each variant; nothing here enforces
    /// that only one is set.
    /// </summary>
    public class TransportDetailOutput
    {
        public PartneredSmallParcelDataOutput PartneredSmallParcelData { get; set; }

        public NonPartneredSmallParcelDataOutput NonPartneredSmallParcelData { get; set; }

        public PartneredLtlDataOutput PartneredLtlData { get; set; }

        public NonPartneredLtlDataOutput NonPartneredLtlData { get; set; }
    }

    public class NonPartneredLtlDataOutput
    {
        public string CarrierName { get; set; }

        public string ProNumber { get; set; }
    }

    public class PartneredLtlDataOutput
    {
        public Contact Contact { get; set; }
        /// <summary>
        /// BoxCount reads as 0 and IsBillOfLadingAvailable as false when missing; the ready, pickup
        /// and delivery dates below are raw strings, not parsed.
        /// </summary>
        public int BoxCount { get; set; }
        public string SellerFreightClass { get; set; }
        public string FreightReadyDate { get; set; }
        /// <summary>
        /// Each Pallet pairs its own Dimensions and Weight with an IsStacked flag.
        /// </summary>
        public List<Pallet> PalletList { get; set; }
        public Weight TotalWeight { get; set; }
        public Amount SellerDeclaredValue { get; set; }
        public Amount AmazonCalculatedValue { get; set; }
        public string PreviewPickupDate { get; set; }
        public string PreviewDeliveryDate { get; set; }
        public string PreviewFreightClass { get; set; }
        public string AmazonReferenceId { get; set; }
        public bool IsBillOfLadingAvailable { get; set; }
        public PartneredEstimate PartneredEstimate { get; set; }
        public string CarrierName { get; set; }
    }

    public class Contact
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
    }

    public class Pallet
    {
        public Dimensions Dimensions { get; set; }
        public Weight Weight { get; set; }
        public bool IsStacked { get; set; }
    }

    public class NonPartneredSmallParcelDataOutput
    {
        public List<NonPartneredSmallParcelPackageOutput> PackageList { get; set; }
    }

    public class NonPartneredSmallParcelPackageOutput
    {
        public string CarrierName { get; set; }

        public string TrackingId { get; set; }

        public string PackageStatus { get; set; }
    }

    public class PartneredSmallParcelDataOutput
    {
        public List<PartneredSmallParcelPackageOutput> PackageList { get; set; }

        public PartneredEstimate PartneredEstimate { get; set; }
    }

    /// <summary>
    /// ConfirmDeadline and VoidDeadline are strings, so comparing them to the current time needs
    /// parsing first.
    /// </summary>
    public class PartneredEstimate
    {
        public Amount Amount { get; set; }
        public string ConfirmDeadline { get; set; }
        public string VoidDeadline { get; set; }
    }

    public class PartneredSmallParcelPackageOutput
    {
        public Dimensions Dimensions { get; set; }
        public Weight Weight { get; set; }
        public string CarrierName { get; set; }
        public string TrackingId { get; set; }
        public string PackageStatus { get; set; }
    }

    /// <summary>
    /// Dimensions use decimal while Weight.Value is a double, so using both in one calculation
    /// needs an explicit conversion; Unit is free text with no enforced set of values.
    /// </summary>
    public class Dimensions
    {
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public string Unit { get; set; }
    }

    public class Weight
    {
        public double Value { get; set; }
        public string Unit { get; set; }
    }
}
