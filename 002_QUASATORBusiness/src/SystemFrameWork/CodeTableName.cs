/*
 * Names 36 code and configuration tables as enum members.
 */
namespace QUASATOR.Business.SystemFrameWork
{
    public enum CodeTableName
    {
        /// <summary>
        /// Members take implicit values starting at 0 in declaration order, so inserting or
        /// reordering a member changes the number of every member after it, while appending at the
        /// end keeps existing numbers.
        /// </summary>
        ConfigFlow,
        ConfigOperation,
        ConfigPagePrivilege,
        ConfigPrint,
        CodePrivilege,
        CodePrivilegeType,
        CodeSaleAccount,
        CodeDefaultTemple,
        CodeTemplates,
        CodeABC,
        CodeDept,
        CodeLengthUnit,
        CodeProductKind,
        CodeProductType,
        CodeProductUnit,
        CodeSex,
        CodeWeightUnit,
        CodeCurrency,
        CodeArea,
        CodeWareHouse,
        CodeWareHouseKind,
        CodePaymentMode,
        CodeDeliveryMode,
        CodePriceCond,
        CodeTranModule,
        CodeCustomType,
        CodePuRoute,
        CodeGrade,
        CodeCostMethod,
        SystemRole,
        CodeStore,
        CodeVendorPrivilege,
        CodeVendorPrivilegeType,
        ShippingMethod,
        SystemParameter,
        FBAAddress
    }
}
