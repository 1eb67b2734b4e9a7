/*
 * Three plain data classes: OtherDataDto carries two lists, one of extra columns with title,
 * dataIndex and string width, and one of footer entries pairing a dataIndex with a sumValue
 * string.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.CommonUtils
{
    public class OtherDataDto
    {
        public List<ColumnDto> addColumns { get; set; }
        public List<FooterColumnDto> footerColumns { get; set; }
    }

    public class ColumnDto
    {
        public string title { get; set; }
        public string dataIndex { get; set; }
        public string width { get; set; }
    }

    public class FooterColumnDto
    {
        public string dataIndex { get; set; }
        public string sumValue { get; set; }
    }
}
