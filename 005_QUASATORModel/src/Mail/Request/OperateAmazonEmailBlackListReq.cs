using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Request
{
    public class OperateAmazonEmailBlackListReq : BussinessBaseRequest
    {
        /// <summary>
        /// The single operateType applies to every address in this list.
        /// </summary>
        public QUASATOR.Model.Enum.AmazonPPC.OperateTypeEnum operateType { get; set; }

        public List<AmazonEmailBlackList> emailBlackLists { get; set; }
    }
}
