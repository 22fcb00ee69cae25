using System.Linq;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberAuditRepository : UOWPatternLib.RepositoryMS<EasyLinkBusiness.CRMData.MemberAudit>
    {
        public MemberAuditRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EasyLinkBusiness.CRMData.MemberAudit getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByID(int id)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(_a => _a.ID == id).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByMemberID(int memberID)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(_a => _a.PrimaryKeyValue == memberID && _a.TableName.Equals("Member")).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByAddressIdList(System.Collections.Generic.List<int> addressIDs)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(a => addressIDs.Contains(a.PrimaryKeyValue)).Where(_a => _a.TableName.StartsWith("Member Address")).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByProductIdList(System.Collections.Generic.List<int> productIDs)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(a => productIDs.Contains(a.PrimaryKeyValue)).Where(_a => _a.TableName.StartsWith("Member Product")).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByProductIdList(System.Collections.Generic.List<int> productIDs, System.DateTime startDate, System.DateTime endDate)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(a => productIDs.Contains(a.PrimaryKeyValue)).Where(_a => _a.TableName.StartsWith("Member Product") && _a.InsertedDate >= startDate && _a.InsertedDate <= endDate).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByAddressIdList(System.Collections.Generic.List<int> addressIDs, System.DateTime startDate, System.DateTime endDate)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(a => addressIDs.Contains(a.PrimaryKeyValue)).Where(_a => _a.TableName.StartsWith("Member Address") && _a.InsertedDate >= startDate && _a.InsertedDate <= endDate).Select(_a => _a);
        }

        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByBillingAddressIdList(System.Collections.Generic.List<int> addressIDs)
        {
            return Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(a => addressIDs.Contains(a.PrimaryKeyValue)).Where(_a => _a.TableName.Equals("Member Billing Address")).Select(_a => _a);
        }

        protected internal System.Collections.Generic.List<int> GetMemberAddressAuditListForExport(int clientID, System.DateTime startDate, System.DateTime endDate)
        {
            var ctx = Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>();
            return (from _ma in ctx.MemberAudit
                    join _a in ctx.MemberAddress on _ma.PrimaryKeyValue equals _a.ID
                    join _mp in ctx.MemberProduct on _a.MemberProductID equals _mp.ID
                    join _csp in ctx.MenuClientSubscriptionProduct on _mp.ClientSubscriptionProductID equals _csp.ID
                    where _ma.TableName.ToLower().StartsWith("member address") && _ma.InsertedDate >= startDate && _ma.InsertedDate <= endDate
                        && _csp.ClientCompanyID == clientID
                    select _ma.PrimaryKeyValue).Distinct().ToList();
        }

        protected internal System.Collections.Generic.List<int> GetMemberAddressColumnNameAuditListForExport(System.DateTime startDate, System.DateTime endDate, string columnName, System.Collections.Generic.List<int> auditTrail)
        {
            return unitOfWork.context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().MemberAudit.Where(x => auditTrail.Contains(x.PrimaryKeyValue)).Select(_ma => _ma).Where(_ma => _ma.TableName.ToLower().StartsWith("member address") && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(_ma.ColumnName.ToLower(), columnName.ToLower(), false) == 0 && _ma.InsertedDate >= startDate && _ma.InsertedDate <= endDate).Select(_ma => _ma.PrimaryKeyValue).GroupBy(PrimaryKeyValue => PrimaryKeyValue, (PrimaryKeyValue, Group) => new
            {
                PrimaryKeyValue = PrimaryKeyValue,
                Group = Group
            }).Where(g => g.Group.Count() >= 2).Select(g => g.PrimaryKeyValue).ToList();
        }
        protected internal System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> GetQueryByMemberProductIDandAssociatedObject(int memberID,  int memberProductID, System.Collections.Generic.List<int> addressIDs)
        {
            System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> listMAByMemberID= GetQueryByMemberID(memberID);
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            list.Add(memberProductID);
            System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> listMAByMemberProductID = GetQueryByProductIdList(list);
            System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberAudit> listMAByMemberAddress = GetQueryByAddressIdList(addressIDs);
            return listMAByMemberID.Union(listMAByMemberProductID.Union(listMAByMemberAddress));
        }
    }

}
