/*
 * Portfolio details. The two date setters turn a millisecond timestamp into formatted text on
 * assignment, so the getters return text rather than the number.
 */
using System;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class GetPortfolioInfoDetailResponse
    {
        public Nullable<long> portfolioId { get; set; }
        public string name { get; set; }
        public PortfoliosBudget budget { get; set; }
        public bool inBudget { get; set; }
        public string state { get; set; }
        
        private string _creationDate;
        public string creationDate 
        {
            get
            {
                return _creationDate;
            }
            set
            {
                _creationDate = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Appending four zeros multiplies the milliseconds by 10,000 to get ticks,
                    // which are added to a base of 08:00 on 1970-01-01. For example, value 1000
                    // gives 10000000 ticks, which is one second, so the result is 1970-01-01
                    // 08:00:01. Null or empty text is stored as is. Non-digit text, including an
                    // already formatted date, makes long.Parse throw.
                    _creationDate = (DateTime.Parse("1970-01-01 08:00:00").AddTicks(long.Parse(value + "0000"))).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }
        private string _lastUpdatedDate;
        public string lastUpdatedDate 
        {
            get
            {
                return _lastUpdatedDate;
            }
            set
            {
                _lastUpdatedDate = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _lastUpdatedDate = (DateTime.Parse("1970-01-01 08:00:00").AddTicks(long.Parse(value + "0000"))).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }
        public string servingStatus { get; set; }
    }
}
