/*
 * Holds one message body within a mail detail view: its text, date, attachment name and list, a
 * NoReplyRequiredUrl, and the IsMain, IsAttachment, IsHasMore and IsMarkNoReplyRequired flags.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Response
{
    public class MailsDetailResponse
    {
        public bool IsMain { get; set; }

        public string ContentText { get; set; }
        public DateTime MailDate { get; set; }
        /// <summary>
        /// 附件名称
        /// </summary>
        public string Attachment { get; set; }
        public bool IsAttachment { get; set; }

        public List<string> AttachmentList { get; set; }

        public bool IsHasMore { get; set; }

        public bool IsMarkNoReplyRequired { get; set; }

        public string NoReplyRequiredUrl { get; set; }

    }
}
