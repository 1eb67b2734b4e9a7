/*
 * Carries edited price rows as untyped objects, so the code that consumes them reads their fields.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class SaveFBAProductSalePriceRequest
    {
        public List<object> editChangeRows { get; set; }
    }
}
