/*
 * Maps currency codes to display symbols and Excel number formats, reshapes DataTables, and
 * exports DataTables to Excel through NPOI. ExportToExcel and ExportToExcelZip share one per-cell
 * pipeline. For each cell, every export rule is checked against the cell's row index, column
 * index, column name and where-conditions. The last matching rule sets a format type, which
 * GetCellStyleByType turns into a number format on a reused working style. GetSharedCellStyle then
 * swaps that working style for one cached style per format, and the value is written by its
 * column's data type. ExportToExcel returns one workbook in a rewound memory stream;
 * ExportToExcelZip writes one .xlsx file per table to disk, zips them, and returns the open zip
 * stream.
 */
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using NPOI.XSSF.UserModel;
using System.IO;
using System.Linq;
using QUASATOR.Model.CommonUtils;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.SS.UserModel;

namespace QUASATOR.Common
{
    /// <summary>
    /// Stateless static helpers: every method works only on its arguments, and the only shared data
    /// is the style cache each export creates for itself.
    /// </summary>
    public static class CommonMethed
    {
        /// <summary>
        /// The message of the TokenException thrown when a request's token finds no user.
        /// </summary>
        public const string TokenExceptionMessage = "登录已失效，请重新登录";

        /// <summary>
        /// 获取货币类型符号
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        public static string GetSymbolOfCurrency(string Currency)
        {
            // Null, empty, whitespace-only or unlisted codes all fall through to this empty
            // string, so callers always get a non-null result.
            var Symbol = "";
            if (!string.IsNullOrEmpty(Currency))
            {
                // The code is trimmed but matched case-sensitively, so " USD " gives "$" while
                // "usd" gives "".
                switch (Currency.Trim())
                {
                    case "USD":
                        Symbol = "$";
                        break;
                    case "RMB":
                        Symbol = "￥";
                        break;
                    case "GBP":
                        Symbol = "£";
                        break;
                    // CDN and CAD are two codes for the same currency and both give "C$".
                    case "CDN":
                    case "CAD":
                        Symbol = "C$";
                        break;
                    case "EUR":
                        Symbol = "€";
                        break;
                    // JPY and RMB both map to "￥", so the symbol alone cannot tell them apart.
                    case "JPY":
                        Symbol = "￥";
                        break;
                    case "AUD":
                        Symbol = "A$";
                        break;
                    case "AED":
                        Symbol = "AED";
                        break;
                    case "MXN":
                        Symbol = "M$";
                        break;
                    case "INR":
                        Symbol = "₹";
                        break;
                    case "SEK":
                        Symbol = "Kr";
                        break;
                    case "SAR":
                        Symbol = "ريال";
                        break;
                    case "PLN":
                        Symbol = "zł";
                        break;
                    case "SGD":
                        Symbol = "S$";
                        break;
                    case "BRL":
                        Symbol = "R$";
                        break;
                    case "TRY":
                        Symbol = "TL";
                        break;
                    // Unlisted codes leave Symbol empty instead of raising an error.
                    default:
                        break;
                }
            }
            return Symbol;
        }

        /// <summary>
        /// Builds a new dictionary on each call, so a caller can change its copy freely. Keys use
        /// the default case-sensitive comparer. It has no SGD, BRL or TRY entries, which
        /// GetSymbolOfCurrency does handle, and GBP here uses "￡" (the same glyph as the GBP format
        /// in GetCellStyleByType) instead of "£".
        /// </summary>
        public static Dictionary<string, string> GetSymbolOfCurrencyDictionary()
        {
            var dictionary = new Dictionary<string, string>() {
                                { "USD", "$"},
                                { "CAD", "C$"},
                                { "CDN", "C$"},
                                { "MXN", "M$"},
                                { "AUD", "A$"},
                                { "GBP", "￡"},
                                { "EUR", "€"},
                                { "JPY", "￥"},
                                { "RMB", "￥"},
                                { "INR", "₹"},
                                { "SEK", "Kr"},
                                { "SAR", "ريال"},
                                { "PLN", "zł"},
                                {"AED", "AED" }
                            };
            return dictionary;
        }

        /// <summary>
        /// 获取货币类型
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCurrencyCellStyleDictionary()
        {
            // Maps each code to itself; the 14 values are exactly the currency types
            // GetCellStyleByType recognizes. As a rule's CellStyleTypeDictionary, it would format
            // a cell by the currency code read from the reference column. A new dictionary is
            // built per call.
            var dictionary = new Dictionary<string, string>()
                            {
                                { "USD", "USD"},
                                { "CAD", "CAD" },
                                { "CDN", "CDN"},
                                { "MXN", "MXN"},
                                { "AUD", "AUD"},
                                { "GBP", "GBP"},
                                { "EUR", "EUR"},
                                { "JPY", "JPY"},
                                { "RMB", "RMB"},
                                { "INR", "INR"},
                                { "SEK", "SEK"},
                                { "SAR", "SAR"},
                                { "PLN", "PLN"},
                                { "AED", "AED" }
                            };
            return dictionary;
        }

