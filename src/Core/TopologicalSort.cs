using System;
using System.Collections.Generic;

namespace IxvoLio.Abp.LowCode.Core
{
    public static class TopologicalSort
    {
        /// <summary>
        /// Dependencies come before the items that need them; a dependency that is not among the
        /// items still lands in the result. A cycle throws an ArgumentException.
        /// </summary>
        public static List<T> Sort<T>(IEnumerable<T> items, Func<T, IEnumerable<T>> getDependencies)
        {
            return items.SortByDependencies(getDependencies);
        }
    }
}
