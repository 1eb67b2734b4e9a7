using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Common
{
    /// <summary>
    /// 集合帮助类
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// Splits the list, in order, into groups of groupSize items; the last group may be
        /// smaller.
        /// </summary>
        public static List<List<T>> GetListGroup<T>(List<T> list, int groupSize)
        {
            List<List<T>> groups = new List<List<T>>();
            for (int i = 0; i < list.Count; i += groupSize)
            {
                groups.Add(list.Skip(i).Take(groupSize).ToList());
            }
            return groups;
        }
    }
}
