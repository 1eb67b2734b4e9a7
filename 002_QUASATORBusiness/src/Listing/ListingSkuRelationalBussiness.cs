/*
 * Maintains the links between a store SKU and the products it is made from in
 * ListingSkuRelational, with extra attributes in ListingSkuRelational_Extend. Add replaces all
 * links of one SKU, seller and site in a single batch. ExistSkuRelational checks for links, and
 * DeleteSkuRelational removes them and writes a SystemLog entry. addListingSkuRelational_Extend
 * only builds an upsert for the caller to run. Every query uses the connection string held in
 * tokenResponse.
 */
using QUASATOR.Common;
using ListingSkuRelational = QUASATOR.Model.Listing.ListingSkuRelational;
using QUASATOR.DAL;
using QUASATOR.DAL.Listing;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.Listing;

public class ListingSkuRelationalBussiness : BaseBussiness
{
    public ListingSkuRelationalBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }
    public ListingSkuRelationalBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }

    /// <summary>
    /// SKU, SellerID, Site and UpdateUserID for the whole batch come from the first item, so every
    /// item must describe the same listing. An empty list throws at modelList[0].
    /// </summary>
    public void Add(List<ListingSkuRelational> modelList)
    {
        List<SqlParameter> ParamList = new List<SqlParameter>();
        // Each doubled single quote becomes one before binding, e.g. O''Neil becomes O'Neil.
        ParamList.Add(new SqlParameter("@SKU", modelList[0].SKU.Replace("''", "'")));
        ParamList.Add(new SqlParameter("@SellerID", modelList[0].SellerID));
        ParamList.Add(new SqlParameter("@Site", modelList[0].Site));
        ParamList.Add(new SqlParameter("@UpdateTime", DateTime.Now));
        ParamList.Add(new SqlParameter("@UpdateUserID", modelList[0].UpdateUserID));


        StringBuilder sqlBuilder = new StringBuilder();
        // Existing links for this SKU, seller and site are deleted first, so the inserts below
        // replace them rather than add to them.
        sqlBuilder.Append("if((select Count(*) from ListingSkuRelational where SKU =@SKU and SellerID =@SellerID and Site =@Site) >0) \n");
        sqlBuilder.Append("begin \n");
        sqlBuilder.Append("delete from ListingSkuRelational where SKU =@SKU and SellerID =@SellerID and Site =@Site \n");
        sqlBuilder.Append("end \n");

        int i = 1;
        var RelationalType = string.Empty;
        // RelationalType classifies the whole set. One product with Qty 1 gives '1', one product
        // with Qty above 1 gives '3', and several products give '2'. A single item with Qty 0 or
        // less leaves it empty.
        if (modelList.Count == 1)
        {
            if (modelList[0].Qty == 1)
            {
                RelationalType = "1";
            }
            else if (modelList[0].Qty > 1)
            {
                RelationalType = "3";
            }
        }
        else if (modelList.Count > 1)
            RelationalType = "2";
        foreach (var model in modelList)
        {
            // Per-item parameters get a numeric suffix so that one batch can carry many inserts:
            // the second item binds @RecordID2, @ProductCode2 and so on. Shared values use one
            // unsuffixed parameter.
            sqlBuilder.Append("insert into ListingSkuRelational (RecordID ,site,SellerID ,SKU ,ProductCode ,Qty,Remark,UpdateTime,UpdateUserID,ItemIndex,RelationalType)" +
                                  "values(@RecordID" + i.ToString() + " ,@site,@SellerID ,@SKU ,@ProductCode" + i.ToString() + " ,@Qty" + i.ToString() + ",@Remark" + i.ToString() + ",@UpdateTime,@UpdateUserID,@ItemIndex" + i.ToString() + ",@RelationalType" + i.ToString() + ")");
            ParamList.Add(new SqlParameter("@RecordID" + i.ToString(), model.RecordID));
            ParamList.Add(new SqlParameter("@ProductCode" + i.ToString(), model.ProductCode));
            ParamList.Add(new SqlParameter("@Qty" + i.ToString(), model.Qty));
            ParamList.Add(new SqlParameter("@Remark" + i.ToString(), model.Remark));
            // ItemIndex stores each product's 1-based position in the list.
            ParamList.Add(new SqlParameter("@ItemIndex" + i.ToString(), i));
            ParamList.Add(new SqlParameter("@RelationalType" + i.ToString(), RelationalType));
            i++;
        }
        List<TrackInfo> TrackInfoList = new List<TrackInfo>();
        var trackInfo = new TrackInfo();
        trackInfo.ExcuteSql = sqlBuilder.ToString();
        trackInfo.Paramters = ParamList.ToArray();
        TrackInfoList.Add(trackInfo);
        // The delete and all inserts travel as one TrackInfo, so they run as one batch.
        UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), TrackInfoList);
    }

    /// <summary>
    /// Builds an upsert of one attribute keyed by SellerID, SKU and Attr_Name; PRecordID is written
    /// only when a new row is inserted.
    /// </summary>
    /// <summary>
    /// Whether the store's SKU has any product links.
    /// </summary>
    public bool ExistSkuRelational(string SellerID, string SKU)
    {
        SqlParameter[] dataParam =
        {
            new SqlParameter("@SellerID",SellerID),
            new SqlParameter("@SKU",SKU)
        };
        // Any positive count means the SKU has at least one link, across any site.
        return UserDbHelperSQL.Exists(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), "select count(1) from ListingSkuRelational where SellerID=@SellerID and SKU=@SKU", dataParam);
    }

    /// <summary>
    /// Deletes the store's SKU links and its extra link attributes, and logs the deletion in
    /// SystemLog, in one transaction.
    /// </summary>
    public AjaxResult DeleteSkuRelational(string SellerID, string SKU, string userId, string ip)
    {
        AjaxResult result = new AjaxResult();
        try
        {
            // Both tables are cleared for this SellerID and SKU across all sites. The log row
            // records the user, the IP (empty when null) and the keys.
            string delSql = "delete from ListingSkuRelational where SellerID=@SellerID and SKU=@SKU \n" +
                "delete from ListingSkuRelational_Extend where SellerID=@SellerID and SKU=@SKU \n" +
                "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
            SqlParameter[] dataParam =
            {
                new SqlParameter("@SellerID",SellerID),
                new SqlParameter("@SKU",SKU),
                new SqlParameter("@recordId",DefaultFunction.GetGuid()),
                new SqlParameter("@userID",userId),
                new SqlParameter("@ip",ip ?? ""),
                new SqlParameter("@desc","删除了SKU对应关系,SellerID:" + SellerID + ",SKU:" + SKU)
            };
            // A failure comes back as Status false with the exception text, not as an exception.
            UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), new List<TrackInfo> { new TrackInfo { ExcuteSql = delSql, Paramters = dataParam } });
            result.Msg = "删除成功";
            result.Status = true;
        }
        catch (Exception ex)
        {
            result.Msg = ex.ToString();
            result.Status = false;
        }
        return result;
    }

    public ExcuteData addListingSkuRelational_Extend(string PRecordID, string SellerID, string SKU, string Attr_Name, string Attr_Value, string Attr_Unit)
    {
        StringBuilder sbSql = new StringBuilder();
        sbSql.Remove(0, sbSql.Length);

        // If a row for this seller, SKU and attribute name exists, only its value and unit change.
        // Otherwise a new row is inserted, so an existing row keeps its first PRecordID.
        sbSql.Append("if exists(select * from ListingSkuRelational_Extend where SellerID=@SellerID and SKU=@SKU and Attr_Name=@Attr_Name)\r\n" +
"begin\r\n" +
"    update ListingSkuRelational_Extend set Attr_Value=@Attr_Value,Attr_Unit=@Attr_Unit where SellerID=@SellerID and SKU=@SKU and Attr_Name=@Attr_Name\r\n" +
"end\r\n" +
"else\r\n" +
"begin\r\n" +
"    insert into ListingSkuRelational_Extend(PRecordID,SellerID,SKU,Attr_Name,Attr_Value,Attr_Unit)\r\n" +
"    values(@PRecordID,@SellerID,@SKU,@Attr_Name,@Attr_Value,@Attr_Unit)\r\n" +
"end\r\n");

        SqlParameter[] dataParam =
        {
            new SqlParameter("@PRecordID",PRecordID),
            new SqlParameter("@SellerID",SellerID),
            new SqlParameter("@SKU",SKU),
            new SqlParameter("@Attr_Name",Attr_Name),
            new SqlParameter("@Attr_Value",Attr_Value),
            new SqlParameter("@Attr_Unit",Attr_Unit)
        };

        // Nothing runs here; the caller executes the returned SQL and parameters.
        return new ExcuteData(sbSql.ToString(), dataParam.ToArray());
    }
}
