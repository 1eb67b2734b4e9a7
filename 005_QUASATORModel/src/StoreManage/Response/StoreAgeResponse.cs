/*
 * Stock age for one product and store. It has one string per age band, named by the band's bounds
 * from Bw0and15 through Bw270and365, plus Over365 and a total Qty.
 */
using QUASATOR.Model.SqlSugarEntity;
using QUASATOR.Model.StoreManage.Request;

namespace QUASATOR.Model.StoreManage.Response
{
    public class StoreAgeResponse
    {
        public string ProductCode { get; set; }
        
        public string ProductENmae { get; set; }

        public string StoreID { get; set; }

        public string Bw0and15 { get; set; }

        public string Bw15and30 { get; set; }

        public string Bw30and45 { get; set; }

        public string Bw45and60 { get; set; }

        public string Bw60and90 { get; set; }

        public string Bw90and180 { get; set; }

        public string Bw180and270 { get; set; }

        public string Bw270and365 { get; set; }

        public string Over365 { get; set; }

        public string Qty { get; set; }
    }
}
