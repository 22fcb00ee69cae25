using System;

namespace EasyLinkGlobals
{
    /// <summary>
    /// A value/text pair for drop down lists
    /// </summary>
    [Serializable]
    public class EasyLinkListItem
    {
        public EasyLinkListItem()
        {
        }

        public EasyLinkListItem(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
