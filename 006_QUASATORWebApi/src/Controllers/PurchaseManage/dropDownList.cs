/*
 * Holds a name, a value and a selected flag for one drop-down option.
 */
namespace QUASATOR.WebApi.Controllers.PurchaseManage
{
    public class dropDownList
    {
        public string name { get; set; }

        public string value { get; set; }

        public bool selected { get; set; }
    }
}
