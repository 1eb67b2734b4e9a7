/*
 * Direction of a transfer: export is zero and import is one.
 */
namespace QUASATOR.Model.Enum
{
    public enum ExportOrImportEunm
    {
        Export = 0,
        Import = 1,
    }
}
