/*
 * Plain record of one mail sensitive word, with who added and last changed it, when, and a
 * validity flag; there is no logic.
 */
using System;

namespace QUASATOR.Model.Entitys
{
    public class MailSensitiveWords
    {
        public int ID { get; set; }

        public string WordsName { get; set; }
        public string InputUserID { get; set; }
        public DateTime InputDate { get; set; }
        public string UpdateUserID { get; set; }

        public DateTime UpdateDate { get; set; }
        public bool IsValid { get; set; }

    }
}
