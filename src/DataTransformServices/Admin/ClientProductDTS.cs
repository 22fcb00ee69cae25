using EasyLinkBusiness.DomainObjectServices.Admin;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.Admin.ClientProduct;
using EasyLinkBusiness.Models;

using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;
namespace EasyLinkBusiness.DataTransformServices.Admin
{
    public class ClientProductDTS
    {
        public ClientProductDTS()
        {

        }

        public byte[] GetExport(int userID, ref string filename)
        {
            filename = "ClientProductsExport.xlsx";
            ClientProductDS ds = new ClientProductDS(userID, null);
            using (ExcelPackage pck = new ExcelPackage())
            {
                //first the properties
                pck.Workbook.Properties.Author = "Example Corp";
                pck.Workbook.Properties.Title = "Client Company Product Export";
                List<EasyLinkKVP<int, string>> clients = ds.GetClientProductClientIDListByUser(userID);
                foreach (var client in clients)
                {
                    List<Models.vw_EHAClientProduct> products = ds.GetProductsForExportByClient(client.Key);
                    List<ClientProductExportDTO> transposedProducts = TransposeProducts(products);

                    //now deal with the worksheet
                    client.Value = System.Text.RegularExpressions.Regex.Replace(client.Value, @"[:\\/?*\[\]]", " ");
                    if (client.Value.Length > 31) client.Value = client.Value.Substring(0, 31);
                    if (pck.Workbook.Worksheets[client.Value] != null) client.Value = client.Value.Substring(0, System.Math.Min(client.Value.Length, 30 - client.Key.ToString().Length)) + " " + client.Key.ToString();
                    var ws = pck.Workbook.Worksheets.Add(client.Value);
                    ws.Name = client.Value;
                    ws.Cells.Style.Font.Size = 11;
                    ws.Cells.Style.Font.Name = "Calibri";
                    int colAlpha = 1;
                    int rowAlpha = 1;
                    List<ExcelRange> headerCells = new List<ExcelRange>();
                    List<System.Reflection.PropertyInfo> properties = typeof(ClientProductExportDTO).GetProperties().ToList();
                    foreach (var prop in properties)
                    {
                        var pInfo = prop.GetCustomAttributes(true).FirstOrDefault();
                        ColumnAttribute attr = (ColumnAttribute)pInfo;
                        if (attr != null)
                        {
                            var tcol = ws.Column(colAlpha);
                            if (attr.Format != null) tcol.Style.Numberformat.Format = attr.Format;
                            switch (attr.Alignment)
                            {
                                case ColumnAttribute.ColumnAlign.Left:
                                    {
                                        tcol.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                                        break;
                                    }
                                case ColumnAttribute.ColumnAlign.Center:
                                    {
                                        tcol.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                                        break;
                                    }
                                case ColumnAttribute.ColumnAlign.Right:
                                    {
                                        tcol.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Right;
                                        break;
                                    }
                            }
                            var range = ws.Cells[rowAlpha, colAlpha];
                            var fill = range.Style.Fill;
                            fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                            range.Style.Font.Bold = true;
                            range.Value = attr.Name;
                            headerCells.Add(range);
                            ws.Column(colAlpha).Width = attr.Width;
                            colAlpha++;
                        }
                    }


                    //end header row so we can move to the report start
                    ws.Cells["A2"].LoadFromCollection(transposedProducts);
                }
                return pck.GetAsByteArray();
            }
        }

        private List<ClientProductExportDTO> TransposeProducts(List<vw_EHAClientProduct> products)
        {
            List<ClientProductExportDTO> retList = new List<ClientProductExportDTO>();
            foreach (var prod in products)
            {
                ClientProductExportDTO newProd = new ClientProductExportDTO();
                newProd.CertificatePriceRule = prod.CertificatePriceRule.HasValue ? prod.CertificatePriceRule.Value.ToString("c") : string.Empty;
                newProd.ContractorCost = prod.ContractorCost.ToString("c");
                newProd.Description = prod.Description;
                newProd.EstimatedDuration = prod.EstimatedDuration.HasValue ? prod.EstimatedDuration.Value.ToString("N2") : string.Empty;
                newProd.Exclusions = prod.Exclusions;
                newProd.ExternalID = prod.ExternalID;
                newProd.HomeScheduledPriceType = prod.HomeScheduledPriceTypeName;
                newProd.Inclusions = prod.Inclusions;
                newProd.Instructions = prod.Instructions;
                newProd.JobType = prod.JobTypeName;
                newProd.JobTypeGroup = prod.JobTypeGroupName;
                newProd.ProductCode = prod.ProductCode;
                newProd.ProductType = prod.ClientProductTypeName;
                newProd.SalesPrice = prod.SalesPrice.ToString("c");
                newProd.Status = prod.Status ? "Active" : "Inactive";
                newProd.WorkType = prod.WorkTypeName;
                newProd.ZeroPriceJob = prod.ZeroPriceJob ? "Allowed" : "Not Allowed";
                retList.Add(newProd);
            }

            return retList;
        }

    }
}
