using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DTO.CRM;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkBusiness.Utilities;
using System.Data.Entity;

// ReSharper disable once CheckNamespace

namespace EasyLinkBusiness.DataTransformServices.CRM
{
    public class MemberCancelDTS : IDataTransformMemberBased
    {
        #region 'Members

        private List<int> _MemberIDList;

        #endregion 'Members  

        #region 'Constructor(s)

        public MemberCancelDTS()
        {
        }

        #endregion 'Constructor(s)

        #region 'Properties

        public List<int> MemberIDList
        {
            get
            {
                return _MemberIDList;
            }
        }

        #endregion 'Properties

        #region 'Methods

        public byte[] GetCancelledSubscriptionsExport(int userID, int clientFilter, DateTime startDate, DateTime endDate, ref string filename)
        {
            filename = string.Format("BRARETRA_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Cancelled_Subscriptions");
            var retBytes = Utilities.ExcelFunctions.GetExcel("BRARETRA Export", "Cancelled Subscriptions", DenormaliseMemberCancelledSubscriptionData(clientFilter, startDate, endDate));
            return retBytes;
        }

        private List<MemberCancelExportDTO> DenormaliseMemberCancelledSubscriptionData(int clientID, DateTime startDate, DateTime endDate)
        {
            var retList = new List<MemberCancelExportDTO>();
            try
            {
                _MemberIDList = new List<int>();
                using (DataAccess.UnitOfWorkMC uow = DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
                {

                    DataAccess.Repository.CRM.MemberProductRepository memProd_repo = new DataAccess.Repository.CRM.MemberProductRepository(uow);
                    var memberProducts = memProd_repo.GetMemberProductsForExport(clientID, false);
                    DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository mcsp_repo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(uow);
                    List<CRMData.MenuClientSubscriptionProduct> productList = mcsp_repo.GetQueryByClient(clientID).ToList();
                    var mIDList = (from mp in memberProducts
                        select mp.ID).ToList();

                    _MemberIDList = new List<int>();
                    // CIM-18147 - exec paging since this is getting big
                    for (int j = 1, loopTo = (int)Math.Round(Math.Truncate((double)(mIDList.Count + 1000 - 1) / 1000.0d)); j <= loopTo; j++)
                    {
                        int k = (j - 1) * 1000;
                        List<int> mpidList = mIDList.Skip(k).Take(1000)
                            .ToList();

                        DataAccess.Repository.CRM.MemberAuditRepository auditRepo = new DataAccess.Repository.CRM.MemberAuditRepository(uow);
                        var auditRaw = auditRepo.GetQueryByProductIdList(mpidList, startDate, endDate);
                        var auditTrail = auditRaw.AsNoTracking().Where(_a => _a.TableName.ToLower().StartsWith("member product") && Operators.CompareString(_a.ColumnName.ToLower(), "client status", false) == 0 && Operators.CompareString(_a.Process.ToLower(), "cancellation", false) == 0 && Operators.CompareString(_a.NewValue.ToLower(), "cancelled", false) == 0 && _a.InsertedDate >= startDate && _a.InsertedDate <= endDate).Select(_a => new EasyLinkGlobals.EasyLinkKVP<int, DateTime>() { Key = _a.PrimaryKeyValue, Value = _a.InsertedDate })
                            .Distinct()
                            .ToList();

                        retList.AddRange(TransposeExport(memberProducts, productList, auditTrail));
                    }
                }
                _MemberIDList = _MemberIDList.Distinct().ToList();
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
            }
            return retList;
        }

        private List<MemberCancelExportDTO> TransposeExport(List<CRMData.MemberProduct> memberProducts, List<CRMData.MenuClientSubscriptionProduct> mcsp, List<EasyLinkGlobals.EasyLinkKVP<int, DateTime>> auditTrail)
        {
            try
            {
                var retList = new List<MemberCancelExportDTO>();
                foreach (var at in auditTrail)
                {
                    var member = memberProducts.Find(x => x.ID == at.Key);
                    // CIM-18147 - If not null 
                    if (member != null)
                    {
                        var subscriptionExport = new MemberCancelExportDTO
                        {
                            SubscriptionID = member.MemberID.ToString(),
                            SubscriptionProductID = member.ID.ToString(),
                            ProductType = mcsp.Where(_mcsp => _mcsp.ID == member.ClientSubscriptionProductID).Select(_mcsp => _mcsp.Name).FirstOrDefault(),
                            StartDate = !member.JoinDate.HasValue ? string.Empty : member.JoinDate.Value.ToString("dd MMM yyyy"),
                            CancelDate = at.Value.ToString("dd MMM yyyy")
                        };
                        retList.Add(subscriptionExport);
                        MemberIDList.Add(member.MemberID);
                    }
                }
                return retList;
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
            }

            var retListRef = new List<MemberCancelExportDTO>();
            return retListRef;
        }

        #endregion 'Methods  
    }
}
