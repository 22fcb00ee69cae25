using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkGlobals;


namespace EasyLinkBusiness.EntityServices.Admin
{
    public class JobCompletionCodeES : EntityServiceMC<EHAJobCompletionCode>
    {
        public JobCompletionCodeES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobCompletionCode AddNew(string Code,
                                           string Description,
                                           int ListOrder,
                                           int? ClientCompanyID,
                                           List<int> MaterialSpendClients)
        {
            var completionCode = new EHAJobCompletionCode();

            if (Code.Length > 20)
                Code = Strings.Left(Code, 20);

            if (Description.Length > 50)
                Description = Strings.Left(Description, 50);

            completionCode.Code = Code;
            completionCode.ClientCompanyID = ClientCompanyID;
            completionCode.Description = Description;
            completionCode.ListOrder = ListOrder;
            completionCode.Status = true;

            if(MaterialSpendClients != null)
                foreach (var client in MaterialSpendClients)
                    AddNewClientMaterials(completionCode, client);

            unitOfWork.context<EasyLinkEntities>().EHAJobCompletionCode.Add(completionCode);

            return completionCode;
        }

        public EHAJobCompletionCode Update(int ID, 
                                           bool Status, 
                                           string Code, 
                                           string Description, 
                                           int ListOrder, 
                                           int? ClientCompanyID, 
                                           List<int> MaterialSpendClients,
                                           List<int> HideInAppClients,
                                           List<int> HideInServiceDeliveryPortalClients)
        {
            var completionCode = this.GetCompletionCode(ID);

            if (completionCode == null)
                throw new EasyLinkException("Could not find Job Completion Code for ID: " + ID.ToString());

            if (completionCode != null)
            {
                if (Code.Length > 20)
                    Code = Strings.Left(Code, 20);

                if (Description.Length > 50)
                    Description = Strings.Left(Description, 50);

                completionCode.Code = Code;
                completionCode.ClientCompanyID = ClientCompanyID;
                completionCode.Description = Description;
                completionCode.ListOrder = ListOrder;
                completionCode.Status = Status;

                var allClientMaterialCompanies = completionCode.EHACompletionClientCompany.ToList();

                if (MaterialSpendClients != null)
                {
                    foreach (var client in MaterialSpendClients)
                    {
                        var clientMaterial = allClientMaterialCompanies.Where(ms => ms.ClientCompanyID == client).FirstOrDefault();

                        if (clientMaterial == null)
                            this.AddNewClientMaterials(completionCode, client);
                        else
                            clientMaterial.IsMaterialSpend = true;
                    }

                    foreach (var c in allClientMaterialCompanies)
                    {
                        var isMatch = MaterialSpendClients.Where(ms => ms == c.ClientCompanyID).FirstOrDefault();
                        if (isMatch == 0)
                            c.IsMaterialSpend = false;
                    }
                }
                else
                {
                    foreach (var client in allClientMaterialCompanies)
                        client.IsMaterialSpend = false;
                }

                if (HideInAppClients != null)
                {
                    foreach (var client in HideInAppClients)
                    {
                        var clientHideInApp = completionCode.EHACompletionClientCompany.Where(ms => ms.ClientCompanyID == client).FirstOrDefault();

                        if (clientHideInApp == null)
                            this.AddNewClientHideInApp(completionCode, client);
                        else
                            clientHideInApp.IsHideInApp = true;
                    }

                    foreach (var c in allClientMaterialCompanies)
                    {
                        var isMatch = HideInAppClients.Where(ms => ms == c.ClientCompanyID).FirstOrDefault();
                        if (isMatch == 0)
                            c.IsHideInApp = false;
                    }
                }
                else
                {
                    foreach (var client in allClientMaterialCompanies)
                        client.IsHideInApp = false;
                }

                if (HideInServiceDeliveryPortalClients != null)
                {
                    foreach (var client in HideInServiceDeliveryPortalClients)
                    {
                        var clientHideInServiceDeliveryPortal = completionCode.EHACompletionClientCompany.Where(ms => ms.ClientCompanyID == client).FirstOrDefault();

                        if (clientHideInServiceDeliveryPortal == null)
                            this.AddNewClientHideInServiceDeliveryPortal(completionCode, client);
                        else
                            clientHideInServiceDeliveryPortal.IsHideInServiceDeliveryPortal = true;
                    }

                    foreach (var c in allClientMaterialCompanies)
                    {
                        var isMatch = HideInServiceDeliveryPortalClients.Where(ms => ms == c.ClientCompanyID).FirstOrDefault();
                        if (isMatch == 0)
                            c.IsHideInServiceDeliveryPortal = false;
                    }
                }
                else
                {
                    foreach (var client in allClientMaterialCompanies)
                        client.IsHideInServiceDeliveryPortal = false;
                }
            }

            return completionCode;
        }

        private EHAJobCompletionCode GetCompletionCode(int ID)
        {
            var _completionCodeRepository = new JobCompletionCodeRepository(this.unitOfWork);
            var _completionCode = _completionCodeRepository.GetQueryByID(ID).Include(c => c.EHACompletionClientCompany).FirstOrDefault();

            return _completionCode;
        }

        private EHACompletionClientCompany AddNewClientMaterials(EHAJobCompletionCode completionCode, int clientCompanyID)
        {
            var _clientCompany = new EHACompletionClientCompany();

            _clientCompany.ClientCompanyID = clientCompanyID;
            _clientCompany.IsMaterialSpend = true;
            completionCode.EHACompletionClientCompany.Add(_clientCompany);

            return _clientCompany;
        }

        private EHACompletionClientCompany AddNewClientHideInApp(EHAJobCompletionCode completionCode, int clientCompanyID)
        {
            var _clientCompany = new EHACompletionClientCompany();

            _clientCompany.ClientCompanyID = clientCompanyID;
            _clientCompany.IsHideInApp = true;
            completionCode.EHACompletionClientCompany.Add(_clientCompany);

            return _clientCompany;
        }

        private EHACompletionClientCompany AddNewClientHideInServiceDeliveryPortal(EHAJobCompletionCode completionCode, int clientCompanyID)
        {
            var _clientCompany = new EHACompletionClientCompany();

            _clientCompany.ClientCompanyID = clientCompanyID;
            _clientCompany.IsHideInServiceDeliveryPortal = true;
            completionCode.EHACompletionClientCompany.Add(_clientCompany);

            return _clientCompany;
        }

    }
}
