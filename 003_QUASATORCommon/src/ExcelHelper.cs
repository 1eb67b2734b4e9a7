/*
 * Moves tabular data between DataTable objects and spreadsheet or delimited-text files, and
 * streams tables to an ASP.NET response as HTML that the browser hands to Excel. The OLE DB
 * routines share two private helpers: QuoteIdentifier brackets each sheet and column name put into
 * SQL, and BuildConnectionString assembles the Jet or ACE connection string. Exports create a
 * sheet with Create Table and fill it with one parameterised Insert per row, while imports either
 * list sheets through the OLE DB schema and select from one, or read CSV and tab-separated text
 * line by line. The two-argument GetDataTableFromCSV empties a working directory through deletedir
 * and RemoveReadonlyAttribute once reading ends, and the SaveCSV pair write tables back out as
 * comma-separated text.
 */
using QUASATOR.Common.Excel;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QUASATOR.Common
{
    /// <summary>
    /// Excel帮助类
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// 导出excel文件
        /// </summary>
        /// <param name="dtData"></param>
        public static void DataTable1Excel(DataTable dtData)
        {
            //以字符流的形式下载文件
            HttpContext curContext = HttpContext.Current;
            System.IO.StringWriter stringWrite = null;
            HtmlTextWriter htmlWrite = null;

            // A null table produces nothing at all: no headers are set and the response is left
            // untouched.
            if (dtData != null)
            {
                // The body is an HTML table, but the Excel content type makes the browser offer it
                // to Excel rather than display it as a page.
                curContext.Response.ContentType = "application/vnd.ms-excel";
                // The body bytes are encoded as GB2312, and the meta tag written below declares
                // the same charset inside the HTML itself.
                curContext.Response.ContentEncoding = Encoding.GetEncoding("gb2312");
                curContext.Response.Charset = "utf-8";

                stringWrite = new System.IO.StringWriter();
                htmlWrite = new HtmlTextWriter(stringWrite);
                // A throwaway GridView is bound to the whole table view with paging off, so every
                // row lands in one rendered table rather than only the first page.
                GridView dgExport = new GridView();
                dgExport.DataSource = dtData.DefaultView;
                dgExport.AllowPaging = false;
                dgExport.DataBind();

                //下载到客户端
                dgExport.RenderControl(htmlWrite);
                // The rendered markup is captured in stringWrite first so it can be written as one
                // string directly after the meta tag.
                curContext.Response.Write("<meta http-equiv=\"Content-Type\" content=\"text/html;charset=gb2312\"/>" + stringWrite.ToString());
                // Response.End stops the request here, so nothing the page would render afterwards
                // is appended to the downloaded content.
                curContext.Response.End();
            }
        }
        /// <summary>
        /// 导出excel文件
        /// </summary>
        /// <param name="dtData"></param>
        public static void DataTable2Excel(DataTable dtData)
        {
            //以字符流的形式下载文件
            HttpContext curContext = HttpContext.Current;
            StringWriter stringWrite = null;
            HtmlTextWriter htmlWrite = null;

            // Same flow as DataTable1Excel, but with a UTF-8 body, an empty Charset, no meta tag,
            // and rendering through a DataGrid instead of a GridView.
            if (dtData != null)
            {
                curContext.Response.ContentType = "application/vnd.ms-excel";
                curContext.Response.ContentEncoding = Encoding.UTF8;
                curContext.Response.Charset = "";

                stringWrite = new System.IO.StringWriter();
                htmlWrite = new HtmlTextWriter(stringWrite);
                DataGrid dgExport = new DataGrid();
                dgExport.DataSource = dtData.DefaultView;
                dgExport.AllowPaging = false;
                dgExport.DataBind();

                //下载到客户端
                dgExport.RenderControl(htmlWrite);
                curContext.Response.Write(stringWrite.ToString());
                curContext.Response.End();
            }
        }
        /// <summary>
        /// 导出excel文件
        /// </summary>
        /// <param name="dtData"></param>
        public static void DataTable3Excel(DataTable dtData, string FileName)
        {
            //以字符流的形式下载文件
            HttpContext curContext = HttpContext.Current;

            StringWriter stringWrite = null;
            HtmlTextWriter htmlWrite = null;

            // Unlike the other two exports, this one adds a content-disposition attachment header,
            // so the browser saves the data as a download named after FileName; the name is
            // URL-encoded as UTF-8 and '.xls' appended, e.g. Q1 report becomes Q1+report.xls.
            if (dtData != null)
            {
                HttpUtility.UrlEncode(FileName, Encoding.UTF8);
                //注意编码
                curContext.Response.AddHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(FileName, Encoding.UTF8) + ".xls");
                curContext.Response.ContentType = "application/vnd.ms-excel";
                curContext.Response.ContentEncoding = System.Text.Encoding.UTF8;
                curContext.Response.Charset = "utf-8";

                stringWrite = new System.IO.StringWriter();
                htmlWrite = new HtmlTextWriter(stringWrite);
                GridView dgExport = new GridView();
                dgExport.DataSource = dtData.DefaultView;
                dgExport.AllowPaging = false;
                dgExport.DataBind();

                //下载到客户端
                dgExport.RenderControl(htmlWrite);
                curContext.Response.Write(stringWrite.ToString());
                curContext.Response.End();
            }
        }
        /// <summary>
        /// Writes Table into a new .xls workbook through the Jet 4.0 provider: a Create Table
        /// statement builds the sheet and its header row, then one parameterised Insert runs per
        /// data row on the same open connection. Returns true once every row is written; any
        /// failure surfaces as an exception rather than as false.
        /// </summary>
        public static bool OutputToExcel(DataTable Table, string ExcelFilePath)
        {
            // The target must not exist yet; the workbook is expected to come into being through
            // the Create Table below.
            if (File.Exists(ExcelFilePath))
            {
                throw new Exception("该文件已经存在！");
            }

            // A blank name or any casing of 'table' is replaced by Sheet1 on the caller's own
            // table object, so the rename outlives this call.
            if (Table.TableName.Trim().Length == 0 || Table.TableName.ToLower() == "table")
            {
                Table.TableName = "Sheet1";
            }

            int ColCount = Table.Columns.Count;
            int j = 0;
            // paras holds one parameter per column in column order; OLE DB binds '?' placeholders
            // by position, not by the '@' names, so this order must match the column list in the
            // Insert.
            System.Data.OleDb.OleDbParameter[] paras = new System.Data.OleDb.OleDbParameter[ColCount];
            string CreateTableScript = "Create Table " + QuoteIdentifier(Table.TableName) + "(";

            System.Data.OleDb.OleDbConnection MyCn = new System.Data.OleDb.OleDbConnection(BuildConnectionString("Microsoft.Jet.OLEDB.4.0", ExcelFilePath, "Excel 8.0"));
            System.Data.OleDb.OleDbCommand MyCMD = new System.Data.OleDb.OleDbCommand();

            // Columns whose type name is in this list become double columns in the sheet; every
            // other type, dates and booleans included, becomes varchar.
            System.Collections.ArrayList Columns = new System.Collections.ArrayList();
            Columns.Add("System.Decimal");
            Columns.Add("System.Double");
            Columns.Add("System.Int16");
            Columns.Add("System.Int32");
            Columns.Add("System.Int64");
            Columns.Add("System.Single");

            //Make SQL : Create Table([F1] varchar,[F2] double,[F3] varchar)
            foreach (DataColumn col in Table.Columns)
            {
                //如果是数字类型
                if (Columns.IndexOf(col.DataType.ToString()) >= 0)
                {
                    paras[j] = new System.Data.OleDb.OleDbParameter("@" + col.ColumnName, System.Data.OleDb.OleDbType.Double);
                    MyCMD.Parameters.Add(paras[j]);
                    // The last column closes the parenthesis instead of adding a comma; e.g. Id
                    // (Int32) and Name (String) yield Create Table [Sheet1]([Id] double,[Name]
                    // varchar).
                    if (j + 1 == ColCount)
                        CreateTableScript = CreateTableScript + QuoteIdentifier(col.ColumnName) + " double)";
                    else
                        CreateTableScript = CreateTableScript + QuoteIdentifier(col.ColumnName) + " double,";
                }
                else
                {
                    paras[j] = new System.Data.OleDb.OleDbParameter("@" + col.ColumnName, System.Data.OleDb.OleDbType.VarChar);
                    MyCMD.Parameters.Add(paras[j]);
                    if (j + 1 == ColCount)
                        CreateTableScript = CreateTableScript + QuoteIdentifier(col.ColumnName) + " varchar)";
                    else
                        CreateTableScript = CreateTableScript + QuoteIdentifier(col.ColumnName) + " varchar,";
                }
                j++;
            }

            //Create Excel File and Table Structure
            try
            {
                MyCMD.Connection = MyCn;
                MyCMD.CommandText = CreateTableScript;
                if (MyCn.State == ConnectionState.Closed)
                {
                    MyCn.Open();
                }
                // Running the Create Table makes the sheet with the column names as its header
                // row; the connection is left open for the inserts that follow.
                MyCMD.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            //Insert Table Datas;
            string SqlStrBase = "Insert into " + QuoteIdentifier(Table.TableName) + " (";
            string SqlStr1 = " Values (";
            string SqlStr = "";

            //Make SQL : Insert Into Table([column1],[column2],[column3]) Values(?,?,?) 
            for (int j1 = 0; j1 < ColCount; j1++)
            {
                // Builds both lists in one pass; for three columns a, b, c the result is Insert
                // into [Sheet1] ([a],[b],[c]) Values (?,?,?).
                if (j1 + 1 == ColCount)
                {
                    SqlStrBase = SqlStrBase + QuoteIdentifier(Table.Columns[j1].ColumnName) + ")";
                    SqlStr1 = SqlStr1 + "?)";
                }
                else
                {
                    SqlStrBase = SqlStrBase + QuoteIdentifier(Table.Columns[j1].ColumnName) + ",";
                    SqlStr1 = SqlStr1 + "?,";
                }
            }

            // The same command object and parameter collection are reused for every row; only the
            // parameter values change between executions.
            SqlStr = SqlStrBase + SqlStr1;

            //data insert into excel
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                for (int colNum = 0; colNum < ColCount; colNum++)
                {
                    //如果是数字类型且为空，则默认填0
                    if (paras[colNum].DbType == DbType.Double && Table.Rows[i][colNum].ToString().Trim() == "")
                    {
                        // A numeric column whose cell is empty, or DBNull (whose ToString is
                        // empty), is written as 0 rather than as an empty string.
                        paras[colNum].Value = 0;
                    }
                    else if (colNum == 7 || colNum == 8)
                    {
                        //如果文本超过200个字符则截取
                        string txtVal = Table.Rows[i][colNum].ToString().Trim();
                        // Only the columns at positions 7 and 8 are shortened: a value over 200
                        // characters keeps its first 25 and last 27 characters joined by '...', so
                        // a 300-character text becomes 25 + 3 + 27 = 55 characters; shorter values
                        // pass through trimmed.
                        if (txtVal.Length > 200)
                        {
                            txtVal = txtVal.Substring(0, 25) + "..." + txtVal.Substring(txtVal.Length - 27, 27);
                        }
                        paras[colNum].Value = txtVal;
                    }
                    else
                    {
                        // Every other value, numeric ones included, is passed as its trimmed
                        // string form.
                        paras[colNum].Value = Table.Rows[i][colNum].ToString().Trim();
                    }
                }
                try
                {
                    MyCMD.CommandText = SqlStr;
                    MyCMD.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // On a failed insert the connection is closed and the original exception
                    // rethrown with its stack intact; rows already inserted are not rolled back by
                    // this code.
                    MyCn.Close();
                    throw;
                }
            }

            //Close Connection  
            try
            {
                if (MyCn.State == ConnectionState.Open)
                {
                    MyCn.Close();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return true;
        }
        /// <summary>
        /// Same export as the other overload, but only for the DataColumn objects listed in
        /// Columns, in list order. Each column's Caption names the sheet column and is also the key
        /// used to read the cell, so every Caption must match a ColumnName of Table.
        /// </summary>
        public static bool OutputToExcel(DataTable Table, System.Collections.ArrayList Columns, string ExcelFilePath)
        {
            if (File.Exists(ExcelFilePath))
            {
                throw new Exception("该文件已经存在！");
            }

            // A list longer than the table is cut back to the table's column count; this trims the
            // caller's own ArrayList.
            if (Columns.Count > Table.Columns.Count)
            {
                Columns.RemoveRange(Table.Columns.Count, Columns.Count - Table.Columns.Count);
            }

            DataColumn dc = new DataColumn();
            // Entries that cannot be cast to DataColumn are removed from the list, which again
            // changes the caller's ArrayList.
            for (int iii = 0; iii < Columns.Count; iii++)
            {
                try
                {
                    dc = (DataColumn)Columns[iii];
                }
                catch (Exception)
                {
                    Columns.RemoveAt(iii);
                }
            }

            if (Table.TableName.Trim().Length == 0 || Table.TableName.ToLower() == "table")
            {
                Table.TableName = "Sheet1";
            }

            // From here ColCount and paras follow the cleaned list, not Table.Columns.
            int ColCount = Columns.Count;
            System.Data.OleDb.OleDbParameter[] paras = new System.Data.OleDb.OleDbParameter[ColCount];
            string CreateTableScript = "Create Table " + QuoteIdentifier(Table.TableName) + "(";

            System.Data.OleDb.OleDbConnection MyCn = new System.Data.OleDb.OleDbConnection(BuildConnectionString("Microsoft.Jet.OLEDB.4.0", ExcelFilePath, "Excel 8.0"));
            System.Data.OleDb.OleDbCommand MyCMD = new System.Data.OleDb.OleDbCommand();

            ArrayList arrayLst = new ArrayList();
            arrayLst.Add("System.Decimal");
            arrayLst.Add("System.Double");
            arrayLst.Add("System.Int16");
            arrayLst.Add("System.Int32");
            arrayLst.Add("System.Int64");
            arrayLst.Add("System.Single");

            dc = new DataColumn();
            //Make SQL : Create Table([F1] varchar,[F2] double,[F3] varchar)
            for (int j = 0; j < ColCount; j++)
            {
                dc = (DataColumn)Columns[j];

                // Type names are trimmed before the lookup; the numeric set is the same as in the
                // other overload, giving Double or VarChar columns named by Caption.
                if (arrayLst.IndexOf(dc.DataType.ToString().Trim()) >= 0)
                {
                    paras[j] = new System.Data.OleDb.OleDbParameter("@" + dc.Caption.Trim(), System.Data.OleDb.OleDbType.Double);
                    MyCMD.Parameters.Add(paras[j]);
                    if (j + 1 == ColCount)
                        CreateTableScript = CreateTableScript + QuoteIdentifier(dc.Caption.Trim()) + " Double)";
                    else
                        CreateTableScript = CreateTableScript + QuoteIdentifier(dc.Caption.Trim()) + " Double,";
                }
                else
                {
                    paras[j] = new System.Data.OleDb.OleDbParameter("@" + dc.Caption.Trim(), System.Data.OleDb.OleDbType.VarChar);
                    MyCMD.Parameters.Add(paras[j]);
                    if (j + 1 == ColCount)
                        CreateTableScript = CreateTableScript + QuoteIdentifier(dc.Caption.Trim()) + " VarChar)";
                    else
                        CreateTableScript = CreateTableScript + QuoteIdentifier(dc.Caption.Trim()) + " VarChar,";
                }
            }

            //Create Excel File and Table Structure
            try
            {
                MyCMD.Connection = MyCn;
                MyCMD.CommandText = CreateTableScript;
                if (MyCn.State == ConnectionState.Closed)
                {
                    MyCn.Open();
                }
                MyCMD.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            //Insert Table Datas;
            string SqlStrBase = "Insert into " + QuoteIdentifier(Table.TableName) + " (";
            string SqlStr1 = " Values (";
            string SqlStr = "";

            //Make SQL : Insert Into Table([column1],[column2],[column3]) Values(?,?,?) 
            for (int j = 0; j < ColCount; j++)
            {
                if (j + 1 == ColCount)
                {
                    SqlStrBase = SqlStrBase + QuoteIdentifier(Columns[j].ToString().Trim()) + ")";
                    SqlStr1 = SqlStr1 + "?)";
                }
                else
                {
                    SqlStrBase = SqlStrBase + QuoteIdentifier(Columns[j].ToString().Trim()) + ",";
                    SqlStr1 = SqlStr1 + "?,";
                }
            }

            SqlStr = SqlStrBase + SqlStr1;
            DataColumn dcs = new DataColumn();
            //data insert into excel
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                for (int j = 0; j < ColCount; j++)
                {
                    dcs = (DataColumn)Columns[j];
                    if (paras[j].DbType == DbType.Double && Table.Rows[i][dcs.Caption].ToString().Trim() == "")
                    {
                        // Cells are fetched by Caption; an empty numeric cell becomes 0 as in the
                        // other overload, and long text is not shortened here.
                        paras[j].Value = 0;
                    }
                    else
                    {
                        paras[j].Value = Table.Rows[i][dcs.Caption].ToString().Trim();
                    }
                }
                try
                {
                    MyCMD.CommandText = SqlStr;
                    MyCMD.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // As above, the connection is closed before the exception is rethrown
                    // unchanged.
                    MyCn.Close();
                    throw;
                }
            }

            //Close Connection  
            try
            {
                if (MyCn.State == ConnectionState.Open)
                {
                    MyCn.Close();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return true;
        }
        /// <summary>
        /// Lists the sheet names of an .xls file from the OLE DB Tables schema; a missing file
        /// gives an empty list, not an error.
        /// </summary>
        public static ArrayList GetExcelTables(string ExcelFileName)
        {
            DataTable dtbl = new DataTable();
            ArrayList myReturns = new ArrayList();
            if (File.Exists(ExcelFileName))
            {
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(BuildConnectionString("Microsoft.Jet.OLEDB.4.0", ExcelFileName, "Excel 8.0")))
                {
                    try
                    {
                        myConn.Open();
                        // The restriction array filters only on TABLE_TYPE 'TABLE'; catalog,
                        // schema and name are left open.
                        dtbl = myConn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    }
                    catch (Exception ex)
                    {
                        throw (ex);
                    }

                    int TableCounts = dtbl.Rows.Count;
                    for (int i = 0; i < TableCounts; i++)
                    {
                        // Column 2 of the schema row is TABLE_NAME; trailing '$' characters
                        // marking a worksheet are stripped, e.g. Sheet1$ gives Sheet1, and a name
                        // already in the list is not added twice.
                        string s = dtbl.Rows[i][2].ToString().Trim().TrimEnd(new char[] { '$' });
                        if (myReturns.IndexOf(s) < 0)
                        {
                            myReturns.Add(s);
                        }
                    }

                }
            }
            return myReturns;
        }

        /// <summary>
        /// Reads one sheet into a new DataTable; a missing file throws before any connection is
        /// made.
        /// </summary>
        public static DataTable InputFromExcel(string ExcelFilePath, string TableName)
        {
            if (!File.Exists(ExcelFilePath))
            {
                throw new Exception("Excel文件不存在！");
            }

            ArrayList Tables = new ArrayList();
            Tables = GetExcelTables(ExcelFilePath);
            // A TableName not among the sheets falls back to the first sheet listed; if no sheets
            // are found, the given name is used as it is.
            if (Tables.Count > 0 && Tables.IndexOf(TableName) < 0)
            {
                TableName = Tables[0].ToString().Trim();
            }

            DataTable dtbl = new DataTable();
            System.Data.OleDb.OleDbConnection MyCn = new System.Data.OleDb.OleDbConnection(BuildConnectionString("Microsoft.Jet.OLEDB.4.0", ExcelFilePath, "Excel 8.0"));
            // The '$' suffix is appended before quoting, so TableName is the bare sheet name, e.g.
            // Sheet1 becomes select * from [Sheet1$].
            System.Data.OleDb.OleDbDataAdapter MyCmd = new System.Data.OleDb.OleDbDataAdapter(new System.Data.OleDb.OleDbCommand("select * from " + QuoteIdentifier(TableName + "$"), MyCn));
            try
            {
                if (MyCn.State == ConnectionState.Closed)
                {
                    MyCn.Open();
                }
                MyCmd.Fill(dtbl);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                // The finally block closes the connection whether Fill succeeds or throws.
                if (MyCn.State == ConnectionState.Open)
                {
                    MyCn.Close();
                }
            }
            return dtbl;
        }
        /// <summary>
        /// Returns the column names of one table from the OLE DB Columns schema, or an empty list
        /// when the file does not exist.
        /// </summary>
        public static ArrayList GetExcelTableColumns(string ExcelFileName, string TableName)
        {
            System.Data.DataTable dtbl = new DataTable();
            ArrayList myReturns = new ArrayList();
            if (File.Exists(ExcelFileName))
            {
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(BuildConnectionString("Microsoft.Jet.OLEDB.4.0", ExcelFileName, "Excel 8.0")))
                {
                    myConn.Open();
                    // TableName restricts TABLE_NAME exactly as given; unlike InputFromExcel no
                    // '$' is added here, so the caller passes the name as the provider stores it.
                    dtbl = myConn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, new object[] { null, null, TableName, null });

                    int TableCounts = dtbl.Rows.Count;
                    for (int i = 0; i < TableCounts; i++)
                    {
                        string s = dtbl.Rows[i]["Column_Name"].ToString().Trim();
                        myReturns.Add(s);
                    }
                }
            }
            return myReturns;
        }
        /// <summary>
        /// Passes pathname to NPOIHelper.ExcelToDataTable and returns its table; any exception is
        /// rethrown to the caller.
        /// </summary>
        public static DataTable GetDataTable(string pathname, string path)
        {
            DataTable firstDt = new DataTable();
            try
            {
                return NPOIHelper.ExcelToDataTable(pathname);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Reads a delimited text file through the ACE text driver: pathname is the folder used as
        /// data source and fileName is the file queried as a table, with its first line taken as
        /// column headers (HDR=Yes).
        /// </summary>
        public static DataTable GetDataTableCSV(string pathname, string fileName)
        {
            DataTable firstDt = new DataTable();
            try
            {
                string connectionString = BuildConnectionString("Microsoft.ACE.OLEDB.12.0", pathname, "Text;HDR=Yes;FMT=Delimited;");
                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connectionString))
                {
                    conn.Open();
                    // The adapter is built from the connection string, so it opens and closes a
                    // connection of its own for Fill.
                    System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM " + QuoteIdentifier(fileName), connectionString);
                    adapter.Fill(firstDt);
                    conn.Close();
                }
                return firstDt;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Same as GetDataTableCSV except for CharacterSet=65001, which tells the text driver the
        /// file is UTF-8.
        /// </summary>
        public static DataTable GetDataTableFromUTF8CSV(string pathname, string fileName)
        {
            DataTable firstDt = new DataTable();
            try
            {
                string connectionString = BuildConnectionString("Microsoft.ACE.OLEDB.12.0", pathname, "Text;HDR=Yes;FMT=Delimited;CharacterSet=65001;");
                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connectionString))
                {
                    conn.Open();
                    System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM " + QuoteIdentifier(fileName), connectionString);
                    adapter.Fill(firstDt);
                    conn.Close();
                }
                return firstDt;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Removes every file under aimpath, recursing into subfolders; the folders themselves,
        /// aimpath included, are left in place, emptied.
        /// </summary>
        public static void deletedir(string aimpath)
        {
            // Read-only flags on the whole tree are cleared first because File.Delete fails on a
            // read-only file; each recursive call repeats this for its own subtree.
            RemoveReadonlyAttribute(new DirectoryInfo(aimpath));
            try
            {
                // A trailing separator is ensured so a child name can be appended directly, e.g.
                // work becomes work\ on Windows before work\a.csv is built.
                if (aimpath[aimpath.Length - 1] != Path.DirectorySeparatorChar) aimpath += Path.DirectorySeparatorChar;
                string[] filelist = Directory.GetFileSystemEntries(aimpath);
                foreach (string file in filelist)
                {
                    if (Directory.Exists(file))
                    {
                        deletedir(aimpath + Path.GetFileName(file));
                    }
                    else
                    {
                        File.Delete(aimpath + Path.GetFileName(file));
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Walks a directory tree and sets Attributes to Normal on the directory, its files and
        /// each subdirectory wherever ReadOnly is set; assigning Normal replaces the whole
        /// attribute set, so flags such as Hidden on those items are cleared too.
        /// </summary>
        public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                dirInfo.Attributes = FileAttributes.Normal;
            }
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }
            foreach (DirectoryInfo di in dirInfo.GetDirectories())
            {
                RemoveReadonlyAttribute(di);
            }
        }

        /// <summary>
        /// 逗号分隔字符串转换为DataTable
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromCSV(string csvfile, string path)
        {
            // Parses a comma-separated file into string columns, then empties the path directory
            // in finally, whether or not parsing succeeded.
            StreamReader objReader = new StreamReader(csvfile);
            try
            {
                int colCount = 0;//前导为空或零的处理
                bool IsTitle = true;
                DataTable dataTable = new DataTable("myTableName");
                DataColumn myDataColumn;
                DataRow myDataRow;

                string sLine;
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Split is a plain comma split with no quote handling, so a quoted field
                    // holding a comma becomes two fields.
                    string[] item = sLine.Split(',');
                    if (IsTitle)
                    {
                        IsTitle = false;
                        // The first line fixes the column count and names; a repeated header name
                        // makes Columns.Add throw.
                        colCount = item.Length;
                        for (int i = 0; i < item.Length; i++)//写row
                        {
                            myDataColumn = new System.Data.DataColumn(item[i]);
                            dataTable.Columns.Add(myDataColumn);
                        }
                    }
                    else
                    {
                        if (item.Length >= colCount)
                        {
                            myDataRow = dataTable.NewRow();
                            for (int i = 0; i < colCount; i++)
                            {
                                myDataRow[i] = item[i];
                            }
                            dataTable.Rows.Add(myDataRow);
                        }
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objReader.Close();
                // deletedir runs after the reader is closed, so a CSV file lying inside path is no
                // longer held open when it is deleted.
                deletedir(path);
            }

        }

        /// <summary>
        /// 逗号分隔字符串转换为DataTable
        /// </summary>
        /// <param name="csvfile"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromCSV(string csvfile)
        {
            // Same parsing as the two-argument overload, without deleting any directory
            // afterwards.
            StreamReader objReader = new StreamReader(csvfile);
            try
            {
                int colCount = 0;//前导为空或零的处理
                bool IsTitle = true;
                DataTable dataTable = new DataTable("myTableName");
                DataColumn myDataColumn;
                DataRow myDataRow;

                string sLine;
                while ((sLine = objReader.ReadLine()) != null)
                {
                    string[] item = sLine.Split(',');
                    if (IsTitle)
                    {
                        IsTitle = false;
                        colCount = item.Length;
                        for (int i = 0; i < item.Length; i++)//写row
                        {
                            myDataColumn = new System.Data.DataColumn(item[i]);
                            dataTable.Columns.Add(myDataColumn);
                        }
                    }
                    else
                    {
                        if (item.Length >= colCount)
                        {
                            myDataRow = dataTable.NewRow();
                            for (int i = 0; i < colCount; i++)
                            {
                                myDataRow[i] = item[i];
                            }
                            dataTable.Rows.Add(myDataRow);
                        }
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objReader.Close();
            }
        }

        /// <summary>
        /// 转换為具有前导为空或零的内容的CSV文件
        /// </summary>
        /// <param name="dt">数据表</param> 
        /// <param name="fileName">CSV文件路径</param>
        public static void SaveCSV(DataTable dt, string fileName)
        {
            // Writes dt as comma-separated GB2312 text, replacing any existing file; the header
            // line lists column names as they are, without quoting.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            string data = "";

            //写出列名称
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                data += dt.Columns[i].ColumnName.ToString();
                if (i < dt.Columns.Count - 1)
                {
                    data += ",";
                }
            }
            sw.WriteLine(data);

            //写出各行数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                data = "";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Commas inside a value are swapped for the full-width '，' first, so only a
                    // double quote can still trigger quoting; e.g. the value He said "hi", ok is
                    // written as "He said ""hi""， ok".
                    string str = dt.Rows[i][j].ToString().Replace(",", "，");//防止里面含有特殊符号
                    if (str.IndexOf("\"") != -1 || str.IndexOf(",") != -1)
                    {
                        str = "\"" + str.Replace("\"", "\"\"") + "\"";
                    }
                    // Trim runs after quoting, so spaces at either end of an unquoted value are
                    // dropped, while a quoted value keeps them inside its quotes.
                    data += str.Trim();

                    if (j < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
            }
            // The writer is closed before the stream so its buffered text is flushed into the
            // file.
            sw.Close();
            fs.Close();
        }
        /// <summary>
        /// Same output as SaveCSV but encoded with Encoding.UTF8, whose StreamWriter writes a
        /// byte-order mark at the start of the file.
        /// </summary>
        public static void SaveCSVUTF8(DataTable dt, string fileName)
        {
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            string data = "";

            //写出列名称
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                data += dt.Columns[i].ColumnName.ToString();
                if (i < dt.Columns.Count - 1)
                {
                    data += ",";
                }
            }
            sw.WriteLine(data);

            //写出各行数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                data = "";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string str = dt.Rows[i][j].ToString().Replace(",", "，");//防止里面含有特殊符号
                    if (str.IndexOf("\"") != -1 || str.IndexOf(",") != -1)
                    {
                        str = "\"" + str.Replace("\"", "\"\"") + "\"";
                    }
                    data += str.Trim();

                    if (j < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
            }
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 方法名称：getDatatabelFromFlatfile
        /// 功能描述：把TXT文件中的数据装到Datatable中
        /// 输入参数：txt文件的物理路径
        /// 输出参数：
        /// </summary>
        /// <param name="flatfilepath"></param>
        /// <returns></returns>
        public static DataSet getDatatabelFromFlatfile(string flatfilepath)
        {
            // Loads a tab-separated UTF-8 text file into a DataSet holding one table of string
            // columns, with the first line as column names.
            StreamReader objReader = new StreamReader(flatfilepath, Encoding.UTF8);
            string sLine;
            int count = 0;
            String[] linetext = null;
            String[] columnarray = null;
            int columncout = 0;
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            try
            {
                while ((sLine = objReader.ReadLine()) != null)
                {
                    if (count == 0) //第一行为表的列名
                    {
                        columnarray = sLine.Split('\t');
                        columncout = columnarray.Length;
                        for (int i = 0; i < columncout; i++)
                        {
                            dt.Columns.Add(columnarray[i]);
                        }
                    }
                    else
                    {
                        try
                        {
                            linetext = sLine.Split('\t');
                            // Every data line must have exactly as many fields as the header, or
                            // reading stops with an exception naming the line's first field; an
                            // empty line splits into one empty field, so it fails unless the
                            // header has a single column.
                            if (linetext.Length != columncout)
                            {
                                throw new Exception(linetext[0] + "行有非法字符！！");
                            }
                            if (linetext.Length != 0)
                            {
                                DataRow dr = dt.NewRow();
                                for (int i = 0; i < columncout; i++)
                                {
                                    dr[i] = linetext[i];
                                }
                                dt.Rows.Add(dr);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw (ex);
                        }
                    }
                    count++;
                }

                // The table is added to the DataSet only after the whole file has been read.
                ds.Tables.Add(dt);
                return ds;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                objReader.Close();
            }

        }

        /// <summary>
        /// Wraps a name in square brackets for use as a sheet or column identifier in the SQL built
        /// above, e.g. Sheet1 becomes [Sheet1]; a name containing ']' is rejected with
        /// ArgumentException because it would close the bracket early.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (name.IndexOf(']') >= 0)
            {
                throw new ArgumentException("名称中不能包含字符 ']'：" + name);
            }
            return "[" + name + "]";
        }

        /// <summary>
        /// Assembles an OLE DB connection string with the builder, which quotes values where
        /// needed, so a path or an extended-properties string containing ';' stays one value
        /// instead of adding keys.
        /// </summary>
        private static string BuildConnectionString(string provider, string dataSource, string extendedProperties)
        {
            System.Data.OleDb.OleDbConnectionStringBuilder builder = new System.Data.OleDb.OleDbConnectionStringBuilder();
            builder.Provider = provider;
            builder.DataSource = dataSource;
            builder["Extended Properties"] = extendedProperties;
            return builder.ConnectionString;
        }
    }
}
