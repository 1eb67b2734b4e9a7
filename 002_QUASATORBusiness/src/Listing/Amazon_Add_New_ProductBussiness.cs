/*
 * Queues single-SKU Amazon price or image changes as rows in Amazon_Add_New_Product and writes a
 * matching SystemLog entry in the same SQL batch. SavePrice and SaveImages share one shape. A
 * model with no positive ID is inserted as a new task, but only after ExistsProductIDInSubmit
 * finds no row for that seller, SKU and data type still in 'Submit'. A model with an ID edits that
 * row and resets it to 'Submit'. Each method opens its own BaseBLL from the token's connection
 * string and reports the outcome in an AjaxResult whose Status is true only when the batch
 * affected rows.
 */
using System;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.DAL;
using System.Data.SqlClient;
using QUASATOR.Model.Response;
using SqlSugar;
using MarketplaceWebServiceProducts.Model;
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Model;
using QUASATOR.Model.Listing;

namespace QUASATOR.Business.Listing
{
    /// <summary>
    /// Amazon单个修改价格和单个修改图片
    /// </summary>
    public class Amazon_Add_New_ProductBussiness : BaseBussiness
    {

        /// <summary>
        /// Every method reads tokenResponse.DBconnstr, so the token passed here must carry a
        /// connection string before any method is called.
        /// </summary>
        public Amazon_Add_New_ProductBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 检查productID在提交，还未完成的任务中是否存在
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="SKU"></param>
        /// <param name="DataType">price or images</param>
        /// <returns></returns>
        public bool ExistsProductIDInSubmit(string SellerID, string SKU,string DataType)
        {
            // A new BaseBLL is built on each call from the token's connection string after
            // ToDBConneactionDESDecrype, so no connection object is kept between calls.
            BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            // Only rows still in 'Submit' are counted, so a finished or failed task for the same
            // seller and SKU does not block a new one. DataType is matched exactly, so 'price' and
            // 'images' tasks never block each other.
            string sql = "select count(1) from Amazon_Add_New_Product a where a.SKU=@SKU and a.SellerID=@SellerID and  DataType=@DataType and Status='Submit' ";

            SugarParameter[] paras = { new SugarParameter("@SKU", SKU), new SugarParameter("@SellerID", SellerID), new SugarParameter("@DataType", DataType) };

            // A count above zero means a pending task exists.
            var val = Convert.ToInt32(bll.GetDataSetAll(sql, paras).Tables[0].Rows[0][0]) > 0;

            return val; 
        }

