/*
 * Plain record of a remark tied to an order ID and barcode, with the adding user and time.
 */
using System;

namespace QUASATOR.Model.Entitys
{
    public class Order_Remark
    {
        public string Order_ID { get; set; }
        public string BarCode { get; set; }
        public string Noteitem { get; set; }
        public string Remark { get; set; }
        public string AddUser { get; set; }
        public DateTime AddTime { get; set; }
    }
}
