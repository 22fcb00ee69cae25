using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using System.Data;
using EasyLinkGlobals;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository;
using Microsoft.VisualBasic;
using EasyLinkBusiness.DTO.Job;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public partial class JobInvoiceRepository : RepositoryMS<EHAJobViewInvoice>
    {
        private List<GSTServiceHelper.GSTStateItem> _GSTItems;

        public JobInvoiceRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            _GSTItems = GSTHelper.GSTStateList();
        }

        public EHAJobInvoice GetByID(int ID)
        {
            return Context<EasyLinkEntities>().EHAJobInvoice.Where(_ji => _ji.ID == ID).FirstOrDefault();
        }

        /// <summary>
        /// Data exported in excel invoice is shown on print preview screen.
        /// Previously this was shown from the excel doc itself, however we
        /// found that users were not opening any of the union created docs
        /// and calling them on the phones to ask for blank values.
        /// This data is (currently) controlled in this method only.
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <param name="clientID"></param>
        /// <param name="vendorID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetInvoiceExportSource(int invoiceID, int? clientID, int? vendorID)
        {
            List<JobInvoiceExportDTO> invoices = GetJobInvoiceByInvoiceID(invoiceID, clientID, vendorID);

            List<ClientCompanyInternalCompany> cics = null;

            DataTable _output = new DataTable();
            _output.Columns.Add("Incident Date", typeof(string));
            _output.Columns.Add("Business Hours", typeof(string));
            _output.Columns.Add("Job Number", typeof(string));
            _output.Columns.Add("EasyBuild Project ID", typeof(string));
            _output.Columns.Add("Job Type", typeof(string));
            _output.Columns.Add("Completion Code", typeof(string));
            _output.Columns.Add("Invoice Number", typeof(string));
            _output.Columns.Add("Calculated Cost ex GST", typeof(string));
            _output.Columns.Add("Calculated Cost inc GST", typeof(string));
            _output.Columns.Add("Docs Attached", typeof(string));
            
            foreach (var i in invoices)
            {
                List<string> items = new List<string>();
                items.Add(i.IncidentDate.ToString("d-MMM-yy"));
                items.Add(BusinessHours(i));
                items.Add(i.JobNo);                
                items.Add(i.ProjectID);
                items.Add(i.JobTypeCode);
                items.Add(i.CompleteCode);             
                items.Add(i.InvoiceNo);
                items.Add(Strings.FormatCurrency(i.JobAmount));         
                items.Add(Strings.FormatCurrency((i.JobAmount * Convert.ToDouble(i.GST)) + i.JobAmount));
                items.Add(i.DocsAttached ? "Yes" : "No");
                _output.Rows.Add(items.ToArray());
            }
            return _output;
        }      

        private string BusinessHours(JobInvoiceExportDTO invoice)
        {
            if (invoice.StateID == null) invoice.StateID = 1;
            DateTime incidentDate = invoice.IncidentDate;
            TimeZoneInfo tzi = null;
            if (!string.IsNullOrEmpty(invoice.TimezoneInfoID))
            {
                tzi = TimeZoneInfo.FindSystemTimeZoneById(invoice.TimezoneInfoID);
                if (tzi != null)
                    incidentDate = TimeZoneInfo.ConvertTime(incidentDate, tzi);
            }

            EasyLinkGlobals.Enums.PriceTypes clientPriceType = EasyLinkGlobals.Enums.PriceTypes.BusinessHours;
            try
            {
                clientPriceType = PricingAS.GetPriceType(invoice.ClientCompanyID, incidentDate, invoice.StateID.Value);
            }
            catch (NullReferenceException ex)
            {
                string _content = "Client Company ID: " + invoice.ClientCompanyID.ToString() + Environment.NewLine + ex.ToString();
                Utilities.Logging.LogMessage(_content);
            }
            if (clientPriceType == EasyLinkGlobals.Enums.PriceTypes.BusinessHours)
                return "Yes";
            else
                return "No";
        }
    }
}