        /// <summary>
        /// An ID of zero or below, including the default 0, takes the insert path. A positive ID
        /// takes the edit path. IP is used only for the SystemLog row.
        /// </summary>
        public AjaxResult SavePrice(Amazon_Add_New_Product model,string IP)
        {
            BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var res = new AjaxResult();
            if (!(model.ID > 0))
            {

                // The pending-task check runs outside the try, so a database error here propagates
                // to the caller instead of ending up in res.Msg.
                if (!ExistsProductIDInSubmit(model.SellerID, model.SKU,"price"))
                {
                    try
                    {


                        StringBuilder sb = new StringBuilder();
                        // The task row and its log row are sent as one batch. UpdateType is fixed
                        // to 'PartialUpdate' and AddTime comes from the server clock, while Status
                        // and DataType come from the model.
                        sb.Append("insert into Amazon_Add_New_Product(SellerID,SKU,ItemPrice,SalePrice,SaleStartDate,SaleEndDate,Status,DataType,UpdateType,AddUser,AddTime) values(@SellerID,@SKU,@ItemPrice,@SalePrice,@SaleStartDate,@SaleEndDate,@Status,@DataType,'PartialUpdate',@AddUser,getdate())");
                        // The log text starts with the user and SKU, then gains one segment per
                        // non-null price field. For example, ItemPrice 19.99 with the other three
                        // fields null appends only the price segment. Dates are converted with
                        // style 23 (yyyy-mm-dd).
                        sb.Append(
                        @"
DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog='用户'+@AddUser+'在amazon管理产品下添加了产品sku：'+@SKU+''
if(@ItemPrice is not null)begin set @OperationLog=@OperationLog+' 价格修改为:'+convert(varchar(50),@ItemPrice)+' ' end
if(@SalePrice is not null)begin set @OperationLog=@OperationLog+' 促销价修改为:'+convert(varchar(50),@SalePrice)+' ' end
if(@SaleStartDate is not null)begin set @OperationLog=@OperationLog+' 促销开始日期修改为:'+convert(varchar(10),@SaleStartDate,23)+' ' end
if(@SaleEndDate is not null)begin set @OperationLog=@OperationLog+' 促销结束日期修改为:'+convert(varchar(10),@SaleEndDate,23)+' ' end
	
insert into SystemLog(RecordID,OperDate,UserID,IP,MouduleID,Description)
	values(lower(REPLACE(NEWID(),'-','')),GETDATE(),@AddUser,@IP,'3010',@OperationLog)
");

                        SugarParameter[] paras = {
                        new SugarParameter("@SellerID",model.SellerID),new SugarParameter("@SKU",model.SKU),
                        new SugarParameter("@ItemPrice",model.ItemPrice),new SugarParameter("@SalePrice",model.SalePrice),
                        new SugarParameter("@SaleStartDate",model.SaleStartDate),new SugarParameter("@SaleEndDate",model.SaleEndDate),
                        new SugarParameter("@Status",model.Status),new SugarParameter("@DataType",model.DataType),
                        new SugarParameter("@AddUser",model.AddUser),
                        new SugarParameter("@IP",IP)
                    };

                        // count is the number of rows affected across the whole batch, so an
                        // inserted task plus its log row gives a value above zero.
                        int count = bll.ExecuteNonQuery(sb.ToString(), paras);

                        // A zero count leaves Status false and returns the save-failed message.
                        // Exceptions from the batch are caught below and their text becomes the
                        // message.
                        if (!(count > 0))
                        {
                            res.Msg = "保存失败";
                        }
                        else
                        {
                            res.Status = true;
                            res.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                        }
                    }
                    catch (Exception e)
                    {
                        res.Msg = e.Message;
                    }
                }
                else
                {
                    // While a task for this SKU is still pending, nothing is written and the user
                    // is told to retry later.
                    res.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else//修改
            {
                // The update matches only a row with the same id, seller, SKU and DataType that is
                // not yet 'Successful', and it sets Status to 'Submit' whatever model.Status
                // holds. When nothing matches, 'if @@ROWCOUNT=0 return' ends the batch before the
                // log insert, so count stays 0 and the failure message is returned.
                string sql = @"update Amazon_Add_New_Product set ItemPrice=@ItemPrice,SalePrice=@SalePrice,SaleStartDate=@SaleStartDate,SaleEndDate=@SaleEndDate,UpdateTime=getdate(),Status='Submit' where id=@id and SellerID=@SellerID and SKU=@SKU and DataType=@DataType and Status<>'Successful'
if @@ROWCOUNT=0 return

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户'+@AddUser+'在amazon修改记录下修改了产品sku：'+@SKU+''
if(@ItemPrice is not null)begin set @OperationLog=@OperationLog+' 价格修改为:'+convert(varchar(50),@ItemPrice)+' ' end
if(@SalePrice is not null)begin set @OperationLog=@OperationLog+' 促销价修改为:'+convert(varchar(50),@SalePrice)+' ' end
if(@SaleStartDate is not null)begin set @OperationLog=@OperationLog+' 促销开始日期修改为:'+convert(varchar(10),@SaleStartDate,23)+' ' end
if(@SaleEndDate is not null)begin set @OperationLog=@OperationLog+' 促销结束日期修改为:'+convert(varchar(10),@SaleEndDate,23)+' ' end

insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)

";
                // Unlike the insert path, no pending-task check runs before an edit.
                try
                {
                    SugarParameter[] paras = {
                        new SugarParameter("@SellerID",model.SellerID),new SugarParameter("@SKU",model.SKU),
                        new SugarParameter("@ItemPrice",model.ItemPrice),new SugarParameter("@SalePrice",model.SalePrice),
                        new SugarParameter("@SaleStartDate",model.SaleStartDate),new SugarParameter("@SaleEndDate",model.SaleEndDate),new SugarParameter("@DataType",model.DataType),
                        new SugarParameter("@id",model.ID),
                        new SugarParameter("@AddUser",model.AddUser),
                        new SugarParameter("@IP",IP)
                    };
                    int count = bll.ExecuteNonQuery(sql.ToString(), paras);
                    if (!(count > 0))
                    {
                        res.Msg = "保存失败";
                    }
                    else
                    {
                        res.Status = true;
                        res.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception e)
                {
                    res.Msg = e.Message;
                }
            }



            return res;
        }


        /// <summary>
        /// Follows the same two paths as SavePrice, but for the main, swatch and eight other image
        /// URLs, with 'images' as the pending-task key.
        /// </summary>
        public AjaxResult SaveImages(Amazon_Add_New_Product model,string IP)
        {
            BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var res = new AjaxResult();
            if (!(model.ID > 0))
            {

                if (!ExistsProductIDInSubmit(model.SellerID, model.SKU, "images"))
                {
                    StringBuilder sb = new StringBuilder();
                    // Each non-null URL is appended to the log followed by a comma. For example,
                    // two set URLs give a description ending in 'url1,url2,'.
                    sb.Append(@"insert into Amazon_Add_New_Product
(SellerID,SKU,MainImageURL,SwatchImageURL,OtherImageURL1,OtherImageURL2,OtherImageURL3,OtherImageURL4,OtherImageURL5,OtherImageURL6,OtherImageURL7,OtherImageURL8,Status,DataType,UpdateType,AddUser,AddTime) 
values(@SellerID,@SKU,@MainImageURL,@SwatchImageURL,@OtherImageURL1,@OtherImageURL2,@OtherImageURL3,@OtherImageURL4,@OtherImageURL5,@OtherImageURL6,@OtherImageURL7,@OtherImageURL8,@Status,@DataType,'PartialUpdate',@AddUser,getdate())

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户 '+@AddUser+' 在amazon管理产品下添加产品sku：'+@SKU+'的图片 '
if(@MainImageURL  is not null)begin  set @OperationLog=@OperationLog+@MainImageURL+',' end
if(@SwatchImageURL  is not null)begin  set @OperationLog=@OperationLog+@SwatchImageURL+',' end
if(@OtherImageURL1  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL1+',' end
if(@OtherImageURL2  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL2+',' end
if(@OtherImageURL3  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL3+',' end
if(@OtherImageURL4  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL4+',' end
if(@OtherImageURL5  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL5+',' end
if(@OtherImageURL6  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL6+',' end
if(@OtherImageURL7  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL7+',' end
if(@OtherImageURL8  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL8+',' end


	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
");
                    // The parameters are built before the try, so the catch covers only running
                    // the batch and checking its result.
                    SugarParameter[] paras = {
                        new SugarParameter("@SellerID",model.SellerID),new SugarParameter("@SKU",model.SKU),
                        new SugarParameter("@MainImageURL",model.MainImageURL),new SugarParameter("@SwatchImageURL",model.SwatchImageURL),
                        new SugarParameter("@OtherImageURL1",model.OtherImageURL1),new SugarParameter("@OtherImageURL2",model.OtherImageURL2),new SugarParameter("@OtherImageURL3",model.OtherImageURL3),new SugarParameter("@OtherImageURL4",model.OtherImageURL4),new SugarParameter("@OtherImageURL5",model.OtherImageURL5),
                        new SugarParameter("@OtherImageURL6",model.OtherImageURL6),new SugarParameter("@OtherImageURL7",model.OtherImageURL7),new SugarParameter("@OtherImageURL8",model.OtherImageURL8),
                        new SugarParameter("@Status",model.Status),
                        new SugarParameter("@AddUser",model.AddUser),new SugarParameter("@DataType",model.DataType),
                        new SugarParameter("@IP",IP)
                    };
                try
                {
                        int count = bll.ExecuteNonQuery(sb.ToString(), paras);
                        if (!(count > 0))
                        {
                            res.Msg = "保存失败";
                        }
                        else
                        {
                            res.Status = true;
                            res.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                        }
                }
                catch (Exception e)
                {
                    res.Msg = e.Message;
                }
                }
                else
                {
                    res.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else//修改
            {
                // All ten URL columns are overwritten from the model, so a null URL on the model
                // clears that column on the stored task. The @@ROWCOUNT guard works as in
                // SavePrice.
                string sql = @"update Amazon_Add_New_Product set MainImageURL=@MainImageURL,SwatchImageURL=@SwatchImageURL,OtherImageURL1=@OtherImageURL1,
OtherImageURL2=@OtherImageURL2,OtherImageURL3=@OtherImageURL3,OtherImageURL4=@OtherImageURL4,OtherImageURL5=@OtherImageURL5,OtherImageURL6=@OtherImageURL6,
OtherImageURL7=@OtherImageURL7,OtherImageURL8=@OtherImageURL8,UpdateTime=getdate(),Status='Submit' where id=@id and SellerID=@SellerID and SKU=@SKU and DataType=@DataType and Status<>'Successful'
if @@ROWCOUNT=0 return

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户 '+@AddUser+' 在amazon修改记录下修改产品sku：'+@SKU+' 的图片'
if(@MainImageURL  is not null)begin  set @OperationLog=@OperationLog+@MainImageURL+',' end
if(@SwatchImageURL  is not null)begin  set @OperationLog=@OperationLog+@SwatchImageURL+',' end
if(@OtherImageURL1  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL1+',' end
if(@OtherImageURL2  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL2+',' end
if(@OtherImageURL3  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL3+',' end
if(@OtherImageURL4  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL4+',' end
if(@OtherImageURL5  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL5+',' end
if(@OtherImageURL6  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL6+',' end
if(@OtherImageURL7  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL7+',' end
if(@OtherImageURL8  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL8+',' end

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                SugarParameter[] paras = {
                        new SugarParameter("@SellerID",model.SellerID),new SugarParameter("@SKU",model.SKU),
                        new SugarParameter("@MainImageURL",model.MainImageURL),new SugarParameter("@SwatchImageURL",model.SwatchImageURL),
                        new SugarParameter("@OtherImageURL1",model.OtherImageURL1),new SugarParameter("@OtherImageURL2",model.OtherImageURL2),new SugarParameter("@OtherImageURL3",model.OtherImageURL3),new SugarParameter("@OtherImageURL4",model.OtherImageURL4),new SugarParameter("@OtherImageURL5",model.OtherImageURL5),
                        new SugarParameter("@OtherImageURL6",model.OtherImageURL6),new SugarParameter("@OtherImageURL7",model.OtherImageURL7),new SugarParameter("@OtherImageURL8",model.OtherImageURL8),
                        new SugarParameter("@DataType",model.DataType),
                        new SugarParameter("@id",model.ID),new SugarParameter("@AddUser",model.AddUser),
                        new SugarParameter("@IP",IP)
                    };
                try
                {
                    // A positive count means the update matched a row and the log row was written.
                    int count = bll.ExecuteNonQuery(sql.ToString(), paras);
                    if (!(count > 0))
                    {
                        res.Msg = "保存失败";
                    }
                    else
                    {
                        res.Status = true;
                        res.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception e)
                {
                    res.Msg = e.Message;
                }
            }
            
            
            return res;
        }



    }
}
