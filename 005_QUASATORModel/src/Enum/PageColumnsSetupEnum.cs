/*
 * Page column setups. The only member is 1, so zero names no member.
 */
namespace QUASATOR.Model.Enum
{
    public enum PageColumnsSetupEnum
    {
        BusinessReport = 1,
    }
}
