using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.Utilities;
using _json = EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using static EasyLinkGlobals.Enums;
using LANTEVIAUtilitiesLibrary;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkBusiness.DataAccess.Repository.Account;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public class JobQuoteDS
    {
        public JobQuoteDS()
        {
             
        }

        #region Variations

        public _json.DataTransferBaseJSON AddNewVariation(int UserID, int JobID,  List<JobQuoteItemInfieldDTO> InfieldLabourItems,
                                                                                                        List<JobQuoteItemInfieldDTO> InfieldPartItems, 
                                                                                                        string QuoteHeaderLabel, int? sessionID,QuoteIntegrationMode QuoteIntegrationMode)
        {           
            List<JobQuoteItemFreeformDTO> FreeformItems = new List<JobQuoteItemFreeformDTO>();
            List<JobQuoteItemClientProductDTO> ProductItems = new List<JobQuoteItemClientProductDTO>();
           
            return AddNewVariationCore(UserID, JobID, 
                                                        ProductItems, 
                                                        FreeformItems, 
                                                        InfieldLabourItems, 
                                                        InfieldPartItems,
                                                        QuoteHeaderLabel, sessionID, QuoteIntegrationMode);
        }

        public _json.DataTransferBaseJSON AddNewVariation(int UserID, int JobID, List<JobQuoteItemClientProductDTO> ProductItems, 
                                                                                                        List<JobQuoteItemFreeformDTO> FreeformItems, 
                                                                                                        string QuoteHeaderLabel, int? sessionID)
        {
            QuoteIntegrationMode QuoteIntegrationMode = new QuoteIntegrationMode();
            List<JobQuoteItemInfieldDTO> InfieldLabourItems = new List<JobQuoteItemInfieldDTO>();
            List<JobQuoteItemInfieldDTO> InfieldPartItems = new List<JobQuoteItemInfieldDTO>();

            return AddNewVariationCore(UserID, JobID,
                                                        ProductItems,
                                                        FreeformItems,
                                                        InfieldPartItems,
                                                        InfieldLabourItems,
                                                        QuoteHeaderLabel, sessionID, QuoteIntegrationMode);
        }


        private _json.DataTransferBaseJSON AddNewVariationCore(int UserID, int JobID, List<JobQuoteItemClientProductDTO> ProductItems, 
                                                                                    List<JobQuoteItemFreeformDTO> FreeformItems,
                                                                                    List<JobQuoteItemInfieldDTO> InfieldLabourItems,
                                                                                    List<JobQuoteItemInfieldDTO> InfieldPartItems,
                                                                                    string QuoteHeaderLabel, int? sessionID,QuoteIntegrationMode QuoteIntegrationMode)
        {
            _json.DataTransferBaseJSON dt = this.ValidateAddNewVariation(JobID, ProductItems, FreeformItems, QuoteHeaderLabel, UserID, sessionID);
            if (dt.Status == false)
                return dt;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ClientProductRepository prodrep = new ClientProductRepository(uow);
                JobRepository jobrep = new JobRepository(uow);

                JobQuoteES quotedataservice = new JobQuoteES(uow);

                
                EHAJobView job = jobrep.getEntityByID(JobID);
                bool _badclientproducts = false;
                bool _badfreeforms = false;

                if (job != null)
                {
                   
                    EHAJobQuoteHeader _header = quotedataservice.CreateNewQuoteHeader(job, QuoteHeaderLabel, UserID);

                    if (ProductItems != null)
                    {

                        foreach (JobQuoteItemClientProductDTO productitem in ProductItems)
                        {
                            if (productitem.Quantity != 0)
                            {
                                MenuEHAClientProduct product = prodrep.GetByID(productitem.ProductID);
                                if (product != null)
                                    quotedataservice.AddClientProductItemToQuote(_header, product, UserID, productitem.Quantity);
                                else
                                {
                                    Logging.LogMessage(string.Format("Client Product not found. JobID: {0} ProductID {1}", JobID.ToString(), productitem.ProductID.ToString()), UserID, sessionID);
                                    _badclientproducts = true;
                                }
                            }
                        }
                    }

                    if (FreeformItems != null)
                    {
                        foreach (JobQuoteItemFreeformDTO freeformitem in FreeformItems)
                        {
                            freeformitem.Description = Utilities.StringHelper.StripHTML(freeformitem.Description);
                            if (freeformitem.Quantity != 0 && string.IsNullOrWhiteSpace(freeformitem.Description) == false)
                                quotedataservice.AddFreeformItemToQuote(_header, UserID, freeformitem.Description, freeformitem.Price, freeformitem.Cost, freeformitem.Quantity);
                            else
                            {
                                Logging.LogMessage(string.Format("Invalid freeform quote item. JobID: {0} Desc: {1} Qty : {2} Price: {3} Cost: {4}", JobID.ToString(),
                                                                    freeformitem.Description, freeformitem.Quantity.ToString(), freeformitem.Price.ToString(), freeformitem.Cost.ToString()), UserID, sessionID);
                                _badfreeforms = true;
                            }
                        }
                    }

                    if (InfieldLabourItems != null)
                    {
                        foreach (JobQuoteItemInfieldDTO infieldlabouritem in InfieldLabourItems)
                        {
                            infieldlabouritem.Description = Utilities.StringHelper.StripHTML(infieldlabouritem.Description);
                            if (infieldlabouritem.Quantity != 0M && string.IsNullOrWhiteSpace(infieldlabouritem.Description) == false)
                                quotedataservice.AddInfieldItemToQuote(_header, UserID, infieldlabouritem.Description, infieldlabouritem.Price, infieldlabouritem.Cost, infieldlabouritem.Quantity, QuoteItemType.InfieldLabour);
                            else
                            {
                                Logging.LogMessage(string.Format("Invalid infield labour item. JobID: {0} Desc: {1} Qty : {2} Price: {3} Cost: {4}", JobID.ToString(),
                                                                    infieldlabouritem.Description, infieldlabouritem.Quantity.ToString(), infieldlabouritem.Price.ToString(), infieldlabouritem.Cost.ToString()), UserID, sessionID);
                                _badfreeforms = true;
                            }
                        }
                    }

                    if (InfieldPartItems != null)
                    {
                        foreach (JobQuoteItemInfieldDTO infieldpartitem in InfieldPartItems)
                        {
                            infieldpartitem.Description = Utilities.StringHelper.StripHTML(infieldpartitem.Description);
                            if (infieldpartitem.Quantity != 0M && string.IsNullOrWhiteSpace(infieldpartitem.Description) == false)
                                quotedataservice.AddInfieldItemToQuote(_header, UserID, infieldpartitem.Description, infieldpartitem.Price, infieldpartitem.Cost, infieldpartitem.Quantity, QuoteItemType.InfieldPart);
                            else
                            {
                                Logging.LogMessage(string.Format("Invalid infield part item. JobID: {0} Desc: {1} Qty : {2} Price: {3} Cost: {4}", JobID.ToString(),
                                                                    infieldpartitem.Description, infieldpartitem.Quantity.ToString(), infieldpartitem.Price.ToString(), infieldpartitem.Cost.ToString()), UserID, sessionID);
                                _badfreeforms = true;
                            }
                        }
                    }

                    bool _quoteaccepted = SetQuoteStateOnJob(uow, _header, job, UserID, QuoteIntegrationMode, QuoteIntegrationSource.Variation);

                    uow.SaveAllChanges();

                    dt.Status = true;
                    dt.Data.Add("BADCLIENTPRODUCTS", _badclientproducts);
                    dt.Data.Add("BADFREEFORMS", _badfreeforms);
                    dt.Data.Add("QUOTEACCEPTED", _quoteaccepted);
                    dt.Data.Add("QUOTEHEADERID", _header.ID);
                }
            }
            return dt;
        }

        public _json.DataTransferBaseJSON AcceptVariation(int JobID, int QuoteHeaderID, int UserID, int? sessionID, QuoteIntegrationMode integrationMode, QuoteIntegrationSource integrationSource)
        {
            _json.DataTransferBaseJSON dt = new _json.DataTransferBaseJSON();
            dt = this.ValidateJobForVariation(JobID, UserID, sessionID);
            if (dt.Status == false)
                return dt;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jobrep = new JobRepository(uow);
                JobQuoteHeaderRepository quoteheaderrep = new JobQuoteHeaderRepository(uow);

                EHAJobView job = jobrep.getEntityByID(JobID);
                EHAJobQuoteHeader quote = quoteheaderrep.getEntityByID(QuoteHeaderID);

                bool _quoteaccepted = SetQuoteStateOnJob(uow, quote, job, UserID, integrationMode, integrationSource);

                uow.SaveAllChanges();

                dt.Data.Add("QUOTEACCEPTED", _quoteaccepted);
               
                dt.Status = true;
            }

            return dt;
        }
       
        #endregion


        #region Data Retrieveal

        /// <summary>
        /// Gets all Products referenced in quotes on any Job
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public List<MenuEHAClientProduct> GetAllProductsOnJob(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jobrep = new JobRepository(uow);
                EHAJobView job = jobrep.GetByIDWithQuotes(jobID);
                if (job == null)
                    return new List<MenuEHAClientProduct>();

                List<int> productIDlist = job.EHAJobQuoteHeader.SelectMany(_qh => _qh.EHAJobQuoteItem, (_qh, _qi) => new { _qh, _qi }).Where(a => a._qi.ClientProductID.HasValue).Select(a => a._qi.ClientProductID.Value).Distinct().ToList();
                if (productIDlist.Count == 0)
                    return new List<MenuEHAClientProduct>();

                ClientProductRepository prodrep = new ClientProductRepository(uow);
                return prodrep.GetProductsByIDList(productIDlist);
            }
        }

        #endregion

        #region Quote Validation

        /// <summary>
        /// Changes the quote state on the job and job financials based on the integration mode
        /// </summary>
        /// <param name="header"></param>
        /// <param name="job"></param>
        /// <param name="integrationMode"></param>
        [Obsolete("injected job is on a differnet context - do not use")]
        public bool SetQuoteStateOnJob(EHAJobQuoteHeader header, EHAJobView job, int userID, QuoteIntegrationMode integrationMode, QuoteIntegrationSource integrationSource)
        {
            bool _changedstate;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                _changedstate = SetQuoteStateOnJob(uow, header, job, userID, integrationMode, integrationSource);
                uow.SaveAllChanges();
            }

            return _changedstate;
        }

        /// <summary>
        /// Internal method to check for change in quote state and make appropriate changes to quote and job financials
        /// based on the integration mode provided
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="header"></param>
        /// <param name="job"></param>
        /// <param name="integrationMode"></param>
        /// <returns>Is the quote state accepted?</returns>
        protected internal bool SetQuoteStateOnJob(UnitOfWorkMC uow, EHAJobQuoteHeader header, EHAJobView job, int userID, QuoteIntegrationMode integrationMode, QuoteIntegrationSource integrationSource)
        {
            if (uow == null || header == null || job == null)
                throw new NullReferenceException("Context or Quote header or Job is null");

            bool _changedstate = true;

            switch (integrationMode)
            {
                case QuoteIntegrationMode.Accept:
                    if (header.Accepted == true)
                        _changedstate = false; //already accepted - effective no-op
                    else
                    {
                        _changedstate = true;
                    }
                    break;
                case QuoteIntegrationMode.Reject:
                    if (header.Accepted == false)
                        _changedstate = false; //already rejected - effective no-op
                    else
                    {
                        _changedstate = true;
                    }
                    break;
                case QuoteIntegrationMode.Discrete:
                    _changedstate = false;
                    break; //no-op   
            }

            if (_changedstate)
            {
                decimal _costtochange = header.VendorCost;
                decimal _materialstochange = header.Materials;
                decimal _jobamounttochange = header.JobAmount;

                decimal _newvendorcost = 0M;
                decimal _newmaterials = 0M;
                decimal _newjobamount = 0M;

                decimal _originalvendorcost = job.VendorPrice.HasValue ? job.VendorPrice.Value : 0M;
                decimal _originaljobamount = new decimal(job.JobAmount.HasValue ? job.JobAmount.Value : 0d);
                decimal _originalmaterials = job.MaterialSpend.HasValue ? job.MaterialSpend.Value : 0M;

                string _integrationmodestring = string.Empty;
                
                switch (integrationMode)
                {
                    case QuoteIntegrationMode.Accept:
                        _newvendorcost = _originalvendorcost + _costtochange;
                        _newmaterials = _originalmaterials + _materialstochange;
                        _newjobamount = _originaljobamount + _jobamounttochange;
                        _integrationmodestring = "acceptance";
                        break;
                    case QuoteIntegrationMode.Reject:
                        _newvendorcost = _originalvendorcost - _costtochange;
                        _newmaterials = _originalmaterials - _materialstochange;
                        _newjobamount = _originaljobamount - _jobamounttochange;
                        _integrationmodestring = "rejection";
                        break;
                }

               
                job.VendorPrice = _newvendorcost;
                job.MaterialSpend = _newmaterials;
                job.JobAmount = Convert.ToDouble(_newjobamount);

                string _note = "Job prices changed due to {0} of quote{5}.\r\nJob amount changed from {1} to {2}.\r\nMaterials changed from {3} to {4}.";
                string _note2 = "Job costs changed due to {0} of quote{3}.\r\nVendor Cost changed from {1} to {2}";
                string _sourcestring = string.Empty;

                switch (integrationSource)
                {
                    case QuoteIntegrationSource.Manual:
                        _sourcestring = " via manual override"; break;
                    case QuoteIntegrationSource.Variation:
                        _sourcestring = " via variation"; break;
                    case QuoteIntegrationSource.InProcessing:
                        _sourcestring = " via in-processing of service booking"; break;
                }

                UserRepository repUser = new UserRepository(uow);
                string _fromuser = repUser.GetUserName(userID);

                JobNoteES _noteservice = new JobNoteES(uow);

                string _message = string.Format(_note, new object[] { _integrationmodestring, Strings.FormatCurrency(_originaljobamount), Strings.FormatCurrency(_newjobamount), Strings.FormatCurrency(_originalmaterials), Strings.FormatCurrency(_newmaterials), _sourcestring });
                _noteservice.CreateNewNote(job.ID, _message, _fromuser, JobNoteTypes.Rate);

                if (_originalvendorcost != _newvendorcost)
                {
                    _message = string.Format(_note2, new object[] { _integrationmodestring, Strings.FormatCurrency(_originalvendorcost), Strings.FormatCurrency(_newvendorcost), _sourcestring });
                    _noteservice.CreateNewNote(job.ID, _message, _fromuser, JobNoteTypes.VendorPrice);
                }

                header.Accepted = integrationMode == QuoteIntegrationMode.Accept ? true : false;
            }

            return _changedstate;
        }

        /// <summary>
        /// Makes a full copy (not linked) of all quotes into another job and changes job finances to reflect change of state to quote
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="jobToCopyTo"></param>
        /// <param name="jobIdToCopyFrom"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        protected internal EHAJobView CopyQuotesToAnotherJob(UnitOfWorkMC uow, EHAJobView jobToCopyTo, int jobIdToCopyFrom, int userID)
        {
            JobQuoteES _service = new JobQuoteES(uow);
            foreach (var h in _service.CopyQuotesBetweenJobs(jobToCopyTo, jobIdToCopyFrom, userID))
            {
                SetQuoteStateOnJob(uow, h, jobToCopyTo, userID, QuoteIntegrationMode.Accept, QuoteIntegrationSource.InProcessing);
            }

            return jobToCopyTo;
        }

        #endregion

        #region Private methods

        private _json.DataTransferBaseJSON ValidateAddNewVariation(int jobID, List<JobQuoteItemClientProductDTO> products, List<JobQuoteItemFreeformDTO> freeforms, string quoteHeaderLabel, int userID, int? sessionID)
        {
            _json.DataTransferBaseJSON jsonresult = _json.DataTransferBaseJSON.CreateNewTransferBase();
            jsonresult.Status = true;

            if (products == null && freeforms == null)
            {
                jsonresult.Status = false;
                jsonresult.ErrorMessages.Add("valFatal", "No quote items provided");
                Logging.LogMessage(string.Format("Data Problem in JobQuoteDS.AddNewVariation. JobID: {0} Message: {1}", jobID.ToString(), "No quote items provided"), userID, sessionID);
      
                return jsonresult;
            }

            if (string.IsNullOrWhiteSpace(quoteHeaderLabel))
            {
                jsonresult.Status = false;
                jsonresult.ErrorMessages.Add("valFatal", "Quote Header Text not provided");
                Logging.LogMessage(string.Format("Data Problem in JobQuoteDS.AddNewVariation. JobID: {0} Message: {1}", jobID.ToString(), "Quote Header Text not provided"), userID, sessionID);
                
                return jsonresult;
            }

            jsonresult = ValidateJobForVariation(jobID, userID, sessionID);
            return jsonresult;
        }

        private _json.DataTransferBaseJSON ValidateJobForVariation(int jobID, int userID, int? sessionID)
        {
            _json.DataTransferBaseJSON jsonresult = _json.DataTransferBaseJSON.CreateNewTransferBase();
            jsonresult.Status = true;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jobrep = new JobRepository(uow);
                EHAJobView job = jobrep.getEntityByID(jobID);

                if (job == null)
                {
                    jsonresult.Status = false; jsonresult.ErrorMessages.Add("valFatal", "Job does not exist");
                    Logging.LogMessage(string.Format("Data Problem in JobQuoteDS.AddNewVariation. JobID: {0} Message: {1}", jobID.ToString(), "Job does not exist"), userID, sessionID);
                                       
                    return jsonresult;
                }

                if (job.WorkTypeID.HasValue == false || (job.WorkTypeID.HasValue && job.WorkTypeID.Value == (int)WorkTypes.IT_Installation))
                {
                    jsonresult.Status = false; jsonresult.ErrorMessages.Add("valFatal", "Job is wrong Work Type");
                    Logging.LogMessage(string.Format("Data Problem in JobQuoteDS.AddNewVariation. JobID: {0} Message: {1}", jobID.ToString(), "Job is wrong Work Type"), userID, sessionID);
                    
                    return jsonresult;
                }
            }

            return jsonresult;
        }

        

        protected bool HasVariations(int jobID, int userID, int? sessionID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobQuoteHeaderRepository repvariations = new JobQuoteHeaderRepository(uow);

                int _varcount = repvariations.GetQueryByJobID(jobID).Where(x => Operators.CompareString(x.Description, "Infield Manual Variation", false) == 0).ToList().Count;
                return _varcount > 0 ? true : false;
            }
        }

        #endregion
    }
}
