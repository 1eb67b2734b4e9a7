/*
 * Apply one change to many selected rows, either a list of user IDs or a single parent product
 * code.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using System.Collections.Generic;

    public  class EditPermissionRequest {
        public List<string> SelectedRowKeys { get; set; }
        public List<string> UserIDList { get; set; }


        public EditPermissionRequest() {
        }
    }
    public class SetParentRequest
    {
        public List<string> SelectedRowKeys { get; set; }
        /// <summary>
        /// One code is set for every key in SelectedRowKeys.
        /// </summary>
        public string ParentProductCode { get; set; }
        public SetParentRequest()
        {
        }
    }
}
