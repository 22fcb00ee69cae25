using System.Collections.Generic;
using System.Data;
using System.Drawing;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using JLGUtilitiesLibrary;


namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobInvoiceES : EntityServiceMC<EHAJobViewInvoice>
    {
        public JobInvoiceES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Exports the jobs of an invoice to Excel
        /// </summary>
        /// <param name="userID">Logged in User</param>
        /// <param name="invoiceID">ID of Invoice (NOT JobID)</param>
        /// <param name="filename">Exported File name</param>
        /// <returns></returns>
        public byte[] GetExport(int userID, int invoiceID, ref string filename)
        {
            filename = "EHA Invoiced Jobs.xlsx";

            using (EasyBuildCoreEntities entities = new EasyBuildCoreEntities())
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    package.Workbook.Properties.Author = "Example Services Ltd";
                    package.Workbook.Properties.Title = "Invoiced Jobs Export";

                    JobInvoiceRepository invoiceRepo = new JobInvoiceRepository(unitOfWork);
                    UserRepository userRepo = new UserRepository(unitOfWork);

                    int? vendorId = null;
                    int? clientId = null;

                    userRepo.GetUserVendorClientByUserID(userID, ref vendorId, ref clientId);

                    DataTable jobDetails = invoiceRepo.GetInvoiceExportSource(invoiceID, clientId, vendorId);

                    var ws = package.Workbook.Worksheets.Add("Invoiced Jobs");
                    ws.Name = "Invoiced Jobs";
                    ws.Cells.Style.Font.Size = 11f;
                    ws.Cells.Style.Font.Name = "Calibri";

                    int colOffset = 1;
                    int rowOffset = 1;
                    List<ExcelRange> headerRow = new List<ExcelRange>();

                    //render the header section using the DT columns
                    foreach (DataColumn col in jobDetails.Columns)
                    {
                        ExcelRange r = ws.Cells[rowOffset, colOffset];
                        var fill = r.Style.Fill;
                        fill.PatternType = ExcelFillStyle.Solid;
                        fill.BackgroundColor.SetColor(Color.LightGray);
                        r.Style.Font.Bold = true;
                        r.Value = col.ColumnName;
                        headerRow.Add(r);
                        colOffset++;
                    }

                    //render the job details using the DR rows
                    foreach (DataRow row in jobDetails.Rows)
                    {
                        colOffset = 1;
                        rowOffset++;

                        foreach (DataColumn col in jobDetails.Columns)
                        {
                            ExcelRange r = ws.Cells[rowOffset, colOffset];
                            r.Value = row[col.ColumnName];
                            colOffset++;
                        }
                    }

                    colOffset = 1;

                    foreach (var col in jobDetails.Columns)
                    {
                        ws.Column(colOffset).AutoFit();
                        colOffset++;
                    }

                    return package.GetAsByteArray();
                }
            }
        }
    }
}
