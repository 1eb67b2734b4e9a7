/*
 * Lists the SellerIDs of valid AliExpress_Account rows, ordered by Inputdate. It returns every
 * valid account when isRegister is true. Otherwise the SQL batch reads the IsSetAccountsPer system
 * parameter and narrows the list to accounts this user operates when that parameter is '1'.
 * Queries use the connection string from tokenResponse after ToDBConneactionDESDecrype; the
 * parameterless constructor fills that from MainDBConn.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.Listing;

public class AliExpress_AccountBussiness : BaseBussiness
{
    public AliExpress_AccountBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }

    public AliExpress_AccountBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }

    public DataTable GetAllAliExoressAccount(bool isRegister, string userId)
    {
        // OpreationUser holds comma-wrapped user ids, so the pattern %,id,% matches whole ids
        // only: for userId 7, ',12,7,' matches and ',17,' does not.
        SqlParameter[] dataParam =
        {
            new SqlParameter("@UserID","%,"+userId+",%")
        };
        string sql = string.Empty;
        if (isRegister)
        {
            sql = " select SellerID from AliExpress_Account where isvalid='1' order by Inputdate";
        }
        else
        {
            // The switch is read inside the same batch. When the parameter row is missing or not
            // '1', the comparison is not true, so the else branch returns every valid account.
            sql = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
            sql += " begin select SellerID from AliExpress_Account where isvalid='1' and OpreationUser like @UserID order by Inputdate end ";
            sql += " else begin select SellerID from AliExpress_Account where isvalid='1' order by Inputdate end ";
        }
        return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, dataParam).Tables[0];
    }
}
