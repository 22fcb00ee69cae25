using System;
using System.Collections.Generic;

namespace EasyLinkGlobals
{
    /// <summary>
    /// Compares string key/value pairs on their key only (ordinal), e.g. for Distinct()
    /// </summary>
    public class EasyLinkKVPEqualityComparerOnKey : IEqualityComparer<EasyLinkKVP<string, string>>
    {
        public bool Equals(EasyLinkKVP<string, string> x, EasyLinkKVP<string, string> y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return string.Equals(x.Key, y.Key, StringComparison.Ordinal);
        }

        public int GetHashCode(EasyLinkKVP<string, string> obj)
        {
            if (obj == null || obj.Key == null) return 0;
            return StringComparer.Ordinal.GetHashCode(obj.Key);
        }
    }
}
