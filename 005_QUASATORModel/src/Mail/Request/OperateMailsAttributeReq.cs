using System.Collections.Generic;
using QUASATOR.Model.Enum;

namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Applies one action to the mails in MailIDs and to the rest of their conversations; BoxID is
    /// the target folder of a move.
    /// </summary>
    public class OperateMailsAttributeReq : BussinessBaseRequest
    {
        public OperateMailsAttributeEnum OperateMailsAttribute { get; set; }
        public List<string> MailIDs { get; set; }
        public int BoxID { get; set; }
    }
}
