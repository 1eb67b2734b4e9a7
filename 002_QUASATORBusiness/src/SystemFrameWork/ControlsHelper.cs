/*
 * Turns code tables into DisplayMember/ValueMember lists for controls and looks up a display text
 * by its value. GetDataByTableName picks a fixed query per CodeTableName and runs it on the
 * decrypted connection from tokenResponse. FindDisplayMemberByValueMember calls it and filters the
 * result in memory. Nothing is cached, so every lookup queries the database again.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.SystemFrameWork
{
    public class ControlsHelper : BaseBussiness
    {
        /// <summary>
        /// The parameterless form keeps the inherited token and points it at the main database; the
        /// token form replaces the token, and with it the connection every query uses.
        /// </summary>
        public ControlsHelper()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public ControlsHelper(TokenResponse token)
        {
            tokenResponse = token;
        }
        public string FindDisplayMemberByValueMember(CodeTableName codeTableName, string valueMenber)
        {
            // The filter goes through DataTable.Select, whose expression syntax also escapes a
            // quote by doubling it, so a value like O'Neil still matches. A null value throws at
            // Replace. A CodeTableName without a case also throws here, because GetDataByTableName
            // returns null for it.
            DataRow[] dt = GetDataByTableName(codeTableName).Select(string.Format("ValueMember = '{0}'", valueMenber.Replace("'", "''")));
            if (dt == null || dt.Length == 0)
            {
                return string.Empty;
            }
            // Column 0 is DisplayMember in every query. When several rows share the value, the
            // first one wins, and its text is trimmed before it is returned.
            return dt[0][0].ToString().Trim();
        }
        public DataTable GetDataByTableName(CodeTableName codeTableName)
        {
            // Most cases read only rows with IsValid='1' and trim Code into ValueMember, so
            // lookups still match codes stored with padding. The exceptions are these. CodeStore
            // is ordered by SortID then Code. ShippingMethod uses the same column for both members
            // and has no filter. SystemParameter trims the display value instead of the key and
            // reads every row. FBAAddress keeps only rows with addressType 0.
            switch (codeTableName)
            {
                case CodeTableName.CodeABC:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Name AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeABC where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeDept:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select DeptName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeDept where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeLengthUnit:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Unit AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeLengthUnit where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeProductKind:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Kind AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeProductKind where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeProductType:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select CName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeProductType where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeProductUnit:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select CName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeProductUnit where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeWeightUnit:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Unit AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeWeightUnit where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeArea:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select CName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeArea where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeStore:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Name AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeStore where IsValid='1' order by SortID,Code ").Tables[0];
                #endregion
                case CodeTableName.CodeCurrency:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select CName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeCurrency where IsValid='1'").Tables[0];
                #endregion
                case CodeTableName.CodeDeliveryMode:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Mode as DisplayMember,rtrim(ltrim(Code)) AS ValueMember from  CodeDeliveryMode where isvalid='1'").Tables[0];
                #endregion
                case CodeTableName.CodePaymentMode:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select Mode as DisplayMember,rtrim(ltrim(Code)) AS ValueMember from  CodePaymentMode where isvalid='1'").Tables[0];
                #endregion
                case CodeTableName.ShippingMethod:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select ShippingMethod as DisplayMember,ShippingMethod AS ValueMember from ShippingMethod").Tables[0];
                #endregion
                case CodeTableName.SystemParameter:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select rtrim(ltrim(ParaValue)) as DisplayMember,ParaID as ValueMember from SystemParameter ").Tables[0];
                #endregion
                case CodeTableName.FBAAddress:
                    #region 
                    return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"SELECT Name DisplayMember,ID ValueMember  FROM [FBAAddress] where addressType=0 ").Tables[0];
                #endregion
                default:
                    // Any other table name yields null, so callers must check for it before using
                    // the result.
                    return null;
            }
        }
    }
}
