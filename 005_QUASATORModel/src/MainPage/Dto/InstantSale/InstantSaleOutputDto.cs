/*
 * Holds today's sales quantity, sales amount and order count beside yesterday's and those of the
 * same day last week, plus a currency; six comparison flags are computed from these on every read.
 */
namespace QUASATOR.Model.MainPage.Dto.InstantSale
{
    public class InstantSaleOutputDto
    {
        public int TodaySaleQty { get; set; }

        public int YestodaySaleQty { get; set; }

        public int LastWeekSameDaySaleQty { get; set; }

        public decimal TodaySaleMoney { get; set; }

        public decimal YestodaySaleMoney { get; set; }

        public decimal LastWeekSameDaySaleMoney { get; set; }

        public int TodayOrderQty { get; set; }

        public int YestodayOrderQty { get; set; }

        public int LastWeekSameDayOrderQty { get; set; }

        /// <summary>
        /// Each flag is true when today's figure is greater than or equal to the compared one, so a
        /// tie counts as up: today 5 against yesterday 5 gives true, and 4 against 5 gives false.
        /// The empty setter discards assigned values, so a serializer can write the property to no
        /// effect.
        /// </summary>
        public bool IsYestodaySaleQtyUp { get => this.TodaySaleQty >= this.YestodaySaleQty ? true : false; set { } }
        public bool IsYestodaySaleMoneyUp { get => this.TodaySaleMoney >= this.YestodaySaleMoney ? true : false; set { } }
        public bool IsYestodayOrderQtyUp { get => this.TodayOrderQty >= this.YestodayOrderQty ? true : false; set { } }

        public bool IsLastWeekSaleQtyUp { get => this.TodaySaleQty >= this.LastWeekSameDaySaleQty ? true : false; set { } }

        public bool IsLastWeekSaleMoneyUp { get => this.TodaySaleMoney >= this.LastWeekSameDaySaleMoney ? true : false; set { } }

        public bool IsLastWeekOrderQtyUp { get => this.TodayOrderQty >= this.LastWeekSameDayOrderQty ? true : false; set { } }

        public string Currency { get; set; }
    }
}
