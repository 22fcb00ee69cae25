using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.EntityServices.Admin;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    #region "Job Type Group"
    /// <summary>
    /// Business logic for admin job type group setup page.
    /// </summary>
    public class JobTypeGroupDS
    {
        #region "Locals"
        private Nullable<int> mUserID;
        private Nullable<int> mSessionID;
        #endregion

        #region "Constructors"
        public JobTypeGroupDS(Nullable<int> userID,
                              Nullable<int> sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion

        #region "Public Methods"
        public int GetNextListOrder(int companyID)
        {
            int intOrder = 0;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                JobTypeGroupRepository repos = new JobTypeGroupRepository(unitOfWork);
                List<MenuJobTypeGroup> jobTypeGroups = repos.GetMenuJobTypeGroupByCompanyID(companyID).ToList();

                if (jobTypeGroups != null)
                {
                    foreach (MenuJobTypeGroup jobTypeGroup in jobTypeGroups)
                    {
                        if (jobTypeGroup.ListOrder.HasValue && jobTypeGroup.ListOrder > intOrder)
                        {
                            intOrder = jobTypeGroup.ListOrder.Value;
                        }
                    }
                }

                int intRemainder = intOrder % 10;
                int intResult;
                if (intRemainder == 0)
                {
                    intResult = checked(intOrder + 10);
                }
                else
                {
                    intRemainder = checked(10 - intRemainder);
                    intResult = checked(intOrder + intRemainder);
                }

                return intResult;
            }
        }

        public MenuJobTypeGroup SaveJobTypeGroup(int ID,
                                                 string Code,
                                                 bool Status,
                                                 bool HideInSearchFilter,
                                                 int ListOrder,
                                                 string ExternalName,
                                                 int CompanyID,
                                                 int UserID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                JobTypeGroupES serviceLayer = new JobTypeGroupES(unitOfWork);
                JobTypeGroupRepository repos = new JobTypeGroupRepository(unitOfWork);
                MenuJobTypeGroup jobTypeGroup = null;

                if (ID > 0)
                {
                    // edit
                    if ((from cc in repos.GetAllQuery(CompanyID, Code)
                         where cc.Code == Code && cc.ID != ID
                         select cc).Any())
                    {
                        throw new Exception("Job Type Group " + Code + " already exists.");
                    }

                    jobTypeGroup = serviceLayer.Update(ID, Status, HideInSearchFilter, ListOrder, ExternalName, UserID);
                    unitOfWork.SaveAllChanges();
                }
                else
                {
                    // add new
                    if ((from cc in repos.GetAllQuery(CompanyID, Code)
                         where cc.Code == Code
                         select cc).Any())
                    {
                        return jobTypeGroup;
                    }

                    jobTypeGroup = serviceLayer.AddNew(Code, Status, HideInSearchFilter, ListOrder, ExternalName, CompanyID, UserID);
                    unitOfWork.SaveAllChanges();

                    if (jobTypeGroup != null)
                    {
                        ETAAdmin.InitialiseETANewGroup(jobTypeGroup.ID, UserID);
                    }
                }

                return jobTypeGroup;
            }
        }

        public DataTransferBaseJSON GetJobTypeGroup(int ID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                JobTypeGroupRepository repos = new JobTypeGroupRepository(unitOfWork);
                IQueryable<MenuJobTypeGroup> query = repos.GetQueryByID(ID);
                JobTypeGroupDTO jtg = query.Select(u => new JobTypeGroupDTO
                                                   {
                                                       CompanyID = u.CompanyID,
                                                       ExternalName = u.ExternalName,
                                                       Status = u.Status,
                                                       Code = u.Code,
                                                       ID = u.ID,
                                                       ListOrder = u.ListOrder.HasValue ? u.ListOrder.Value : 1000
                                                   }).FirstOrDefault();

                DataTransferBaseJSON dataTran = DataTransferBaseJSON.CreateNewTransferBase();

                if (jtg == null)
                {
                    dataTran.Status = false;
                    dataTran.ErrorMessages.Add("valNotFound", "Job Type Group not found");

                    return dataTran;
                }

                dataTran.Data.Add("JobTypeGroup", jtg);

                return dataTran;
            }
        }

        public bool SaveJobTypeGroupClientProducts(int JobTypeGroupID,
                                                   List<int> ClientSubscriptionProductIDs,
                                                   int UserID)
        {
            if (JobTypeGroupID > 0)
            {
                using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
                {
                    JobTypeGroupClientProductES jobTypeGroupClientProductES = new JobTypeGroupClientProductES(unitOfWork);
                    JobTypeGroupClientProductRepository repos = new JobTypeGroupClientProductRepository(unitOfWork);
                    JobTypeGroupClientProduct jobTypeGroupProduct;

                    // find new added client products
                    if (ClientSubscriptionProductIDs != null)
                    {
                        foreach (int id in ClientSubscriptionProductIDs)
                        {
                            if (repos.GetQueryByJobTypeGroupAndClientSubscriptionProduct(JobTypeGroupID, id) == null)
                            {
                                // add new
                                jobTypeGroupClientProductES.AddNew(JobTypeGroupID, id, UserID);
                            }
                            else
                            {
                                // update delete flag
                                jobTypeGroupProduct = jobTypeGroupClientProductES.Update(JobTypeGroupID, id, false, UserID);
                            }
                        }
                    }

                    // delete client products which are not in the list
                    List<JobTypeGroupClientProduct> jtgcp = repos.GetClientSubscriptionProductsByJobGroupTypeID(JobTypeGroupID);
                    if (jtgcp != null)
                    {
                        foreach (JobTypeGroupClientProduct jobTypeGroup in jtgcp)
                        {
                            if (ClientSubscriptionProductIDs == null)
                            {
                                jobTypeGroupClientProductES.Update(jobTypeGroup.JobTypeGroupID, jobTypeGroup.ClientSubscriptionProductID, true, UserID);
                            }
                            else if (ClientSubscriptionProductIDs.Find(x => x == jobTypeGroup.ClientSubscriptionProductID) == 0)
                            {
                                jobTypeGroupClientProductES.Update(jobTypeGroup.JobTypeGroupID, jobTypeGroup.ClientSubscriptionProductID, true, UserID);
                            }
                        }
                    }

                    unitOfWork.SaveAllChanges();

                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public EasyLinkKVP<int, string> GetJobTypeGroupClientProduct(int JobTypeGroupID, int ClientCompanyID)
        {
            EasyLinkKVP<int, string> kvp = new EasyLinkKVP<int, string>();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repos = new MenuClientSubscriptionProductRepository(unitOfWork);
                JobTypeGroupClientProductRepository repos2 = new JobTypeGroupClientProductRepository(unitOfWork);

                List<MenuClientSubscriptionProduct> clientSubProd = repos.GetClientSubscriptionProductsByCompanyID(ClientCompanyID);
                if (clientSubProd != null)
                {
                    foreach (MenuClientSubscriptionProduct cs in clientSubProd)
                    {
                        EasyLinkKVP<int, string> found = repos2.GetKVPByJobTypeGroupAndClientSubscriptionProduct(JobTypeGroupID, cs.ID);
                        if (found != null)
                        {
                            kvp.Key = found.Key;
                            kvp.Value = found.Value;

                            return kvp;
                        }
                    }
                }
            }

            return kvp;
        }
        #endregion

        #region "Lists"
        public List<EasyLinkKVP<string, string>> GetJobTypeGroupByClientForDDL(int companyID, Nullable<int> clientCompanyID, bool addBlank)
        {
            List<EasyLinkKVP<string, string>> lstKVP = new List<EasyLinkKVP<string, string>>();

            if (addBlank)
            {
                lstKVP.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });
            }

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                JobTypeGroupRepository repos = new JobTypeGroupRepository(unitOfWork);
                if (clientCompanyID.HasValue)
                {
                    lstKVP.AddRange(repos.GetDDLJobTypeGroupsByClient(companyID, clientCompanyID.Value));
                }
                else
                {
                    lstKVP.AddRange(repos.GetDDLJobTypeGroups(companyID));
                }
            }

            return lstKVP;
        }
        #endregion
    }
    #endregion
}
