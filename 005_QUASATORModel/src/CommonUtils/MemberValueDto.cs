namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// Names which field is shown and which field supplies the value in a list.
    /// </summary>
    public class MemberValueDto
    {
        /// <summary>
        /// 显示的字段名
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 获取值的字段名
        /// </summary>
        public string ValueMember { get; set; }
    }
}
