/*
 * Checks and changes who is recorded as lister on Amazon_Listing rows. The ASIN check runs its
 * query at once. The two update methods only return ExcuteData, SQL text plus parameters, for the
 * caller to execute. Both update methods wrap the lister text in commas and store a default
 * DateTime as NULL.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.Listing;

public class AmazonUploadListerBussiness : BaseBussiness
{
    public AmazonUploadListerBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }
    public AmazonUploadListerBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }
    public bool IsListingExist(string SellerID, string SellerSku)
    {
        return false;
    }
    /// <summary>
    /// Whether any listing has this ASIN.
    /// </summary>
    public bool IsListingASINExist(string ASIN)
    {
        // Exists is given a count query, so any positive count means at least one listing carries
        // this ASIN.
        return UserDbHelperSQL.Exists(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), "select count(1) from Amazon_Listing where ASIN=@ASIN", new SqlParameter("@ASIN", ASIN));
    }

    /// <summary>
    /// Builds, but does not run, an update of the lister and date of every listing with this ASIN.
    /// The lister list is wrapped in commas and an unset date is stored as NULL, as in
    /// UpdateLister; the caller logs the change.
    /// </summary>
    public ExcuteData UpdateASINLister(string ASIN, string lister, DateTime listDate)
    {
        if (!string.IsNullOrEmpty(lister))
        {
            // Adds a comma only on a side that lacks one: 'a,b' becomes ',a,b,' and ',a,' stays as
            // it is. Null or empty is bound unchanged.
            lister = (lister.StartsWith(",") ? "" : ",") + lister + (lister.EndsWith(",") ? "" : ",");
        }
        SqlParameter[] dataParam =
        {
            new SqlParameter("@Lister", lister),
            new SqlParameter("@ListDate", listDate == default(DateTime) ? DBNull.Value : listDate),
            new SqlParameter("@ASIN", ASIN)
        };
        return new ExcuteData("update Amazon_Listing set Lister=@Lister,ListDate=@ListDate where ASIN=@ASIN", dataParam);
    }

    public ExcuteData UpdateLister(string SellerID, string SellerSku, string lister, DateTime listDate)
    {
        StringBuilder sbSql = new StringBuilder();
        // One batch updates the listing for this SellerID and SellerSKU and writes a SystemLog
        // row. The log row has a new GUID, the token's user and an empty IP, so it runs together
        // with the update when the caller executes it.
        sbSql.Append("update Amazon_Listing set Lister=@Lister,ListDate=@ListDate where SellerID =@SellerID and SellerSKU =@SellerSKU \r\ninsert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description)\r\nselect @recordId,GETDATE(),@userID,@ip,'',@desc\r\n");
        if (!string.IsNullOrEmpty(lister))
        {
            // Same comma wrapping as UpdateASINLister, done end first and then start: 'a' becomes
            // 'a,' and then ',a,'.
            if (!lister.EndsWith(","))
            {
                lister = lister + ",";
            }
            if (!lister.StartsWith(","))
            {
                lister = "," + lister;
            }
        }
        List<SqlParameter> dataParam = new List<SqlParameter>();
        dataParam.Add(new SqlParameter("@Lister", lister));
        dataParam.Add(new SqlParameter("@SellerID", SellerID));
        dataParam.Add(new SqlParameter("@SellerSKU", SellerSku));
        dataParam.Add(new SqlParameter("@recordId", DefaultFunction.GetGuid()));
        dataParam.Add(new SqlParameter("@userID", tokenResponse.UserID));
        dataParam.Add(new SqlParameter("@ip", ""));
        // The log description embeds the normalised lister text together with the listing keys.
        dataParam.Add(new SqlParameter("@desc", "修改了业务员:" + string.Join(",", new string[] { lister }) + ",SellerID:" + SellerID + " and SellerSKU :" + SellerSku));

        // An unset date is found by comparing the string forms of listDate and default(DateTime);
        // any other date is bound as it is.
        if (listDate.ToString() == default(DateTime).ToString())
        {
            dataParam.Add(new SqlParameter("@ListDate", DBNull.Value));
        }
        else
        {
            dataParam.Add(new SqlParameter("@ListDate", listDate));
        }
        return new ExcuteData(sbSql.ToString(), dataParam.ToArray());
    }
}
