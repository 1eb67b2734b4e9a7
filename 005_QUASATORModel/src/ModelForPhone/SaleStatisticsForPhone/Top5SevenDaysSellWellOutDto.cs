/*
 * A response wrapping one list of seven-day best sellers, using the same item type as the paged
 * seven-day output.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    public class Top5SevenDaysSellWellOutDto
    {        
        /// <summary>
        /// 7日热销产品集合
        /// </summary>
        public List<AsinSellWellSevenDaysDto> AsinSellWellSevenDaysList { get; set; }
    }
}
