namespace QUASATOR.Models.StoreManage.Request
{
    /// <summary>
    /// Flag shape with a display colour; FlagCode is an int here but a string FlagType sits beside
    /// it in JalvaviaFlag.
    /// </summary>
    public class Flag
    {

        public string FlagName { get; set; }
        public int FlagCode { get; set; }

        public string bgColor { get; set; }

        public int FlagType { get; set; }
    }
}
