/*
 * Language codes, with zh as zero and therefore the default.
 */
namespace QUASATOR.Model.Enum
{
    public enum FromType
    {
        zh = 0,
        en = 1,
        jp = 2,
        de = 3,
    }
}