        /// <summary>
        /// 将DateTable转换为动态对象
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<dynamic> TransformDataTableToDynamicObject(this DataTable dt)
        {
            // A null table gives null, not an empty list; a table with no rows gives an empty
            // list.
            if (dt != null)
            {

                List<dynamic> list = new List<dynamic>();
                foreach (DataRow row in dt.Rows)
                {
                    // Each row becomes an ExpandoObject whose members are the column names, so
                    // callers can read row.ColumnName dynamically.
                    dynamic item = new ExpandoObject();
                    // Every value is stored as its ToString() text, so numbers and dates lose
                    // their types, and DBNull becomes "".
                    foreach (DataColumn col in dt.Columns)
                    {
                        (item as ICollection<KeyValuePair<string, object>>).Add(new KeyValuePair<string, object>(col.ColumnName, row[col.ColumnName].ToString()));
                    }
                    list.Add(item);
                }
                return list;
            }
            return null;


        }



        /// <summary>
        /// Changes the given table in place and returns nothing. Listed columns are removed first,
        /// then columns are renamed. Names not in the table are ignored, and a null list throws
        /// when it is enumerated.
        /// </summary>
        public static void GetConvertedTable(DataTable table, List<string> NoShowColumnList, List<DataValueDto> ColumnNameChangeList)
        {
            foreach (var item in NoShowColumnList)
            {
                if (table.Columns.Contains(item))
                {
                    table.Columns.Remove(item);
                }
            }

            // Renames run in list order against the current names, so a chain works: entries A→B
            // then B→C leave the column named C. A rename naming a column removed above is
            // skipped. A DataTable refuses a new name that another column already has, so such a
            // rename throws.
            foreach (var item in ColumnNameChangeList)
            {
                if (table.Columns.Contains(item.Name))
                {
                    table.Columns[item.Name].ColumnName = item.Value;
                }

            }


        }


        /// <summary>
        /// Sets cellStyle.DataFormat for a type string and returns the same style object it was
        /// given. "百分比" selects "0.00%", and each listed currency code selects its symbol followed
        /// by "0.00". Any other string, including SGD, BRL, TRY and "", leaves DataFormat as it
        /// was.
        /// </summary>
        public static ICellStyle GetCellStyleByType(ICellStyle cellStyle, IDataFormat formatNum, string Type)
        {
            if (Type == "百分比")
            {
                // A percentage format multiplies the stored value by 100 for display, which is why
                // the export divides decimal and double values by 100 before writing them.
                cellStyle.DataFormat = formatNum.GetFormat("0.00%");
            }
            else if (Type == "USD")
            {
                cellStyle.DataFormat = formatNum.GetFormat("$0.00");
            }
            else if (Type == "CAD")
            {
                cellStyle.DataFormat = formatNum.GetFormat("C$0.00");
            }
            else if (Type == "MXN")
            {
                cellStyle.DataFormat = formatNum.GetFormat("M$0.00");
            }
            else if (Type == "AUD")
            {
                cellStyle.DataFormat = formatNum.GetFormat("A$0.00");
            }
            else if (Type == "GBP")
            {
                cellStyle.DataFormat = formatNum.GetFormat("￡0.00");
            }
            else if (Type == "EUR")
            {
                cellStyle.DataFormat = formatNum.GetFormat("€0.00");
            }
            else if (Type == "JPY")
            {
                cellStyle.DataFormat = formatNum.GetFormat("￥0.00");
            }
            else if (Type == "INR")
            {
                cellStyle.DataFormat = formatNum.GetFormat("₹0.00");
            }
            else if (Type == "AED")
            {
                // AED and SAR use letter prefixes rather than a symbol; SAR is written as
                // "SAR0.00" here, not with the symbol GetSymbolOfCurrency returns.
                cellStyle.DataFormat = formatNum.GetFormat("AED0.00");
            }
            else if (Type == "CDN")
            {
                cellStyle.DataFormat = formatNum.GetFormat("C$0.00");
            }
            else if (Type == "RMB")
            {
                cellStyle.DataFormat = formatNum.GetFormat("￥0.00");
            }
            else if (Type == "SEK")
            {
                cellStyle.DataFormat = formatNum.GetFormat("Kr0.00");
            }
            else if (Type == "SAR")
            {
                cellStyle.DataFormat = formatNum.GetFormat("SAR0.00");
            }
            else if (Type == "PLN")
            {
                cellStyle.DataFormat = formatNum.GetFormat("zł0.00");
            }

            // The caller's working style is modified in place, so the caller must copy the format
            // onward before the next cell resets it.
            return cellStyle;
        }

