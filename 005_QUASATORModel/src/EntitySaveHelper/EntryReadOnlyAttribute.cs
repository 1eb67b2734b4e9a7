/*
 * Two marker attributes for properties, ReadOnlyAttribute and AutoGrow, that carry no data and
 * mark a property only by being present.
 */
using System;

namespace QUASATOR.Model.EntitySaveHelper
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyAttribute : Attribute
    {
        public ReadOnlyAttribute()
        {
        }
        
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoGrow : Attribute
    {
        public AutoGrow()
        {
        }
    }
}
