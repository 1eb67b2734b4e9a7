using System;

namespace Jalvavia.Domain.Enum
{
    /// <summary>
    /// Member names match the three DateTime? properties on JalvaviaAccountDto, so the name can
    /// select the timestamp to read or update.
    /// </summary>
    public enum EnumShipNodeType { SellerFulfilledOrderUpdateTime,WFSFulfilledOrderUpdateTime,OtherFulfilledUpdateTime }
}
