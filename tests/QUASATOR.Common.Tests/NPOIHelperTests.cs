/*
 * Writes a two-row .xls workbook to memory and reads its bytes through
 * NPOIHelper.ExcelToDataTable2 with false as the last argument, expecting both rows back as data
 * and numeric cells back as strings.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using QUASATOR.Common.Excel;
using Xunit;

namespace QUASATOR.Common.Tests
{
    /// <summary>
    /// The upload reader that the product and combo imports rest on.
    /// </summary>
    public class NPOIHelperTests
    {
        [Fact]
        public void A_sheet_read_without_a_header_keeps_its_first_row_of_numbers_as_data()
        {
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sheet1");
            // The two rows are identical and numeric, so treating the first row as a header would
            // leave a count of 1.
            for (int r = 0; r < 2; r++)
            {
                var row = sheet.CreateRow(r);
                row.CreateCell(0).SetCellValue(7);
                row.CreateCell(1).SetCellValue(7);
            }
            var stream = new MemoryStream();
            workbook.Write(stream);

            var table = NPOIHelper.ExcelToDataTable2(string.Empty, stream.ToArray(), false);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("7", table.Rows[0][1]);
        }
    }
}
