using System;

namespace EasyLinkGlobals
{
    /// <summary>
    /// A settable key/value pair that serialises to XML and JSON (unlike KeyValuePair)
    /// </summary>
    [Serializable]
    public class EasyLinkKVP<K, V>
    {
        public EasyLinkKVP()
        {
        }

        public K Key { get; set; }

        public V Value { get; set; }

        public override string ToString()
        {
            return string.Format("[{0}, {1}]", Key, Value);
        }
    }
}
