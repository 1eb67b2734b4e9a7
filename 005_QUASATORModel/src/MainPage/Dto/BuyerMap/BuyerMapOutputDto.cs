/*
 * Shapes buyer-map data. BuyerMapOutputDto wraps a start and end time with a list of BuyerMapDto
 * rows, each giving an order count per country and state code with its share both as a decimal and
 * as a string. CountryStateDto maps a country and state code to names and a list of alternative
 * names.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.BuyerMap
{
    public class BuyerMapDto
    {
        public string CountryCode { get; set; }

        public string StateCode { get; set; }

        public int OrderQty { get; set; }

        /// <summary>
        /// 百分比小数模式
        /// </summary>
        public decimal OrderRate { get; set; }

        /// <summary>
        /// 百分比字符模式
        /// </summary>
        public string OrderRateStr { get; set; }
        
    }

    public class BuyerMapOutputDto
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        public List<BuyerMapDto> BuyerOrderMapList { get; set; }
    }

    public class CountryStateDto
    {
        public string CountryCode { get; set; }
        public string StateCode { get; set; }
        public string StateCName { get; set; }
        public string StateEName { get; set; }

        public List<string> AnotherNameList { get; set; }
    }
}
