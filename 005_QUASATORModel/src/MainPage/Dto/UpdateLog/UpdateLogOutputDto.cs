/*
 * Carries one update notice with a date, a title and a link.
 */
using System;

namespace QUASATOR.Model.MainPage.Dto.UpdateLog
{
    public class UpdateLogOutputDto
    {
        public DateTime NoticeDate { get; set; }
        public string Title { get; set; }
        public string NoticeUrl { get; set; }
        /// <summary>
        /// True unless NoticeDate falls before today minus six days, by local date, so today, the
        /// six days before it and any later date count; the setter ignores input.
        /// </summary>
        public bool IsThePastWeek { get => this.NoticeDate.Date < System.DateTime.Now.AddDays(-6).Date ? false : true; set { } }
    }
}
