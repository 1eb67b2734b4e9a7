/*
 * Comparison operators whose descriptions hold the operator text with a space on each side, such
 * as >=. None is zero.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum CompareEnum
    {
        [Description("空")]
        None = 0,
        [Description(" > ")]
        morethan = 1,
        [Description(" >= ")]
        morethanorequal = 2,
        [Description(" = ")]
        equal = 3,
        [Description(" < ")]
        lessthan = 4,
        [Description(" <= ")]
        lessthanorequal = 5,
    }
}
