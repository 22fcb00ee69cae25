using System;

namespace EasyLinkBusiness
{
    /// <summary>
    /// Export column of a DTO property: header name, width and optional number format and alignment,
    /// read by the Excel and CSV exports
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ColumnAttribute : Attribute
    {
        public enum ColumnAlign
        {
            Left,
            Center,
            Right
        }

        public ColumnAttribute(string name, int width)
        {
            Name = name;
            Width = width;
            Format = null;
            Alignment = ColumnAlign.Left;
        }

        public ColumnAttribute(string name, int width, string format, ColumnAlign align)
        {
            Name = name;
            Width = width;
            Format = format;
            Alignment = align;
        }

        public string Name { get; set; }

        public int Width { get; set; }

        public string Format { get; set; }

        public ColumnAlign Alignment { get; set; }
    }
}
