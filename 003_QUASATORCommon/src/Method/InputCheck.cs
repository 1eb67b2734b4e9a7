using System.Text.RegularExpressions;

namespace QUASATOR.Common.Method
{
    /// <summary>
    /// 输入检查
    /// </summary>
    public class InputCheck
    {
        /// <summary>
        /// Trims the input and turns each run of white space inside it into one space. Null stays
        /// null.
        /// </summary>
        public static string RemoveBlankBetweenInput(string input)
        {
            if (input == null)
            {
                return null;
            }
            return Regex.Replace(input.Trim(), @"\s+", " ");
        }
    }
}
