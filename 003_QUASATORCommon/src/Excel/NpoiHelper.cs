/*
 * Moves data between ADO.NET DataTables and Excel workbooks using NPOI. The export methods build a
 * workbook in memory and write an optional header row of column names, then one sheet row per
 * DataRow. They send the result to a MemoryStream, a file or the current HTTP response. The
 * file-based ones choose the legacy binary model (HSSF) or the OpenXML model (XSSF) by looking for
 * ".xlsx" in the file name. The import methods open a workbook from a path or a byte array, take
 * the column count from the first sheet row, and copy every non-null row into default string-typed
 * columns. The remaining helpers change an existing IWorkbook in place and return the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace QUASATOR.Common.Excel
{
    /// <summary>
    /// Has no fields, so nothing is shared between calls; each method creates or receives its own
    /// workbook.
    /// </summary>
    public static class NPOIHelper
    {
        /// <summary>
        /// Extension method that always builds an HSSF workbook and returns it as a MemoryStream
        /// rewound to position 0, which the caller must dispose. Int, decimal and double columns
        /// become numeric cells, and an empty value in them leaves the cell absent. Every other
        /// type is written as its ToString text.
        /// </summary>
        public static Stream ExcelStream(this DataTable data, string sheetName, bool isColumnWritten = true)
        {
            int i = 0;
            int j = 0;
            // count is the next sheet row to write, kept apart from i, which indexes the
            // DataTable, because the two drift apart once a header or a new sheet is added.
            int count = 0;
            try
            {
                    HSSFWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = null;
                    sheet = workbook.CreateSheet(sheetName);

                    count = 0;
                    if (isColumnWritten == true) //写入DataTable的列名
                    {
                        IRow row = sheet.CreateRow(0);
                        for (j = 0; j < data.Columns.Count; ++j)
                        {
                            row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                        }
                        count = 1;
                    }
                    else
                    {
                        count = 0;
                    }
                    // Suffix counter for overflow sheets, so the first extra sheet is named
                    // sheetName followed by "0", the next by "1".
                    int cowCount = 0;
                    for (i = 0; i < data.Rows.Count; ++i)
                    {
                        // Rollover trace with a header: rows i=0..65533 go to sheet rows 1..65534.
                        // At i=65534, (i+1)%65535 is 0, so a new sheet gets its own header and
                        // that DataRow lands on its row 1. The next rollover is at i=131069.
                        if (((i + 1) % 65535) == 0)
                        {
                            sheet = workbook.CreateSheet(sheetName + cowCount.ToString()); //如果行数达到sheet的最大值，则建立新的sheet
                            if (isColumnWritten == true)//写入DataTable的列名
                            {
                                IRow row = sheet.CreateRow(0);
                                for (j = 0; j < data.Columns.Count; ++j)
                                {
                                    row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                                }
                                count = 1;
                            }
                            else
                            {
                                count = 0;
                            }

                            cowCount++;
                        }
                        // count was reset when a sheet was added, so rows restart directly under
                        // the new sheet's header.
                        IRow dataRow = sheet.CreateRow(count);
                        for (j = 0; j < data.Columns.Count; ++j)
                        {
                            if (data.Columns[j].DataType == typeof(int))
                            {
                                // The value goes through its string form. DBNull gives an empty
                                // string, which the check below skips instead of passing it to
                                // int.Parse.
                                string valueStr = data.Rows[i][j].ToString();
                                if (!string.IsNullOrEmpty(valueStr))
                                {
                                    dataRow.CreateCell(j).SetCellValue(int.Parse(valueStr));
                                }
                            }
                            else if (data.Columns[j].DataType == typeof(decimal) || data.Columns[j].DataType == typeof(double))
                            {
                                string valueStr = data.Rows[i][j].ToString();
                                if (!string.IsNullOrEmpty(valueStr))
                                {
                                    // Decimal values go through double, so they are stored as
                                    // Excel floating-point numbers.
                                    dataRow.CreateCell(j).SetCellValue(double.Parse(valueStr));
                                }
                            }
                            else
                            {
                                // Here DBNull becomes an empty-string cell rather than an absent
                                // one.
                                dataRow.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                            }

                        }
                        count++;
                    }

                    // The workbook is serialized only after every sheet is filled. The Seek makes
                    // a reader start at the first byte instead of the end.
                    MemoryStream ms = new MemoryStream();
                    workbook.Write(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    return ms;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an HSSF stream with one sheet that holds a fixed ten-column header row and no
        /// data rows.
        /// </summary>
        public static Stream ExcelStream()
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = null;
            sheet = workbook.CreateSheet("保税订单");

            IRow dataRow = sheet.CreateRow(0);
            dataRow.CreateCell(0).SetCellValue("汇通单号");
            dataRow.CreateCell(1).SetCellValue("单据日期");
            dataRow.CreateCell(2).SetCellValue("订单号");
            dataRow.CreateCell(3).SetCellValue("收件人");
            dataRow.CreateCell(4).SetCellValue("收件人电话");
            dataRow.CreateCell(5).SetCellValue("收件人地址");
            dataRow.CreateCell(6).SetCellValue("物流公司");
            dataRow.CreateCell(7).SetCellValue("运单号");
            dataRow.CreateCell(8).SetCellValue("数量");
            dataRow.CreateCell(9).SetCellValue("状态");
            // AutoSizeColumn measures existing cell content, so it runs after the headers are set;
            // the loop bound matches the ten header cells.
            for (int columnNum = 0; columnNum < 10; columnNum++)
            {

                sheet.AutoSizeColumn(columnNum);

            }

            MemoryStream ms = new MemoryStream();
            workbook.Write(ms);
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        public static int DataTableToExcelWithHyperLink(DataTable data, string filePath, Dictionary<string, string> hyperLinkColValue)
        {
            // Always uses a sheet named "Sheet1" with a header row; the return value is
            // DataTableToExcel's written-row count.
            return DataTableToExcel(data, "Sheet1", filePath, true, hyperLinkColValue);
        }

        /// <summary>
        /// 判断值设置链接列
        /// </summary>
        public static bool IsHyperLinkValueCol(string colName, Dictionary<string, string> hyperLinkColValue)
        {
            bool result = false;

            // A null or empty dictionary means no column is a URL source.
            if (hyperLinkColValue == null || hyperLinkColValue.Count == 0)
            {
                return false;
            }
            foreach (var item in hyperLinkColValue)
            {
                // Compares against the dictionary values, which name the columns holding URLs.
                // Trim and ToLower on both sides make " Link " match "link"; the loop stops at the
                // first match.
                if (item.Value.Trim().ToLower() == colName.Trim().ToLower())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 判断需要添加链接列
        /// </summary>
        public static bool IsHyperLinkKeyCol(string colName, Dictionary<string, string> hyperLinkColValue)
        {
            bool result = false;
            // Same test as IsHyperLinkValueCol but against the keys, which name the columns whose
            // cells receive a hyperlink.
            if (hyperLinkColValue == null || hyperLinkColValue.Count == 0)
            {
                return false;
            }
            foreach (var item in hyperLinkColValue)
            {
                // Matching ignores case and surrounding spaces, so "Name " matches key "name".
                if (item.Key.Trim().ToLower() == colName.Trim().ToLower())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>  
        /// 将DataTable数据导入到excel中  
        /// </summary>  
        /// <param name="data">要导入的数据</param>  
        /// <param name="isColumnWritten">DataTable的列名是否要导入</param>  
        /// <param name="sheetName">要导入的excel的sheet的名称</param>  
        /// <param name="filePath">excel文件的文件名</param>  
        /// <returns>导入数据行数(包含列名那一行)</returns>  
        public static int DataTableToExcel(DataTable data, string sheetName, string filePath, bool isColumnWritten,
            Dictionary<string, string> hyperLinkColValue)
        {
            // hyperLinkColValue maps a display column (key) to the column holding that row's URL
            // (value). URL columns are not written as cells of their own, and later columns close
            // up over the gap.
            int i = 0;
            int j = 0;
            int count = 0;
            ISheet sheet = null;

            IWorkbook workbook = null;
            try
            {
                // FileMode.Create creates or truncates the target. The stream stays open until the
                // workbook is written at the end of the block.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    // Any ".xlsx" after the first character selects XSSF, and every other name
                    // gets HSSF. The same test is repeated for each link cell so the hyperlink
                    // class matches the workbook.
                    if (filePath.IndexOf(".xlsx") > 0)
                    {
                        workbook = new XSSFWorkbook();
                    }
                    else
                    {
                        workbook = new HSSFWorkbook();
                    }
                    if (workbook != null)
                    {
                        sheet = workbook.CreateSheet(sheetName);
                    }
                    else
                    {
                        return 0;
                    }
                    if (isColumnWritten == true) //写入DataTable的列名
                    {
                        IRow row = sheet.CreateRow(0);
                        // hyperLinkCount is the offset between output cell j and source column j +
                        // hyperLinkCount. Trace with columns [Name, Url, Age] and map {Name: Url}:
                        // j=0 writes Name, j=1 sees Url as a value column, shifts to 1 and writes
                        // Age, then j=2 fails the bound 2+1<3 and the loop ends.
                        int hyperLinkCount = 0;
                        // The second condition stops the loop once the shifted index would pass
                        // the last column, so the row has fewer cells than the table has columns.
                        for (j = 0; j < data.Columns.Count && j + hyperLinkCount < data.Columns.Count; ++j)
                        {
                            if (IsHyperLinkValueCol(data.Columns[j].ColumnName, hyperLinkColValue))
                            {
                                hyperLinkCount++;
                                if (j + hyperLinkCount >= data.Columns.Count) break;
                            }
                            row.CreateCell(j).SetCellValue(data.Columns[j + hyperLinkCount].ColumnName);
                        }
                        // Starting at 1 puts the first data row under the header and makes the
                        // returned count include the header row.
                        count = 1;
                    }
                    else
                    {
                        count = 0;
                    }

                    // 新样式
                    ICellStyle style = workbook.CreateCellStyle();
                    IFont linkNormalFont = workbook.CreateFont();
                    linkNormalFont.Color = HSSFColor.Blue.Index;
                    linkNormalFont.Underline = FontUnderlineType.Single;
                    style.SetFont(linkNormalFont);

                    for (i = 0; i < data.Rows.Count; ++i)
                    {
                        IRow dataRow = sheet.CreateRow(count);
                        // The offset is reset for each row so data cells repeat the header's
                        // column shifting and stay under the matching header.
                        int hyperLinkCount = 0;
                        for (j = 0; j < data.Columns.Count && j + hyperLinkCount < data.Columns.Count; ++j)
                        {
                            if (IsHyperLinkValueCol(data.Columns[j].ColumnName, hyperLinkColValue))
                            {
                                hyperLinkCount++;
                                if (j + hyperLinkCount >= data.Columns.Count) break;
                            }
                            // Type checks use the shifted source column, so the cell type follows
                            // the column whose value is actually written.
                            if (data.Columns[j + hyperLinkCount].DataType == typeof(int))
                            {
                                string valueStr = data.Rows[i][j + hyperLinkCount].ToString();
                                if (!string.IsNullOrEmpty(valueStr))
                                {
                                    // The cell is only created for a non-empty value, so an empty
                                    // int link cell gets neither a value nor a hyperlink.
                                    var tmpCell = dataRow.CreateCell(j);
                                    tmpCell.SetCellValue(int.Parse(valueStr));
                                    if (IsHyperLinkKeyCol(data.Columns[j + hyperLinkCount].ColumnName, hyperLinkColValue))
                                    {
                                        if (filePath.IndexOf(".xlsx") > 0)
                                        {
                                            var link = new XSSFHyperlink(HyperlinkType.Url);
                                            // The address comes from the same DataRow, in the
                                            // column named by the dictionary value for this key
                                            // (looked up with the trimmed column name), converted
                                            // with ToString.
                                            var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                            link.Address = val.ToString();
                                            tmpCell.Hyperlink = link;
                                            tmpCell.CellStyle = style;
                                        }
                                        else
                                        {
                                            var link = new HSSFHyperlink(HyperlinkType.Url);
                                            var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                            link.Address = val.ToString();
                                            tmpCell.Hyperlink = link;
                                            tmpCell.CellStyle = style;
                                        }

                                    }
                                }
                            }
                            else if (data.Columns[j + hyperLinkCount].DataType == typeof(decimal) || data.Columns[j + hyperLinkCount].DataType == typeof(double))
                            {
                                // Decimal and double values are parsed from their string form and
                                // stored as doubles, with the same link handling as the int
                                // branch.
                                string valueStr = data.Rows[i][j + hyperLinkCount].ToString();
                                if (!string.IsNullOrEmpty(valueStr))
                                {
                                    var tmpCell = dataRow.CreateCell(j);
                                    tmpCell.SetCellValue(double.Parse(valueStr));
                                    if (IsHyperLinkKeyCol(data.Columns[j + hyperLinkCount].ColumnName, hyperLinkColValue))
                                    {
                                        if (filePath.IndexOf(".xlsx") > 0)
                                        {
                                            var link = new XSSFHyperlink(HyperlinkType.Url);
                                            var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                            link.Address = val.ToString();
                                            tmpCell.Hyperlink = link;
                                            tmpCell.CellStyle = style;
                                        }
                                        else
                                        {
                                            var link = new HSSFHyperlink(HyperlinkType.Url);
                                            var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                            link.Address = val.ToString();
                                            tmpCell.Hyperlink = link;
                                            tmpCell.CellStyle = style;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-numeric columns always get a cell, so a text link column
                                // gets its hyperlink even when the displayed text is empty.
                                var tmpCell = dataRow.CreateCell(j);
                                tmpCell.SetCellValue(data.Rows[i][j + hyperLinkCount].ToString());
                                if (IsHyperLinkKeyCol(data.Columns[j + hyperLinkCount].ColumnName, hyperLinkColValue))
                                {
                                    if (filePath.IndexOf(".xlsx") > 0)
                                    {
                                        var link = new XSSFHyperlink(HyperlinkType.Url);
                                        var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                        link.Address = val.ToString();
                                        tmpCell.Hyperlink = link;
                                        tmpCell.CellStyle = style;
                                    }
                                    else
                                    {
                                        var link = new HSSFHyperlink(HyperlinkType.Url);
                                        var val = data.Rows[i][hyperLinkColValue[data.Columns[j + hyperLinkCount].ColumnName.Trim()]];
                                        link.Address = val.ToString();
                                        tmpCell.Hyperlink = link;
                                        tmpCell.CellStyle = style;
                                    }
                                }
                            }

                        }
                        // count advances once per DataRow. For example, 10 rows with a header
                        // return 11.
                        count++;
                    }
                    // The workbook is written while the FileStream is still open inside the using
                    // block.
                    workbook.Write(fs); //写入到excel
                    return count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Streams the workbook to the current ASP.NET response as a download instead of saving it.
        /// filePath only picks the format and the download name, and HttpContext.Current must be
        /// available. Unlike the other exporters, long columns are also written as numbers.
        /// </summary>
        public static void DataTableToExcelNew(DataTable data, string sheetName, string filePath, bool isColumnWritten)
        {
            int i = 0;
            int j = 0;
            int count = 0;
            ISheet sheet = null;
           
            IWorkbook workbook = null;
            try
            {
                // Default MIME type for the binary format; it is replaced by the OpenXML type when
                // ".xlsx" is detected.
                string contentType = "application/vnd.ms-excel";

                if (filePath.IndexOf(".xlsx") > 0)
                {
                    workbook = new XSSFWorkbook();
                    contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                }
                else 
                {
                    workbook = new HSSFWorkbook();
                }
                if (workbook != null)
                {
                    sheet = workbook.CreateSheet(sheetName);
                }
                else
                {
                    return;
                }

                count = 0;
                // The header and data loop follow the same rules as ExcelStream, except there is
                // no overflow into extra sheets.
                if (isColumnWritten == true) //写入DataTable的列名
                {
                    IRow row = sheet.CreateRow(0);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                    }
                    count = 1;
                }
                else
                {
                    count = 0;
                }
                for (i = 0; i < data.Rows.Count; ++i)
                {
                    IRow dataRow = sheet.CreateRow(count);
                    for (j = 0; j < data.Columns.Count; ++j)
                    {
                        if (data.Columns[j].DataType == typeof(int))
                        {
                            string valueStr = data.Rows[i][j].ToString();
                            if (!string.IsNullOrEmpty(valueStr))
                            {
                                dataRow.CreateCell(j).SetCellValue(int.Parse(valueStr));
                            }
                        }
                        else if (data.Columns[j].DataType == typeof(long))
                        {
                            // A long value is stored as an Excel double, so values above 2^53 lose
                            // precision.
                            string valueStr = data.Rows[i][j].ToString();
                            if (!string.IsNullOrEmpty(valueStr))
                            {
                                dataRow.CreateCell(j).SetCellValue(long.Parse(valueStr));
                            }
                        }
                        else if (data.Columns[j].DataType == typeof(decimal) || data.Columns[j].DataType == typeof(double))
                        {
                            string valueStr = data.Rows[i][j].ToString();
                            if (!string.IsNullOrEmpty(valueStr))
                            {
                                dataRow.CreateCell(j).SetCellValue(double.Parse(valueStr));
                            }
                        }
                        else
                        {
                            dataRow.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                        }
                        
                    }
                    count++;
                }

                // 写入到客户端 
                var responFile = HttpContext.Current.Response;
                // Clear drops anything already buffered, so the response body holds only the
                // workbook bytes.
                responFile.Clear();
                responFile.ContentType = contentType;
                // The name is URL-encoded in the header so non-ASCII file names are kept. The
                // whole filePath is used as the name.
                responFile.AddHeader("Content-Disposition", "attachment; FileName=" + HttpUtility.UrlEncode(filePath));
                workbook.Write(responFile.OutputStream); //写入到excel 
                // The output stream is flushed and then closed once the workbook has been written.
                responFile.OutputStream.Flush();
                responFile.OutputStream.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 导出DataTable数据至Excel
        /// </summary>
        public static void ExportDataTableToExcel(DataTable data, string fileName)
        {
            // Exports with a "Sheet1" sheet and a header row.
            DataTableToExcelNew(data, "Sheet1", fileName, true);
        }

        /// <summary>  
        /// 将excel中的数据导入到DataTable中(
        /// </summary>  
        /// <param name="filePath">excel文件的路径</param>  
        /// <returns>返回的DataTable</returns>  
        public static DataTable ExcelToDataTable(string filePath)
        {
            // An empty sheet name selects the first sheet, and the first row is read as headers.
            return ExcelToDataTable(string.Empty, filePath, true);
        }
        /// <summary>  
        /// 将excel中的数据导入到DataTable中 读取本地路径
        /// </summary>  
        /// <param name="sheetName">excel工作薄sheet的名称</param>  
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>  
        /// <returns>返回的DataTable</returns>  
        public static DataTable ExcelToDataTable(string sheetName, string filePath, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            IWorkbook workbook = null;
             DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                // Opened read-only. WorkbookFactory.Create tells the binary and OpenXML formats
                // apart from the content, not the extension.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    workbook = WorkbookFactory.Create(fs);
                    if (!string.IsNullOrEmpty(sheetName))
                    {
                        sheet = workbook.GetSheet(sheetName);
                    }
                    else 
                    {
                        sheet = workbook.GetSheetAt(0); 
                    }
                    // If a named sheet is not found, GetSheet returns null and an empty DataTable
                    // is returned.
                    if (sheet != null)
                    {
                        IRow firstRow = sheet.GetRow(0);
                        // Row 0 alone fixes the column count. LastCellNum is one past the last
                        // index, so cells A..D give 4, and cells beyond that in later rows are
                        // ignored.
                        int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数

                        if (isFirstRowColumn)
                        {
                            for (int i = 0; i < cellCount; ++i)
                            {
                                // Null header cells get an unnamed column, so every cell index
                                // below cellCount has a matching column.
                                if (firstRow.GetCell(i) != null)
                                {
                                    DataColumn column = new DataColumn(firstRow.GetCell(i).StringCellValue.Trim());
                                    data.Columns.Add(column);
                                }
                                else
                                {
                                    data.Columns.Add(new DataColumn());
                                }
                            }
                            // Headers always come from sheet row 0, while data starts at
                            // FirstRowNum + 1.
                            startRow = sheet.FirstRowNum + 1;
                        }
                        else
                        {
                            for (int i = 0; i < cellCount; ++i)
                            {
                                data.Columns.Add(new DataColumn());
                            }
                            startRow = sheet.FirstRowNum;
                        }

                        //最后一行的标号
                         var rowCount = sheet.LastRowNum;
                        // LastRowNum is the last index, not a count, hence <=. GetRow returns null
                        // for rows never written, and those are skipped so no blank DataRow is
                        // added.
                        for (int i = startRow; i <= rowCount; ++i)
                        {
                            IRow oneRow = sheet.GetRow(i);
                            if (oneRow == null) continue;
                            DataRow dataRow = data.NewRow();
                            // j is both the sheet column and the DataTable column index. Cells
                            // before the row's FirstCellNum, and null cells, stay DBNull.
                            for (int j = oneRow.FirstCellNum; j < cellCount; ++j) //Excel中列不规则，使用cellCount
                            {
                                if (oneRow.GetCell(j) != null) //同理，没有数据的单元格都默认是null
                                {
                                    ICell cell = oneRow.GetCell(j);
                                    CellType cType = cell.CellType;
                                    switch (cType)
                                    {
                                        case CellType.Formula:
                                            // A new evaluator is made for each formula cell; the
                                            // computed value is stored, never the formula text.
                                            CellValue cValue = workbook.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                                            if (cValue.CellType == CellType.Numeric)
                                            {
                                                // The number goes into a default string-typed
                                                // column, so it is kept as its text form.
                                                dataRow[j] = cValue.NumberValue;
                                            }
                                            else
                                            {
                                                // Any non-numeric result is read as a string.
                                                // Boolean results give their text, and error
                                                // results an empty string.
                                                dataRow[j] = cValue.CellType == CellType.Boolean ? cValue.BooleanValue.ToString() : (cValue.StringValue ?? string.Empty).Trim();
                                            }
                                            break;
                                        case CellType.String:
                                           
                                            dataRow[j] = cell.StringCellValue.Trim();
                                            break;
                                        case CellType.Numeric:
                                            // A number is treated as a date only when it is a
                                            // valid Excel date and the cell has a date format. The
                                            // DateTime text follows the current culture.
                                            if (DateUtil.IsValidExcelDate(oneRow.GetCell(j).NumericCellValue) && DateUtil.IsCellDateFormatted(oneRow.GetCell(j)))
                                            {
                                                var dValue =
                                                    oneRow.GetCell(j).DateCellValue;
                                                // Empty text or text containing "#" is replaced with
                                                // a single space.
                                                dataRow[j] = dValue.ToString().Length == 0 || dValue.ToString().Contains("#") ? " " : dValue.ToString();
                                            }
                                            else
                                            {
                                                var dValue = oneRow.GetCell(j).NumericCellValue;
                                                dataRow[j] = dValue.ToString().Length == 0 || dValue.ToString().Contains("#") ? " " : dValue.ToString();
                                            }
                                            break;
                                        default:
                                            // Blank, boolean and error cells fall here and are
                                            // stored as their trimmed ToString text; a blank cell
                                            // gives an empty string.
                                            dataRow[j] = cell.ToString().Trim();
                                            break;
                                    }
                                }
                            }
                            data.Rows.Add(dataRow);
                        }
                    }
                    return data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>  
        /// 将excel中的数据导入到DataTable中(
        /// </summary>  
        /// <param name="bytes">excel文件的内容</param>  
        /// <returns>返回的DataTable</returns>  
        public static DataTable ExcelToDataTable2(byte[] bytes)
        {
            // An empty sheet name selects the first sheet, and the first row is read as headers.
            return ExcelToDataTable2(string.Empty, bytes, true);
        }
        /// <summary>  
        /// 将excel中的数据导入到DataTable中 读取网站上传的文件流
        /// </summary>  
        /// <param name="sheetName">excel工作薄sheet的名称</param>  
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>  
        /// <returns>返回的DataTable</returns>  
        public static DataTable ExcelToDataTable2(string sheetName, byte[] bytes, bool isFirstRowColumn)
        {
            // Reads the same way as the file-path ExcelToDataTable, with these differences:
            // headers and string cells are not trimmed, columns start at the first row's
            // FirstCellNum, and dates skip the IsValidExcelDate check.
            ISheet sheet = null;
            IWorkbook workbook = null;
            DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                //提取Byte[]内的数据流数据
                using (Stream filestream = new MemoryStream(bytes))
                {
                    workbook = WorkbookFactory.Create(filestream);
                    if (!string.IsNullOrEmpty(sheetName))
                    {
                        sheet = workbook.GetSheet(sheetName);
                    }
                    else
                    {
                        sheet = workbook.GetSheetAt(0); 
                    }
                    if (sheet != null)
                    {
                        IRow firstRow = sheet.GetRow(0);
                        int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数

                        if (isFirstRowColumn)
                        {
                            // Header columns start at FirstCellNum rather than 0, so a first row
                            // beginning at column C produces fewer columns than cellCount.
                            for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                            {
                                // A null header cell gets an unnamed column.
                                DataColumn column = firstRow.GetCell(i) == null ? new DataColumn() : new DataColumn(firstRow.GetCell(i).StringCellValue);
                                data.Columns.Add(column);
                            }
                            startRow = sheet.FirstRowNum + 1;
                        }
                        else
                        {
                            // When the first row is not a header, the columns are unnamed and
                            // row 0 is read as data.
                            for (int i = firstRow.FirstCellNum; i < cellCount; i++)
                            {
                                DataColumn column = new DataColumn();
                                data.Columns.Add(column);
                            }
                            startRow = sheet.FirstRowNum;
                        }
                        //最后一行的标号
                        int rowCount = sheet.LastRowNum;
                        for (int i = startRow; i <= rowCount; ++i)
                        {
                            IRow oneRow = sheet.GetRow(i);
                            if (oneRow == null) continue;
                            DataRow dataRow = data.NewRow();
                            for (int j = oneRow.FirstCellNum; j < cellCount; ++j) //Excel中列不规则，使用cellCount
                            {
                                if (oneRow.GetCell(j) != null) //同理，没有数据的单元格都默认是null
                                {
                                    ICell cell = oneRow.GetCell(j);

                                    switch (cell.CellType)
                                    {
                                        case CellType.Formula:
                                            CellValue cValue = workbook.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                                            if (cValue.CellType == CellType.Numeric)
                                            {
                                                dataRow[j] = cValue.NumberValue;
                                            }
                                            else
                                            {
                                                // Boolean results store the bool. Other results
                                                // store StringValue, or DBNull when that is null, as
                                                // for error results.
                                                dataRow[j] = cValue.CellType == CellType.Boolean ? cValue.BooleanValue : (object)cValue.StringValue ?? DBNull.Value;
                                            }
                                            break;
                                        case CellType.String:
                                            dataRow[j] = cell.StringCellValue;
                                            break;
                                        case CellType.Numeric:
                                            {
                                                // The date test is the cell's format only; the
                                                // DateTime is assigned directly without formatting
                                                // or "#" filtering.
                                                if (DateUtil.IsCellDateFormatted(cell))
                                                {
                                                    dataRow[j] = cell.DateCellValue;
                                                }
                                                else
                                                {
                                                    dataRow[j] = cell.NumericCellValue;
                                                }
                                                break;
                                            }
                                        default:
                                            dataRow[j] = cell.ToString();
                                            break;
                                    }
                                }
                            }
                            data.Rows.Add(dataRow);
                        }
                    }
                    return data;
                }
            }
            catch (Exception ex)
            {
                // An exception with an empty message is replaced by a generic parse-failure
                // exception; any other exception is rethrown.
                if (string.IsNullOrEmpty(ex.Message))
                {
                    throw new Exception("无法解释该文件");
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// 将DataTable中的数据导入到已有workbook和sheet中,并返回workbook
        /// </summary>
        /// <param name="workBook"></param>
        /// <param name="sheetName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IWorkbook DataTableToSheet(IWorkbook workBook, string sheetName, DataTable dt)
        {
            ISheet sheet = null;
            // Nothing is changed, and the same workbook is returned, when the workbook, sheet name
            // or table is missing or the table has no rows.
            if (workBook == null || string.IsNullOrEmpty(sheetName) || dt == null || dt.Rows.Count <= 0)
            {
                return workBook;
            }
            // An existing sheet of that name is reused, otherwise it is created.
            sheet = workBook.GetSheet(sheetName);
            if (sheet == null)
            {
                sheet = workBook.CreateSheet(sheetName);
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows are written from index 0 with no header row, and every value is stored as
                // text.
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    row.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
                }
            }
            return workBook;
        }

        /// <summary>
        /// 在workbook的sheet首行末尾添加一个单元格: the cell gets the text, and the sheet and its first
        /// row are created when missing.
        /// </summary>
        public static IWorkbook SheetAddCell(IWorkbook workBook, string sheetName, string cellValue)
        {
            ISheet sheet = workBook.GetSheet(sheetName) ?? workBook.CreateSheet(sheetName);
            IRow row0 = sheet.GetRow(0) ?? sheet.CreateRow(0);
            // LastCellNum is -1 for a row with no cells, so Math.Max gives 0. For a row with cells
            // 0..2 it is 3, so the new cell goes to index 3.
            row0.CreateCell(Math.Max((int)row0.LastCellNum, 0)).SetCellValue(cellValue);
            return workBook;
        }

        /// <summary>
        /// 给现有的workbook的sheet插入公式
        /// </summary>
        /// <param name="workBook"></param>
        /// <param name="sheetName"></param>
        /// <param name="cellName"></param>
        /// <param name="formula"></param>
        /// <param name="rangeName"></param>
        public static IWorkbook AddFormula(IWorkbook workBook, string sheetName, string cellName, string formula, string rangeName)
        {
            // The sheet must already exist; its row 0 is searched for a header cell whose text
            // equals cellName.
            ISheet sheet = workBook.GetSheet(sheetName);
            IRow row0 = sheet.GetRow(0);
            // If no header matches, cellIndex stays 0 and the validation is applied to the first
            // column.
            int cellIndex = 0;
            for (int i = 0; i <= row0.LastCellNum; i++)
            {
                if (row0.GetCell(i) != null)
                {
                    if (row0.GetCell(i).StringCellValue == cellName)
                    {
                        cellIndex = i;
                        break;
                    }
                }
            }
            if (row0 != null)
            {
                // A defined name rangeName is created that refers to the given formula, for
                // example a cell range. The list constraint refers to that name, so the drop-down
                // offers the range's values.
                IName workName = workBook.CreateName();
                workName.RefersToFormula = formula;
                workName.NameName = rangeName;

                // Covers rows 1..65535 of the matched column and leaves header row 0 without
                // validation.
                CellRangeAddressList regions = new CellRangeAddressList(1, 65535, cellIndex, cellIndex);

                DVConstraint constraint = DVConstraint.CreateFormulaListConstraint(rangeName);

                // HSSFDataValidation is the binary-format validation class.
                NPOI.HSSF.UserModel.HSSFDataValidation data_validation_list = new NPOI.HSSF.UserModel.HSSFDataValidation(regions, constraint);
                sheet.AddValidationData(data_validation_list);
            }
            return workBook;
        }

        /// <summary>
        /// 使用Excel模版导出数据到Excel
        /// </summary>
        /// <param name="tempaltePath"></param>
        /// <param name="data"></param>
        /// <param name="exportFileName"></param>
        public static void ExportDataToExcelTemplate(string tempaltePath, DataTable data, string exportFileName)
        {
            IWorkbook workbook = null;
            ISheet sheet = null;
            // The template is fully loaded and its file closed before any data is written. Output
            // goes to exportFileName, and the template file itself is not written.
            using (FileStream fs = File.OpenRead(tempaltePath))
            {
                // The same ".xlsx" name test as the exporters picks XSSF or HSSF for the template.
                if (tempaltePath.IndexOf(".xlsx") > 0)
                {
                    workbook = new XSSFWorkbook(fs);
                }
                else
                {
                    workbook = new HSSFWorkbook(fs);
                }
            }

            if (workbook != null)
            {
                // Only the template's first sheet is filled.
                sheet = workbook.GetSheetAt(0);
            }
            else
            {
                return;
            }

            for (int i = 0; i < data.Rows.Count; ++i)
            {
                // Data starts at row 1, so row 0 keeps whatever the template holds there. Cells
                // follow the same type rules as ExcelStream.
                IRow dataRow = sheet.CreateRow(i + 1);
                for (int j = 0; j < data.Columns.Count; ++j)
                {
                    if (data.Columns[j].DataType == typeof(int))
                    {
                        string valueStr = data.Rows[i][j].ToString();
                        if (!string.IsNullOrEmpty(valueStr))
                        {
                            dataRow.CreateCell(j).SetCellValue(int.Parse(valueStr));
                        }
                    }
                    else if (data.Columns[j].DataType == typeof(decimal) || data.Columns[j].DataType == typeof(double))
                    {
                        string valueStr = data.Rows[i][j].ToString();
                        if (!string.IsNullOrEmpty(valueStr))
                        {
                            dataRow.CreateCell(j).SetCellValue(double.Parse(valueStr));
                        }
                    }
                    else
                    {
                        dataRow.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                    }

                }
            }
            // FileMode.Create creates or overwrites the export file, and the workbook is written
            // before the stream is disposed.
            using (FileStream fs = new FileStream(exportFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                workbook.Write(fs); //写入到excel

            }
        }

    }
}
