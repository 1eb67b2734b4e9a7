/*
 * Batch request carrying an operate type from the AmazonPPC enum and the list of sensitive-word
 * records it applies to.
 */
using QUASATOR.Model.Entitys;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Request
{
    public class OperateMailSensitiveWordsReq : BussinessBaseRequest
    {
        public QUASATOR.Model.Enum.AmazonPPC.OperateTypeEnum operateType { get; set; }

        public List<MailSensitiveWords> mailSensitiveWords { get; set; }

    }
}
