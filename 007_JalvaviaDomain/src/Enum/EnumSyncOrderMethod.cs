/*
 * Names two ways to sync orders: by creation or last update time.
 */
using System;

namespace Jalvavia.Domain.Enum
{
    public enum EnumSyncOrderMethod { CreateTime,LastUpdateTime }
}
