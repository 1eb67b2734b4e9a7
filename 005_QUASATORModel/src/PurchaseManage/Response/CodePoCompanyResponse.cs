/*
 * A purchasing-company lookup row: code, name and a string validity flag, with nullable input and
 * update times and the users who set them.
 */
using System;

namespace QUASATOR.Model.PurchaseManage.Response
{
    /// <summary>
    /// 采购单位
    /// </summary>
    public class CodePoCompanyResponse
    {	
        public string Code { get; set; }
        public string CompanyName { get; set; }
        public string IsValid { get; set; }
        public DateTime? InputDate { get; set; }
        public string InputUser { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUser { get; set; }
    }
}