        /// <summary>
        /// Returns one workbook style per distinct DataFormat index, creating and caching it on
        /// first use. The working style is changed for every cell. If it were attached directly,
        /// every cell holding it would show whatever format was set last. Sharing also keeps the
        /// workbook from gaining a new style for each cell.
        /// </summary>
        private static ICellStyle GetSharedCellStyle(IWorkbook workbook, Dictionary<short, ICellStyle> styleCache, ICellStyle cellStyle)
        {
            ICellStyle shared;
            // The cache key is the format index only. Two cells with "$0.00" get the same style
            // object, and a later "0.00%" cell gets a second one.
            if (!styleCache.TryGetValue(cellStyle.DataFormat, out shared))
            {
                shared = workbook.CreateCellStyle();
                // Only the number format is copied; fonts, borders and fills on the working style
                // do not reach the shared style.
                shared.DataFormat = cellStyle.DataFormat;
                styleCache[cellStyle.DataFormat] = shared;
            }
            return shared;
        }



        /// <summary>
        /// Builds one workbook in memory with one sheet per ExportData entry, named by the entry's
        /// key. Row 0 holds column names, and each data row i is written to sheet row i + 1. For
        /// every cell, the rules pick a format type, some columns are translated through
        /// TransDataList, and values are typed by column DataType. Any exception is rethrown to the
        /// caller.
        /// </summary>
        public static Stream ExportToExcel(ExportExcelInputDto input)
        {
            int i = 0;
            int j = 0;
            IWorkbook workbook = null;
            ISheet sheet = null;
            try
            {
                // IsExcel2007 selects the .xlsx format (XSSF); otherwise the legacy .xls format
                // (HSSF) is built.
                if (input.IsExcel2007)
                {
                    workbook = new XSSFWorkbook();
                }
                else
                {
                    workbook = new HSSFWorkbook();
                }
                // One cache serves all sheets, because styles belong to the workbook, not to a
                // sheet.
                var styleCache = new Dictionary<short, ICellStyle>();
                // A single working style is reused for every cell. It only collects a format
                // before GetSharedCellStyle swaps it for a cached style.
                ICellStyle workStyle = workbook.CreateCellStyle();
                foreach (var item in input.ExportData)
                {
                    // The dictionary key becomes the sheet name, so it must be valid as an Excel
                    // sheet name.
                    sheet = workbook.CreateSheet(item.Key);
                    IRow row0 = sheet.CreateRow(0);

                    // The header row takes column names in column order, and data cells use the
                    // same index j, so headers and values line up.
                    for (j = 0; j < item.Value.Columns.Count; j++)
                    {
                        row0.CreateCell(j).SetCellValue(item.Value.Columns[j].ColumnName);
                    }

                    // k always equals i + 1, because sheet row 0 is taken by the headers.
                    int k = 1;
                    // Serves only as the out target of the TryParse checks; its value is never
                    // read.
                    decimal resDecimal = 0;
                    // i is the zero-based data row index, the one row rules compare against; the
                    // header row is not counted.
                    for (i = 0; i < item.Value.Rows.Count; i++)
                    {
                        IRow row;
                        row = sheet.CreateRow(k);
                        for (j = 0; j < item.Value.Columns.Count; j++)
                        {
                            // One working style is reset for every cell, and cells that end with
                            // the same format share one workbook style. The style is
                            // attached only when some rule sets Type, so unmatched cells keep the
                            // workbook default.
                            ICellStyle cellStyle = workStyle;//储存样式
                            // Index 0 is Excel's built-in General format, so a cell that no rule
                            // matches starts unformatted. Without this reset, it would inherit the
                            // previous cell's format.
                            cellStyle.DataFormat = 0;
                            // Type stays empty unless some rule matches and assigns one; an empty
                            // Type means no style is attached below.
                            string Type = "";


                            // GetFormat on this format table returns an index for a format string,
                            // which GetCellStyleByType stores on the style.
                            IDataFormat formatNum = workbook.CreateDataFormat(); //创建数值格式
                            // Every rule is checked, and each matching rule overwrites cellStyle
                            // and Type, so the last matching rule in list order wins.
                            if (input.ExportRuleList != null && input.ExportRuleList.Count > 0)
                            {


                                foreach (var ruleItem in input.ExportRuleList)
                                {
                                    var ruleFlag = true;
                                    if (ruleItem.IsRowRule)
                                    {
                                        // The row range is inclusive and zero-based over data
                                        // rows. RowStart 0 and RowEnd 4 cover the first five data
                                        // rows, which are sheet rows 1 to 5.
                                        if (i < ruleItem.RowStart || i > ruleItem.RowEnd)
                                        {
                                            ruleFlag = false;
                                        }
                                    }
                                    if (ruleFlag && ruleItem.IsColumnRule)
                                    {
                                        // The column range is likewise inclusive and zero-based;
                                        // ColumnStart 2 and ColumnEnd 2 limit the rule to the
                                        // third column.
                                        if (j < ruleItem.ColumnStart || j > ruleItem.ColumnEnd)
                                        {
                                            ruleFlag = false;
                                        }

                                    }
                                    // A non-null name list limits the rule to columns listed by
                                    // name. This check runs even after the range checks have
                                    // failed, which does not change the outcome.
                                    if (ruleItem.ThisColumnNameList != null && !ruleItem.ThisColumnNameList.Contains(item.Value.Columns[j].ColumnName))
                                    {
                                        ruleFlag = false;
                                    }

                                    // All where-conditions must hold (logical AND). Any failing
                                    // condition clears ruleFlag, and later conditions cannot set
                                    // it back.
                                    if (ruleFlag && ruleItem.WhereList != null && ruleItem.WhereList.Count > 0)
                                    {
                                        foreach (var where in ruleItem.WhereList)
                                        {
                                            if (where.IsNum)
                                            {
                                                // Both the cell text and ColumnValue must parse as
                                                // decimals, or the condition fails. Cell "12.5" with
                                                // ">" and "10" passes, because 12.5 is greater than
                                                // 10. A blank cell fails every numeric condition.
                                                if (!decimal.TryParse(item.Value.Rows[i][where.ColumnName]?.ToString(), out resDecimal) || !decimal.TryParse(where.ColumnValue, out resDecimal))
                                                {
                                                    ruleFlag = false;
                                                }
                                                else
                                                {
                                                    // Each branch clears the flag when its comparison
                                                    // does not hold. An EqualType not listed here clears
                                                    // nothing, so such a condition always passes.
                                                    if (where.EqualType == "=")
                                                    {
                                                        if (decimal.Parse((item.Value.Rows[i][where.ColumnName])?.ToString()) != decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "!=")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) == decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == ">")
                                                    {
                                                        // The branch tests the opposite of ">": with
                                                        // ColumnValue 10, a cell of 10 fails and 10.01
                                                        // passes.
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) <= decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == ">=")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) < decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "<")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) >= decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "<=")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) > decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // A blank cell or a blank ColumnValue fails every
                                                // text condition, including "!=".
                                                if (string.IsNullOrEmpty(item.Value.Rows[i][where.ColumnName]?.ToString()) || string.IsNullOrEmpty(where.ColumnValue))
                                                {
                                                    ruleFlag = false;
                                                }
                                                else
                                                {
                                                    if (where.EqualType == "=")
                                                    {
                                                        // Text equality is exact and case-sensitive: "Abc"
                                                        // does not equal "abc". A value with surrounding
                                                        // spaces also does not equal the trimmed text.
                                                        if (item.Value.Rows[i][where.ColumnName]?.ToString() != (where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "!=")
                                                    {
                                                        if (item.Value.Rows[i][where.ColumnName]?.ToString() == (where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "包含")
                                                    {
                                                        // "包含" passes when the cell text contains
                                                        // ColumnValue, using case-sensitive ordinal
                                                        // matching.
                                                        if (!item.Value.Rows[i][where.ColumnName].ToString().Contains(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "被包含")
                                                    {
                                                        // "被包含" reverses the test: it passes when
                                                        // ColumnValue contains the cell text. Cell "B" with
                                                        // ColumnValue "ABC" passes.
                                                        if (!where.ColumnValue.Contains(item.Value.Rows[i][where.ColumnName].ToString()))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    if (ruleFlag)
                                    {
                                        // With a reference column, the type comes from
                                        // CellStyleTypeDictionary, keyed by the text in another
                                        // column of the same row. This lets a currency column
                                        // drive the format of an amount column.
                                        if (ruleItem.HasReferenceColumn)
                                        {
                                            // If the reference text is not a key, the rule matched
                                            // but changes nothing, so an earlier rule's format and
                                            // Type stay in force.
                                            if (ruleItem.CellStyleTypeDictionary.Keys.Contains(item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()))
                                            {
                                                cellStyle = GetCellStyleByType(cellStyle, formatNum, ruleItem.CellStyleTypeDictionary[item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()]);
                                                Type = ruleItem.CellStyleTypeDictionary[item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()];
                                            }
                                        }
                                        else
                                        {
                                            // Without a reference column, the rule's fixed
                                            // CellStyleType is applied.
                                            cellStyle = GetCellStyleByType(cellStyle, formatNum, ruleItem.CellStyleType);
                                            Type = ruleItem.CellStyleType;
                                        }


                                    }



                                }

                            }
                            // The shared style is fetched only when a rule set a Type. When the
                            // last rule's type is one GetCellStyleByType ignores, the cache key is
                            // whatever format was set earlier, or General.
                            if (!string.IsNullOrEmpty(Type))
                            {
                                cellStyle = GetSharedCellStyle(workbook, styleCache, cellStyle);
                            }
                            // Listed columns hold comma-separated keys that are replaced by
                            // TransDataList values. Translated cells never get a style, even when
                            // a rule matched them.
                            if (input.NeedTransColumnList != null && input.NeedTransColumnList.Contains(item.Value.Columns[j].ColumnName))
                            {
                                // DBNull and "" both produce an empty cell.
                                if (string.IsNullOrEmpty(item.Value.Rows[i][j].ToString()))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    // Whitespace-only text trims to "", skips the translation
                                    // block, and is written as an empty string.
                                    var UserIds = item.Value.Rows[i][j].ToString().Trim();
                                    if (!string.IsNullOrEmpty(UserIds))
                                    {
                                        // Each comma-separated part is translated alone. "1, 2,9"
                                        // gives the parts "1", " 2" and "9", and each is trimmed
                                        // only for matching.
                                        var list = UserIds.Split(',').ToList();
                                        var strRes = "";
                                        foreach (var itemLister in list)
                                        {

                                            // With a null or empty TransDataList, no part is
                                            // appended, so the cell is written as "".
                                            if (input.TransDataList != null && input.TransDataList.Count > 0)
                                            {
                                                // Matching is exact after trimming both sides, and
                                                // the first matching entry wins.
                                                var itemres = input.TransDataList.Where(x => x.Name.Trim() == itemLister.Trim()).FirstOrDefault();
                                                if (input.IsNeedToLower)
                                                {
                                                    // With IsNeedToLower, this case-insensitive lookup
                                                    // replaces the exact one above, so "ABC" matches a
                                                    // Name of "abc".
                                                    itemres = input.TransDataList.Where(x => x.Name.Trim().ToLower() == itemLister.Trim().ToLower()).FirstOrDefault();
                                                }
                                                if (itemres != null)
                                                {
                                                    // Values are joined with commas. With 1→A and 2→B,
                                                    // "1, 2,9" becomes "A,B" when 9 has no match.
                                                    strRes += string.IsNullOrEmpty(strRes) ? itemres.Value : "," + itemres.Value;
                                                }
                                                else if (input.IsShowResignedEmployeeName)
                                                {
                                                    // With IsShowResignedEmployeeName, an unmatched part
                                                    // is kept as written, untrimmed, so the example
                                                    // gives "A,B,9"; otherwise it is dropped.
                                                    strRes += string.IsNullOrEmpty(strRes) ? itemLister : "," + itemLister;
                                                }
                                            }

                                        }
                                        // The translated string replaces the raw keys, so
                                        // unmatched keys vanish unless the flag above keeps them.
                                        UserIds = strRes;

                                    }
                                    row.CreateCell(j).SetCellValue(UserIds);
                                }
                            }
                            else if (item.Value.Columns[j].DataType == typeof(System.Int32))
                            {
                                // The text of the value is used, so DBNull becomes "" and produces
                                // an empty cell.
                                var value = item.Value.Rows[i][j].ToString();
                                if (string.IsNullOrEmpty(value))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    // Int32 values are written as numbers, so Excel can sum them;
                                    // the cell gets the rule's style only if Type is set.
                                    row.CreateCell(j).SetCellValue(int.Parse(value));
                                    if (!string.IsNullOrEmpty(Type))
                                    {
                                        row.Cells[j].CellStyle = cellStyle;
                                    }
                                }
                            }
                            else if (item.Value.Columns[j].DataType == typeof(System.Decimal) || item.Value.Columns[j].DataType == typeof(System.Double))
                            {
                                var value = item.Value.Rows[i][j].ToString();
                                if (string.IsNullOrEmpty(value))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    // Under the percentage type, 12.5 is written as 0.125, which
                                    // "0.00%" displays as 12.50%.
                                    if (Type == "百分比")
                                    {
                                        row.CreateCell(j).SetCellValue(double.Parse(value) / 100);
                                    }
                                    else
                                    {
                                        // Decimal values pass through double, so digits beyond
                                        // double precision are lost in the sheet.
                                        row.CreateCell(j).SetCellValue(double.Parse(value));
                                    }
                                    if (!string.IsNullOrEmpty(Type))
                                    {
                                        row.Cells[j].CellStyle = cellStyle;
                                    }

                                }
                            }
                            else
                            {
                                // All other column types, including dates, are written as their
                                // ToString() text, so Excel treats them as text, not numbers or
                                // dates.
                                row.CreateCell(j).SetCellValue(item.Value.Rows[i][j].ToString());
                                if (!string.IsNullOrEmpty(Type))
                                {
                                    row.Cells[j].CellStyle = cellStyle;
                                }
                            }
                        }
                        // k advances once per data row, in step with i.
                        k++;
                    }
                }

                // The flag is cleared while the workbook writes and set again before the stream is
                // returned. The position is rewound to 0 so the caller reads the file from its
                // start.
                var ms = new NpoiMemoryStream();
                ms.AllowClose = false;
                workbook.Write(ms);
                ms.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                ms.AllowClose = true;
                return ms;
            }
            catch (Exception e)
            {
                throw e;
            }


        }






        /// <summary>
        /// Writes one .xlsx file per ExportData entry into FilePath, each with a single sheet named
        /// by the entry's key. It then zips those files into FullFilePath and returns the zip's
        /// FileStream, rewound and still open. Cell rules, translation and typing match
        /// ExportToExcel. The caller must dispose the returned stream.
        /// </summary>
        public static FileStream ExportToExcelZip(ExportExcelInputDto input)
        {
            int i = 0;
            int j = 0;
            try
            {
                // FullFilePath is the zip's own path, separate from the FilePath folder where the
                // workbooks are written.
                var zippath = input.FullFilePath;
                var filesPath = new List<string>();
                FileStream objFileStream = null;
                foreach (var item in input.ExportData)
                {
                    // Each entry gets its own workbook, so each file in the zip holds exactly one
                    // sheet.
                    IWorkbook workbook = null;
                    ISheet sheet = null;


                    if (input.IsExcel2007)
                    {
                        workbook = new XSSFWorkbook();
                    }
                    else
                    {
                        workbook = new HSSFWorkbook();
                    }

                    sheet = workbook.CreateSheet(item.Key);
                    // The cache is created per workbook, because a style from one workbook cannot
                    // be used in another.
                    var styleCache = new Dictionary<short, ICellStyle>();
                    ICellStyle workStyle = workbook.CreateCellStyle();
                    IRow row0 = sheet.CreateRow(0);

                    for (j = 0; j < item.Value.Columns.Count; j++)
                    {
                        row0.CreateCell(j).SetCellValue(item.Value.Columns[j].ColumnName);
                    }

                    int k = 1;
                    decimal resDecimal = 0;
                    for (i = 0; i < item.Value.Rows.Count; i++)
                    {
                        IRow row;
                        row = sheet.CreateRow(k);
                        for (j = 0; j < item.Value.Columns.Count; j++)
                        {
                            ICellStyle cellStyle = workStyle;//储存样式
                            cellStyle.DataFormat = 0;
                            string Type = "";

                            IDataFormat formatNum = workbook.CreateDataFormat(); //创建数值格式
                            if (input.ExportRuleList != null && input.ExportRuleList.Count > 0)
                            {

                                // The rule evaluation below works as in ExportToExcel: it uses
                                // inclusive zero-based ranges, ANDed conditions, and the last
                                // matching rule wins.
                                foreach (var ruleItem in input.ExportRuleList)
                                {
                                    var ruleFlag = true;
                                    if (ruleItem.IsRowRule)
                                    {
                                        if (i < ruleItem.RowStart || i > ruleItem.RowEnd)
                                        {
                                            ruleFlag = false;
                                        }
                                    }
                                    if (ruleFlag && ruleItem.IsColumnRule)
                                    {
                                        if (j < ruleItem.ColumnStart || j > ruleItem.ColumnEnd)
                                        {
                                            ruleFlag = false;
                                        }

                                    }
                                    if (ruleItem.ThisColumnNameList != null && !ruleItem.ThisColumnNameList.Contains(item.Value.Columns[j].ColumnName))
                                    {
                                        ruleFlag = false;
                                    }
                                    // This omits the Count check in ExportToExcel, but an empty
                                    // WhereList loops zero times, so the result is the same.
                                    if (ruleFlag && ruleItem.WhereList != null)
                                    {
                                        foreach (var where in ruleItem.WhereList)
                                        {
                                            if (where.IsNum)
                                            {
                                                if (!decimal.TryParse(item.Value.Rows[i][where.ColumnName]?.ToString(), out resDecimal) || !decimal.TryParse(where.ColumnValue, out resDecimal))
                                                {
                                                    ruleFlag = false;
                                                }
                                                else
                                                {
                                                    if (where.EqualType == "=")
                                                    {
                                                        if (decimal.Parse((item.Value.Rows[i][where.ColumnName])?.ToString()) != decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "!=")
                                                    {
                                                        if (decimal.Parse((item.Value.Rows[i][where.ColumnName])?.ToString()) == decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == ">")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) <= decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == ">=")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) < decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "<")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) >= decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "<=")
                                                    {
                                                        if (decimal.Parse(item.Value.Rows[i][where.ColumnName]?.ToString()) > decimal.Parse(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                if (string.IsNullOrEmpty(item.Value.Rows[i][where.ColumnName]?.ToString()) || string.IsNullOrEmpty(where.ColumnValue))
                                                {
                                                    ruleFlag = false;
                                                }
                                                else
                                                {
                                                    if (where.EqualType == "=")
                                                    {
                                                        if (item.Value.Rows[i][where.ColumnName]?.ToString() != (where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "!=")
                                                    {
                                                        if (item.Value.Rows[i][where.ColumnName]?.ToString() == (where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "包含")
                                                    {
                                                        if (!item.Value.Rows[i][where.ColumnName].ToString().Contains(where.ColumnValue))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                    else if (where.EqualType == "被包含")
                                                    {
                                                        if (!where.ColumnValue.Contains(item.Value.Rows[i][where.ColumnName].ToString()))
                                                        {
                                                            ruleFlag = false;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    if (ruleFlag)
                                    {
                                        if (ruleItem.HasReferenceColumn)
                                        {
                                            if (ruleItem.CellStyleTypeDictionary.Keys.Contains(item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()))
                                            {
                                                cellStyle = GetCellStyleByType(cellStyle, formatNum, ruleItem.CellStyleTypeDictionary[item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()]);
                                                Type = ruleItem.CellStyleTypeDictionary[item.Value.Rows[i][ruleItem.ReferenceColumnName]?.ToString()];
                                            }
                                        }
                                        else
                                        {
                                            cellStyle = GetCellStyleByType(cellStyle, formatNum, ruleItem.CellStyleType);
                                            Type = ruleItem.CellStyleType;
                                        }


                                    }




                                }

                            }
                            if (!string.IsNullOrEmpty(Type))
                            {
                                cellStyle = GetSharedCellStyle(workbook, styleCache, cellStyle);
                            }

                            // Translation works as in ExportToExcel: parts split on commas are
                            // matched trimmed, optionally case-insensitively, and unmatched parts
                            // are dropped unless IsShowResignedEmployeeName is set.
                            if (input.NeedTransColumnList != null && input.NeedTransColumnList.Contains(item.Value.Columns[j].ColumnName))
                            {
                                if (string.IsNullOrEmpty(item.Value.Rows[i][j].ToString()))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    var UserIds = item.Value.Rows[i][j].ToString().Trim();
                                    if (!string.IsNullOrEmpty(UserIds))
                                    {
                                        var list = UserIds.Split(',').ToList();
                                        var strRes = "";
                                        foreach (var itemLister in list)
                                        {

                                            if (input.TransDataList != null && input.TransDataList.Count > 0)
                                            {
                                                var itemres = input.TransDataList.Where(x => x.Name.Trim() == itemLister.Trim()).FirstOrDefault();
                                                if (input.IsNeedToLower)
                                                {
                                                    itemres = input.TransDataList.Where(x => x.Name.Trim().ToLower() == itemLister.Trim().ToLower()).FirstOrDefault();
                                                }
                                                if (itemres != null)
                                                {
                                                    strRes += string.IsNullOrEmpty(strRes) ? itemres.Value : "," + itemres.Value;
                                                }
                                                else if (input.IsShowResignedEmployeeName)
                                                {
                                                    strRes += string.IsNullOrEmpty(strRes) ? itemLister : "," + itemLister;
                                                }
                                            }

                                        }
                                        UserIds = strRes;

                                    }
                                    row.CreateCell(j).SetCellValue(UserIds);
                                }
                            }
                            else if (item.Value.Columns[j].DataType == typeof(System.Int32))
                            {
                                var value = item.Value.Rows[i][j].ToString();
                                if (string.IsNullOrEmpty(value))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    row.CreateCell(j).SetCellValue(int.Parse(value));
                                    if (!string.IsNullOrEmpty(Type))
                                    {
                                        row.Cells[j].CellStyle = cellStyle;
                                    }
                                }
                            }
                            else if (item.Value.Columns[j].DataType == typeof(System.Decimal) || item.Value.Columns[j].DataType == typeof(System.Double))
                            {
                                var value = item.Value.Rows[i][j].ToString();
                                if (string.IsNullOrEmpty(value))
                                {
                                    row.CreateCell(j);
                                }
                                else
                                {
                                    // The percentage type divides by 100 before writing, as in
                                    // ExportToExcel.
                                    if (Type == "百分比")
                                    {
                                        row.CreateCell(j).SetCellValue(double.Parse(value) / 100);
                                    }
                                    else
                                    {
                                        row.CreateCell(j).SetCellValue(double.Parse(value));
                                    }
                                    if (!string.IsNullOrEmpty(Type))
                                    {
                                        row.Cells[j].CellStyle = cellStyle;
                                    }

                                }
                            }
                            else
                            {
                                row.CreateCell(j).SetCellValue(item.Value.Rows[i][j].ToString());
                                if (!string.IsNullOrEmpty(Type))
                                {
                                    row.Cells[j].CellStyle = cellStyle;
                                }
                            }
                        }
                        k++;
                    }


                    // FilePath is joined by plain concatenation, so it must end with a directory
                    // separator for the file to land inside that folder. The extension is always
                    // .xlsx, whichever format IsExcel2007 selected.
                    var newFilePath = input.FilePath + item.Key + ".xlsx";
                    // The folder is created on first use, so a missing FilePath does not fail the
                    // export.
                    if (!Directory.Exists(input.FilePath))
                    {
                        Directory.CreateDirectory(input.FilePath);
                    }
                    filesPath.Add(newFilePath);
                    // File.Create overwrites an existing file, so an export whose name repeats a
                    // key replaces the earlier file.
                    objFileStream = File.Create(newFilePath);

                    workbook.Write(objFileStream);
                    // Each file is closed before the next workbook is built, so the zip step can
                    // reopen it for reading.
                    objFileStream.Close();

                }
                // The zip file is created only after every workbook file is on disk; an existing
                // file at FullFilePath is overwritten.
                var zipFileStream = File.Create(zippath);
                // Each workbook file below is read back and written to this stream as one
                // compressed entry.
                var objZipStream = new ZipOutputStream(zipFileStream);


                // Files are added in the order they were written, which follows the ExportData
                // enumeration order.
                foreach (var file in filesPath)
                {
                    if (String.IsNullOrEmpty(file))
                    {
                        throw new ArgumentException(file);
                    }
                    if (String.IsNullOrEmpty(zippath))
                    {
                        throw new ArgumentException(zippath);
                    }
                    if (!File.Exists(file))
                    {
                        throw new FileNotFoundException("指定要压缩的文件: " + file + " 不存在!");
                    }

                    try
                    {
                        //打开文件
                        using (FileStream objFileStream2 = File.OpenRead(file))
                        {
                            // The whole file is read into memory before compression. The entry
                            // takes the text after the last backslash, so a file under a backslash
                            // path is stored at the zip root. A path with no backslash is used in
                            // full, since LastIndexOf gives -1.
                            byte[] byteFile = new byte[objFileStream2.Length];
                            objFileStream2.Read(byteFile, 0, byteFile.Length);
                            objFileStream2.Close();
                            //文件实体
                            var objZipEntry = new ZipEntry(file.Substring(file.LastIndexOf("\\", StringComparison.Ordinal) + 1));
                            //添加一个文件实体到Zip流中
                            objZipStream.PutNextEntry(objZipEntry);
                            //定义压缩等级
                            objZipStream.SetLevel(5);
                            objZipStream.Write(byteFile, 0, byteFile.Length);
                        }
                    }
                    catch (IOException exc)
                    {
                        throw new System.IO.IOException(exc.Message);
                    }
                    catch (Exception exc)
                    {
                        throw new Exception(exc.Message);
                    }

                }
                // Finish writes the zip's central directory, which the archive needs before it can
                // be read.
                objZipStream.Finish();
                // With IsStreamOwner false, closing the zip stream leaves zipFileStream open, so
                // it can be rewound and returned.
                objZipStream.IsStreamOwner = false;
                objZipStream.Close();
                // The caller gets the stream positioned at its first byte. The workbook files stay
                // in FilePath after zipping.
                zipFileStream.Seek(0, SeekOrigin.Begin);

                // The returned FileStream keeps the zip file open until the caller disposes it.
                return zipFileStream;

            }
            catch (Exception e)
            {
                throw e;
            }


        }
    }


}
