/*
 * Updates existing BizProductItem records from an imported DataTable, one SQL batch per row, and
 * supplies the list of columns offered for product export. ImportUpdateProduct walks the rows and
 * asks CombinationSql for each row's batch: change-log inserts first, then an UPDATE keyed on
 * ProductCode. It runs the batch, pushes customs titles and declared values on to orders, and
 * writes an operation log. All of these read the shared tokenResponse for the user, company,
 * privileges and connection string. A failing row is caught and reported while later rows still
 * run.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Activation;
using System.Data;
using SqlSugar;
using System.Web;
using System;
using QUASATOR.DAL;
using NSoup.Nodes;
using System.Net.Sockets;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Response;
using System.Security.Cryptography.Xml;
using System.Net.WebSockets;
using System.Security.Policy;
using QUASATOR.Common;
using System.Data.SqlClient;
using NPOI.SS.Formula.Functions;
using LumenWorks.Framework.IO.Csv;
using Newtonsoft.Json;
using System.Linq.Expressions;
using QUASATOR.Common.Excel;
using System.Web.UI;
using System.Web.UI.WebControls;
using static System.Web.UI.WebControls.AdRotator;
using Newtonsoft.Json.Linq;
using System.Transactions;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 产品管理导出功能
        /// <summary>
        /// 组装抛回excel中赋值的sql
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private ExcuteData CombinationSql(DataRow dataRow, DataTable dataTable)
        {
            // A row without a product code yields null, which the caller treats as nothing to do;
            // the code is the key of every statement built below.
            if (string.IsNullOrEmpty(dataRow["ProductCode"].ToString().Trim()))
                return null;

            // Para gets one parameter per non-empty cell, named after its column, so one name
            // serves both the SET clause and the log inserts; ExcuteSql holds statements that must
            // run before the update, and Updatesql holds the SET list.
            List<SqlParameter> Para = new List<SqlParameter>();
            string ExcuteSql = string.Empty;
            string Updatesql = string.Empty;
            // boolLW and boolLog make the dimension variable declaration and the volume log insert
            // appear at most once per batch, however many of Length, Width and Height are present.
            bool boolLW = false;
            bool boolLog = false;
            // Columns are visited in table order, which fixes the order of the SET items and the
            // log statements in the batch.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                var columnName = dataTable.Columns[i].ColumnName;
                // Only header names made of word characters are used, since the name is spliced
                // into the SQL text; a header such as "Net Weight" or "Net-Weight" is skipped
                // entirely.
                if (!string.IsNullOrEmpty(columnName.Trim()) && Regex.IsMatch(columnName, @"^\w+$"))
                {
                    //判断参数值是否为空，为空不做处理。
                    if (!string.IsNullOrEmpty(dataRow[columnName].ToString().Trim()))
                    {
                        // Values are passed as trimmed strings; ProductCode also gets a parameter
                        // here because every statement filters on @ProductCode, yet it is kept out
                        // of the SET list below.
                        Para.Add(new SqlParameter("@" + columnName, dataRow[columnName].ToString().Trim()));
                        if (columnName.Trim() != "ProductCode")
                        {
                            if (columnName.Trim() != "OpreationUsers")
                            {
                                // Each ordinary column becomes "Col=@Col,"; the trailing comma is
                                // absorbed by the UpdateDate assignment that is appended later.
                                Updatesql += " " + columnName + "=@" + columnName + ",";//拼接修改操作
                            }
                            else
                            {
                                // When tokenResponse.CompanyID is 14486 the imported value is
                                // appended to the stored OpreationUsers text, with a leading comma
                                // only when the stored value is null or blank. continue then skips
                                // the log section, which has no case for this column anyway.
                                if (tokenResponse.CompanyID == 14486)
                                {
                                    Updatesql += " OpreationUsers=case when OpreationUsers is null then ','+@OpreationUsers " +
                                                      "when LTRIM(RTRIM(OpreationUsers))='' then ','+@OpreationUsers else OpreationUsers+@OpreationUsers end,";
                                    continue;
                                }
                                // For every other company the stored value is replaced by a comma
                                // plus the imported value, e.g. an imported "u1,u2" is stored as
                                // ",u1,u2".
                                Updatesql += " OpreationUsers=','+@OpreationUsers,";
                            }
                            //特殊字段发生修改
                            #region 修改日志

                            if (columnName.Trim() == "BuyPrice")//修改成本
                            {
                                // The log insert sits ahead of the UPDATE in the same batch, so
                                // p.BuyPrice still holds the old cost; a row is written only when
                                // the value actually changes, with a null stored cost compared as
                                // 0.
                                ExcuteSql += @"  insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.ProductCode,p.BuyPrice,@BuyPrice,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.BuyPrice,0)!=@BuyPrice and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "PurchasePriceRMB")//修改采购价RMB
                            {
                                // Same pattern for BizProductItemModifyLog: one row per changed
                                // field, with Field naming the column, BeginValue the stored value
                                // and EndValue the imported one.
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'PurchasePriceRMB',p.PurchasePriceRMB,@PurchasePriceRMB,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.PurchasePriceRMB,0)!=@PurchasePriceRMB and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "VendorID")//修改供应商ID
                            {
                                // Text fields compare a null stored value as '' rather than 0, so
                                // a first assignment of a vendor still produces a log row.
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'VendorID',p.VendorID,@VendorID,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.VendorID,'')!=@VendorID and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "NetWeight")//修改产品净重
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'NetWeight',p.NetWeight,@NetWeight,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.NetWeight,0)!=@NetWeight and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "GrossWeight")//修改产品毛重
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'GrossWeight',p.GrossWeight,@GrossWeight,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.GrossWeight,0)!=@GrossWeight and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "ImageUrl1")//修改图片路径1
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'ImageUrl1',p.ImageUrl1,@ImageUrl1,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.ImageUrl1,'')!=@ImageUrl1 and p.ProductCode=@ProductCode 
                                                    ";
                            }

                            if (columnName.Trim() == "PurchaseUserID")//修改采购员
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'PurchaseUserID',p.PurchaseUserID,@PurchaseUserID,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.PurchaseUserID,'')!=@PurchaseUserID and p.ProductCode=@ProductCode 
                                                    ";
                            }
                            if (columnName.Trim() == "DeptCode")//修改开发员
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'DeptCode',p.DeptCode,@DeptCode,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.DeptCode,'')!=@DeptCode and p.ProductCode=@ProductCode ";
                            }
                            if (columnName.Trim() == "VendorSKU")//修改供应商料号
                            {
                                ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'VendorSKU',p.VendorSKU,@VendorSKU,@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.VendorSKU,'')!=@VendorSKU and p.ProductCode=@ProductCode ";
                            }
                            if (columnName.Trim() == "ParentRecordID")//修改父产品
                            {
                                // Parent changes are logged to SystemLog instead, so the request's
                                // host address and the user name become parameters;
                                // HttpContext.Current must be available, meaning this runs inside
                                // a web request.
                                Para.Add(new SqlParameter("@LogIP", (object)HttpContext.Current.Request.UserHostAddress ?? string.Empty));
                                Para.Add(new SqlParameter("@LogUserName", (object)tokenResponse.UserName ?? string.Empty));
                                // The message names the previous parent through pp when one
                                // exists, choosing the wording by whether pp matched, and names
                                // the new parent through pp2, which is looked up by the imported
                                // ParentRecordID.
                                ExcuteSql += @" insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) 
                                                  select lower(replace(newid(),'-','')),getDate(),@UpdateUserID,@LogIP,'',
                                                  case when pp.RecordID is null then
                                                  '用户“'+@LogUserName+'”在导入更新操作中将产品编号：“'+p.ProductCode+'”的父产品更新为“' + pp2.ProductCode + '”'
                                                   else
                                                  '用户“'+@LogUserName+'”在导入更新操作中将父产品：“'+pp.ProductCode+'”的子产品：“'+p.ProductCode+'”的父产品更新为“' + pp2.ProductCode + '”' end,'1010' from BizProductItem p 
                                                  left join BizProductItem pp on p.ParentRecordID =pp.RecordID 
                                                  left join BizProductItem pp2 on pp2.RecordID=@ParentRecordID
                                                  where p.ProductCode=@ProductCode and isnull(p.ParentRecordID,'')!=@ParentRecordID ";
                            }
                            if (columnName.Trim() == "Length" || columnName.Trim() == "Width" || columnName.Trim() == "Height")
                            {
                                if (!boolLW)
                                {
                                    // The three variables stay NULL unless a matching set
                                    // statement follows, which lets the volume log fall back to
                                    // the stored dimension through ISNULL.
                                    ExcuteSql += " declare @NewWidth decimal(18,2), @NewLength decimal(18,2),@NewHeight decimal(18,2) \n";
                                    boolLW = true;
                                }
                            }
                            // Each dimension present in the row assigns its variable from the
                            // imported parameter.
                            if (columnName.Trim() == "Length")
                            {
                                ExcuteSql += " set @NewLength=@Length \n";
                            }
                            if (columnName.Trim() == "Width")
                            {
                                ExcuteSql += " set @NewWidth=@Width \n";
                            }
                            if (columnName.Trim() == "Height")
                            {
                                ExcuteSql += " set @NewHeight=@Height \n";
                            }
                            if (columnName.Trim() == "Length" || columnName.Trim() == "Width" || columnName.Trim() == "Height")
                            {
                                if (!boolLog)
                                {
                                    // Logs the volume change using the new dimensions where given
                                    // and the stored ones otherwise. For example, importing Length
                                    // 10 alone for a product stored as 5×2×3 (volume 30) logs 30 →
                                    // 60. The insert is appended right after the first dimension
                                    // column's set statement, so set statements for dimension
                                    // columns processed later follow it in the batch.
                                    ExcuteSql += @" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                                    select lower(REPLACE(NEWID(),'-','')),p.RecordID,'Volume',p.Volume,ISNUll(@NewHeight,p.Height)*ISNUll(@NewLength,p.Length)*ISNUll(@NewWidth,p.Width),@UpdateUserID,GetDate(),'导入更新时修改' from
                                                    BizProductItem p where isnull(p.Volume,0)!=ISNUll(@NewHeight,p.Height)*ISNUll(@NewLength,p.Length)*ISNUll(@NewWidth,p.Width) and p.ProductCode=@ProductCode  ";

                                    boolLog = true;
                                }
                            }
                            #endregion
                        }
                    }
                }
            }


            // Nothing is returned when no column besides ProductCode had a value, so a row that
            // only names a product produces no statement.
            if (!string.IsNullOrEmpty(Updatesql.Trim()) && Para.Count > 0)
            {
                // @UpdateUserID is added here, once per batch, and is referenced both by the log
                // inserts built above and by the final SET.
                Para.Add(new SqlParameter("@UpdateUserID", tokenResponse.UserID));
                var isImageUrl1 = Para.Exists(a => a.ParameterName == "@ImageUrl1");
                // When an image path is imported, ImageUPdateTime is set to the server's current
                // local time, written as a literal in the current culture's format.
                Updatesql += isImageUrl1 ? @"ImageUPdateTime='" + DateTime.Now.ToString() + "'," : "";
                // Final batch order is declarations, set statements and log inserts, then the
                // UPDATE, so every log compares against the values as they were before the update.
                var excuteSql = ExcuteSql + " Update BizProductItem set " + Updatesql + " UpdateDate=getdate(),UpdateUserID=@UpdateUserID  where ProductCode=@ProductCode ";
                // The recompute depends on the column existing in the table, not on this row
                // having a value, and runs after the main UPDATE so it sees the new dimensions;
                // e.g. Height 3, Length 10 and Width 2 give Volume 60.
                if (dataTable.Columns.Contains("Length") || dataTable.Columns.Contains("Width") || dataTable.Columns.Contains("Height"))//更改体积
                {
                    excuteSql += "\n Update BizProductItem set Volume=Height*Length*Width where ProductCode=@ProductCode ";
                }

                // Box volume is recomputed the same way from the three package dimensions whenever
                // any of their columns is present.
                if (dataTable.Columns.Contains("PackageHeight") || dataTable.Columns.Contains("PackageWidth") || dataTable.Columns.Contains("PackageLength"))//更改包装体积
                {
                    excuteSql += "\n Update BizProductItem set BoxVolume=PackageHeight*PackageWidth*PackageLength where ProductCode=@ProductCode ";
                }
                // ExcuteData carries the SQL text and its parameter array to the caller, which
                // runs them in a single call.
                ExcuteData data = new ExcuteData();
                data.ExcuteSql = excuteSql;
                data.Paramters = Para.ToArray();
                return data;
            }
            else
                return null;
        }

        /// <summary>
        /// 导入更新产品信息
        /// </summary>
        public ReturnResponse ImportUpdateProduct(DataTable dt)
        {
            ReturnResponse responses = new ReturnResponse();
            // strReturnInfo gathers one line per failed row; whether it is still empty at the end
            // decides success.
            string strReturnInfo = string.Empty;

            foreach (DataRow dataRow in dt.Rows)
            {
                // Each row has its own try block, so a failure is recorded and the loop moves on
                // to the next row.
                try
                {
                    // CombinationSql reads column names from dt and values from this row; null
                    // means an empty ProductCode or nothing to update, and such a row is skipped
                    // without a log entry.
                    ExcuteData excuteData = CombinationSql(dataRow, dt);
                    if (excuteData != null)
                    {
                        // The connection string is tokenResponse.DBconnstr passed through
                        // DefaultFunction.ToDBConneactionDESDecrype, and the row's whole batch
                        // goes in one ExecuteSql call.
                        UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), excuteData.ExcuteSql, excuteData.Paramters);
                        // The order updates run only after the product batch has executed; if one
                        // of them throws, the product change has already been applied, yet the row
                        // is still reported as failed.
                        if (dt.Columns.Contains("CustomsTitleEN") && !string.IsNullOrEmpty(dataRow["CustomsTitleEN"].ToString().Trim()))//修改订单
                        {
                            UpdateOrderCustomsTitleEN(dataRow["ProductCode"].ToString().Trim(), dataRow["CustomsTitleEN"].ToString().Trim());
                        }
                        if (dt.Columns.Contains("CustomsTitleCN") && !string.IsNullOrEmpty(dataRow["CustomsTitleCN"].ToString().Trim()))//修改订单
                        {
                            UpdateOrderCustomsTitleCN(dataRow["ProductCode"].ToString().Trim(), dataRow["CustomsTitleCN"].ToString().Trim());
                        }
                        var decValue = 0.00M;
                        // TryParse lets non-numeric text skip the order update without raising an
                        // error; the value is then parsed again, which succeeds for the same
                        // string.
                        if (dt.Columns.Contains("DeclaredValue") && !string.IsNullOrEmpty(dataRow["DeclaredValue"].ToString().Trim()) && decimal.TryParse(dataRow["DeclaredValue"].ToString().Trim(), out decValue))//修改订单
                        {
                            UpdateOrderDeclaredValue(dataRow["ProductCode"].ToString().Trim(), decimal.Parse(dataRow["DeclaredValue"].ToString().Trim()));
                        }
                        var decWeight = 0.00M;
                        if (dt.Columns.Contains("DeclaredWeight") && !string.IsNullOrEmpty(dataRow["DeclaredWeight"].ToString().Trim()) && decimal.TryParse(dataRow["DeclaredWeight"].ToString().Trim(), out decWeight))//修改订单
                        {
                            UpdateOrderDeclaredWeight(dataRow["ProductCode"].ToString().Trim(), decimal.Parse(dataRow["DeclaredWeight"].ToString().Trim()));
                        }

                        //正常操作。
                        WriteLogNew(tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, "", $"用户“{tokenResponse.UserName}”在产品模块下的产品信息中对产品编号“{dataRow["ProductCode"].ToString().Trim()}”进行了导入更新操作", "1010");
                    }
                }
                catch (Exception ex)
                {
                    // The message uses the untrimmed product code and the exception text and ends
                    // with <br>, so the messages show as separate lines when rendered as HTML.
                    strReturnInfo += "产品编号“" + dataRow["ProductCode"].ToString() + "”更新失败：" + ex.Message + "<br>";
                }
            }

            // Rows that CombinationSql skipped add no text, so they count toward success.
            if (strReturnInfo == string.Empty)
            {
                responses.IsSuccess = true;
                return responses;
            }
            else
            {
                responses.IsSuccess = false;
                responses.MessageData = strReturnInfo;
                return responses;
            }
        }
        /// <summary>
        /// 获取导出检查项每一项
        /// </summary>
        /// <returns></returns>
        public List<ExportCheckItem> GetExportCheckItemItemList()
        {
            // Each item pairs a display label (Text) with a field name (Value), and the list is
            // returned in the order the items are added.
            List<ExportCheckItem> lstExport = new List<ExportCheckItem>();
            lstExport = new List<ExportCheckItem>();
            lstExport.Add(new ExportCheckItem() { Text = "产品编号", Value = "ProductCode" });
            lstExport.Add(new ExportCheckItem() { Text = "产品分类", Value = "ProductTypeCode" });
            lstExport.Add(new ExportCheckItem() { Text = "产品名称", Value = "CName" });
            lstExport.Add(new ExportCheckItem() { Text = "中文名称", Value = "EName" });
            lstExport.Add(new ExportCheckItem() { Text = "采购员", Value = "PurchaseUserID" });
            lstExport.Add(new ExportCheckItem() { Text = "添加人", Value = "InputUserID" });
            // The five price and cost items are included only when tokenResponse.authPrivilege
            // contains "101005".
            if (tokenResponse.authPrivilege.Contains("101005"))
            {
                lstExport.Add(new ExportCheckItem() { Text = "采购价RMB", Value = "PurchasePriceRMB" });
                lstExport.Add(new ExportCheckItem() { Text = "产品成本RMB", Value = "BuyPrice" });
                lstExport.Add(new ExportCheckItem() { Text = "采购价USD", Value = "PurchasePriceUSD" });
                lstExport.Add(new ExportCheckItem() { Text = "产品成本USD", Value = "BuyPriceUSD" });
                lstExport.Add(new ExportCheckItem() { Text = "包装成本", Value = "packaging_cost" });
            }
            lstExport.Add(new ExportCheckItem() { Text = "其他成本", Value = "OtherCost" });
            lstExport.Add(new ExportCheckItem() { Text = "净重", Value = "NetWeight" });
            lstExport.Add(new ExportCheckItem() { Text = "毛重", Value = "GrossWeight" });
            lstExport.Add(new ExportCheckItem() { Text = "体积重", Value = "VolDivisionWeight" });
            lstExport.Add(new ExportCheckItem() { Text = "重量单位", Value = "WeightUnitCode" });
            // The three vendor items likewise require "101006" in authPrivilege; every other item
            // is always listed.
            if (tokenResponse.authPrivilege.Contains("101006"))
            {
                lstExport.Add(new ExportCheckItem() { Text = "供应商编号", Value = "VendorID" });
                lstExport.Add(new ExportCheckItem() { Text = "供应商名称", Value = "VendorName" });
                lstExport.Add(new ExportCheckItem() { Text = "供应商料号", Value = "VendorSKU" });
            }
            lstExport.Add(new ExportCheckItem() { Text = "默认仓库", Value = "StoreID" });
            lstExport.Add(new ExportCheckItem() { Text = "仓库SKU", Value = "WarehouseSKU" });
            lstExport.Add(new ExportCheckItem() { Text = "报关英文名称", Value = "CustomsTitleEN" });
            lstExport.Add(new ExportCheckItem() { Text = "报关中文名称", Value = "CustomsTitleCN" });
            lstExport.Add(new ExportCheckItem() { Text = "申报价值", Value = "DeclaredValue" });
            lstExport.Add(new ExportCheckItem() { Text = "报关重量(g)", Value = "DeclaredWeight" });
            lstExport.Add(new ExportCheckItem() { Text = "海关编码", Value = "HSCODE" });
            lstExport.Add(new ExportCheckItem() { Text = "成分", Value = "Ingredients" });
            lstExport.Add(new ExportCheckItem() { Text = "开发员", Value = "DeptCode" });
            lstExport.Add(new ExportCheckItem() { Text = "备注", Value = "Remark" });
            lstExport.Add(new ExportCheckItem() { Text = "产品状态", Value = "Status" });
            lstExport.Add(new ExportCheckItem() { Text = "单位", Value = "UnitCode" });
            lstExport.Add(new ExportCheckItem() { Text = "ABC码", Value = "ABCcode" });
            lstExport.Add(new ExportCheckItem() { Text = "规格", Value = "Specs" });
            lstExport.Add(new ExportCheckItem() { Text = "采购周期(天)", Value = "PurchasePeriodDays" });
            lstExport.Add(new ExportCheckItem() { Text = "长度单位", Value = "LengthUnitCode" });
            lstExport.Add(new ExportCheckItem() { Text = "长度", Value = "Length" });
            lstExport.Add(new ExportCheckItem() { Text = "宽度", Value = "Width" });
            lstExport.Add(new ExportCheckItem() { Text = "高度", Value = "Height" });
            lstExport.Add(new ExportCheckItem() { Text = "包装长度", Value = "PackageLength" });
            lstExport.Add(new ExportCheckItem() { Text = "包装宽度", Value = "PackageWidth" });
            lstExport.Add(new ExportCheckItem() { Text = "包装高度", Value = "PackageHeight" });
            lstExport.Add(new ExportCheckItem() { Text = "图片1", Value = "ImageUrl1" });
            lstExport.Add(new ExportCheckItem() { Text = "供应商产品链接", Value = "VendorPdtLink" });
            lstExport.Add(new ExportCheckItem() { Text = "品牌", Value = "Brand" });
            lstExport.Add(new ExportCheckItem() { Text = "材质", Value = "Material" });
            lstExport.Add(new ExportCheckItem() { Text = "英文材质", Value = "EnglishMaterial" });
            lstExport.Add(new ExportCheckItem() { Text = "装箱数量", Value = "PackingQty" });
            // ParentProductCode is listed here, while the import update logs parent changes by
            // ParentRecordID.
            lstExport.Add(new ExportCheckItem() { Text = "父产品编号", Value = "ParentProductCode" });
            lstExport.Add(new ExportCheckItem() { Text = "退税率", Value = "TaxRebateRate" });
            lstExport.Add(new ExportCheckItem() { Text = "颜色", Value = "Color" });
            lstExport.Add(new ExportCheckItem() { Text = "产品描述-标题", Value = "ListingTitle" });
            lstExport.Add(new ExportCheckItem() { Text = "型号", Value = "Model" });
            // OpreationUsers is also the column that the import update treats specially, appending
            // to or replacing the stored value with a comma prefix.
            lstExport.Add(new ExportCheckItem() { Text = "产品可视权限", Value = "OpreationUsers" });
            lstExport.Add(new ExportCheckItem() { Text = "产品箱规", Value = "BoxGauge" });
            lstExport.Add(new ExportCheckItem() { Text = "包装箱重(kg)", Value = "BoxWeight" });
            lstExport.Add(new ExportCheckItem() { Text = "包装要求及配件标准", Value = "PackagingRequireMents" });
            lstExport.Add(new ExportCheckItem() { Text = "产品标签", Value = "Label" });
            lstExport.Add(new ExportCheckItem() { Text = "是否是组合品", Value = "IsCombo" });
            lstExport.Add(new ExportCheckItem() { Text = "建议销售价(USD)", Value = "SuggestedSellingPriceUSD" });
            lstExport.Add(new ExportCheckItem() { Text = "成本备注", Value = "CostRemark" });
            lstExport.Add(new ExportCheckItem() { Text = "UPC", Value = "UPC" });
            lstExport.Add(new ExportCheckItem() { Text = "EAN", Value = "EAN" });
            lstExport.Add(new ExportCheckItem() { Text = "eBay产品分类编号", Value = "EbayCategoryID" });
            lstExport.Add(new ExportCheckItem() { Text = "Amazon产品分类编号\t", Value = "AmazonCategoryID" });
            lstExport.Add(new ExportCheckItem() { Text = "添加时间", Value = "InputDate" });
            lstExport.Add(new ExportCheckItem() { Text = "电池类型", Value = "BatteryType" });
            lstExport.Add(new ExportCheckItem() { Text = "电池容量(mAH)", Value = "BatteryCapacity" });
            lstExport.Add(new ExportCheckItem() { Text = "电池电压(V)", Value = "BatteryVoltage" });
            lstExport.Add(new ExportCheckItem() { Text = "电池瓦时数(W)", Value = "BatteryWattHour" });
            lstExport.Add(new ExportCheckItem() { Text = "充电时间", Value = "BatteryChargingTime" });
            lstExport.Add(new ExportCheckItem() { Text = "续航时间", Value = "BatteryLifeTime" });
            lstExport.Add(new ExportCheckItem() { Text = "充电操作指示", Value = "BatteryChargingInstruct" });
            lstExport.Add(new ExportCheckItem() { Text = "电池相关认证", Value = "BatteryQualify" });
            lstExport.Add(new ExportCheckItem() { Text = "电池数量", Value = "BatteryNumber" });
            lstExport.Add(new ExportCheckItem() { Text = "产品类目", Value = "CertifyCategory" });
            lstExport.Add(new ExportCheckItem() { Text = "认证", Value = "Certifications" });
            lstExport.Add(new ExportCheckItem() { Text = "涉及类目审核", Value = "CategoryAuditInvolved" });
            lstExport.Add(new ExportCheckItem() { Text = "类目审核检测认证", Value = "CategoryAuditCertify" });
            lstExport.Add(new ExportCheckItem() { Text = "质量与安全认证", Value = "QSCertify" });
            lstExport.Add(new ExportCheckItem() { Text = "厂家验厂认证", Value = "FactoryCertify" });
            lstExport.Add(new ExportCheckItem() { Text = "其他认证", Value = "OtherCertify" });
            lstExport.Add(new ExportCheckItem() { Text = "质检方式", Value = "QCMethod" });
            lstExport.Add(new ExportCheckItem() { Text = "质检注意事项\t", Value = "QCPrecautions" });
            lstExport.Add(new ExportCheckItem() { Text = "用途", Value = "ProductUse" });
            lstExport.Add(new ExportCheckItem() { Text = "英文用途", Value = "EnglishProductUse" });
            lstExport.Add(new ExportCheckItem() { Text = "1688留言", Value = "Message1688" });
            lstExport.Add(new ExportCheckItem() { Text = "采购最高价", Value = "MaxPurchasePrice" });
            lstExport.Add(new ExportCheckItem() { Text = "采购最低价", Value = "MinPurchasePrice" });
            lstExport.Add(new ExportCheckItem() { Text = "最小起订量", Value = "minOrderQty" });
            lstExport.Add(new ExportCheckItem() { Text = "清关编码", Value = "ClearanceCode" });
            lstExport.Add(new ExportCheckItem() { Text = "清关价值", Value = "ClearanceValue" });
            return lstExport;
        }

        #endregion
    }
}
