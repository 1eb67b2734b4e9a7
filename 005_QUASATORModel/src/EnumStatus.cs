/*
 * Result status where zero, the default, is Success.
 */
namespace QUASATOR.Model
{
    public enum EnumStatus
    {
        Success = 0,
        Fail = 1,
    }
}
