/*
 * Defines the marketplace, order status and fulfillment codes for Jalvavia orders. In each enum,
 * UnKown = 0 is the value a field holds before it is set.
 */
using System;
namespace QUASATOR.Model.Jalvavia.Enum
{
    public enum EnumMarketplaceName
    {
        UnKown = 0,
        US = 1,
        MX = 2,
        CA = 3
    }

    public enum EumJalvaviaOrderStatus
    {
        UnKown = 0,
        Created = 1,
        Acknowledged = 2,
        Shipped = 3,
        Delivered = 4,
        Cancelled = 5,
        Refund = 6
    }

    public enum EnumJalvaviaDelivery
    {
        UnKown = 0,
        WFSFulfilled = 1,
        SellerFulfilled = 2,
        OtherFulfilled =3
    }
}
