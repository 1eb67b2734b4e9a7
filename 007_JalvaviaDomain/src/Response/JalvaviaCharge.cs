/*
 * Models the charges on an order line: each ChargeItem has a type, a name, an amount and an
 * optional tax with its own amount.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class ChargeAmount
    {
        public string currency { get; set; }

        /// <summary>
        /// Decimal amounts here, unlike the double amounts of the same-named shapes in
        /// Response.Order.
        /// </summary>
        public decimal amount { get; set; }
    }

    public class TaxAmount
    {

        public string currency { get; set; }

        public decimal amount { get; set; }
    }

    public class Tax
    {
        public string taxName { get; set; }

        public TaxAmount taxAmount { get; set; }
    }

    public class Charges
    {
        public List<ChargeItem> charge { get; set; }
    }

    public class ChargeItem
    {
        public string chargeType { get; set; }

        public string chargeName { get; set; }

        public ChargeAmount chargeAmount { get; set; }

        public Tax tax { get; set; }
    }
}
