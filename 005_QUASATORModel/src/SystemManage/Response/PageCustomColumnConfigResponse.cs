/*
 * One user's column layout for a page, with the layout kept as raw JSON text in ColumnJson and the
 * dates as strings.
 */
using System;

namespace QUASATOR.Model.SystemManage.Response
{
    public class PageCustomColumnConfigResponse
    {
        public String PageID { get; set; }
        public String ColumnJson { get; set; }
        public String UserID { get; set; }
        public String CreateDate { get; set; }
        public String UpdateDate { get; set; }

    }
}
