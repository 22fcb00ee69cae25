using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.Utilities.Comparers
{
    /// <summary>
    /// Orders (int, int) tuples by the first item, then the second
    /// </summary>
    public class TupleIntIntComparer : IComparer<Tuple<int, int>>
    {
        public int Compare(Tuple<int, int> x, Tuple<int, int> y)
        {
            int result = x.Item1.CompareTo(y.Item1);
            return result != 0 ? result : x.Item2.CompareTo(y.Item2);
        }
    }
}
