using System;
using System.Collections.Generic;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Linq;
using System.Reflection;

namespace EasyLinkBusiness.Utilities
{
    public class ExcelFunctions
    {

        public ExcelFunctions()
        {
        }

        public static byte[] GetExcel<T>(string title, string workSheetName, IEnumerable<T> data, List<int> columnsToHide = null)
        {
            string errorCell = string.Empty;

            using (ExcelPackage excel = new ExcelPackage())
            {
                excel.Workbook.Properties.Author = "Northwind Services";
                excel.Workbook.Properties.Title = title;

                ExcelWorksheet worksheet;

                if (!String.IsNullOrEmpty(workSheetName))
                    worksheet = excel.Workbook.Worksheets.Add(workSheetName);
                else
                {   //default name
                    worksheet = excel.Workbook.Worksheets.Add("Sheet1");
                }

                worksheet.Cells.Style.Font.Size = 11;
                worksheet.Cells.Style.Font.Name = "Calibri";


                //header
                int columnNumber = 1;
                int row = 1;
                List<ExcelRange> headerRows = new List<ExcelRange>();

                if (data != null && data.Count() > 0)
                {
                    var props = data.ElementAtOrDefault(0).GetType().GetProperties().ToList();

                    foreach (var prop in props)
                    {
                        var attrs = prop.GetCustomAttributes(true).OfType<ColumnAttribute>().FirstOrDefault();

                        if (attrs != null)
                        {
                            ExcelColumn column = worksheet.Column(columnNumber);

                            if (attrs.Format != null)
                                column.Style.Numberformat.Format = attrs.Format;

                            switch (attrs.Alignment)
                            {
                                case ColumnAttribute.ColumnAlign.Left:
                                    column.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                                    break;
                                case ColumnAttribute.ColumnAlign.Center:
                                    column.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    break;
                                case ColumnAttribute.ColumnAlign.Right:
                                    column.Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                                    break;

                            }

                            var cell = worksheet.Cells[row, columnNumber];


                            var fill = cell.Style.Fill;
                            fill.PatternType = ExcelFillStyle.Solid;
                            fill.BackgroundColor.SetColor(Color.LightGray);
                            cell.Style.Font.Bold = true;

                            cell.Value = attrs.Name;
                            headerRows.Add(cell);

                            worksheet.Column(columnNumber).Width = attrs.Width;
                            columnNumber += 1;
                        }

                    }

                    worksheet.Cells["A2"].LoadFromCollection(data, false, OfficeOpenXml.Table.TableStyles.None, BindingFlags.Public | BindingFlags.Instance, props.Where(p => p.GetCustomAttributes(true).OfType<ColumnAttribute>().Any()).ToArray());
                    if ((columnsToHide != null))
                    {
                        foreach (int i in columnsToHide)
                            worksheet.Column(i).Hidden = true;
                    }
                }

                return excel.GetAsByteArray();
            }
        }

    }
}
