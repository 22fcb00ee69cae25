using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;
using EasyLinkBusiness.DTO.CRM;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
	public class MemberKPIRepository : RepositoryMS<MenuMemberKPI>
    {

		#region Constants

		private const int nameLength = 50;
		private const int DynamicWhereLength = 500;
		private const int ChildMethodLength = 100;

		#endregion


		#region Constructor

		public MemberKPIRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

		#endregion


		#region GetEntity

		public MenuMemberKPI getEntityByID(int id)
        {
            return Context<EasyBuildClientEntities>().MenuMemberKPI
                .Where(_mk => _mk.ID == id)
                .Select(_mk => _mk)
				.FirstOrDefault();
        }


		public override IQueryable<MenuMemberKPI> GetQueryByID(int id)
		{
			return this.GetQuery().Where(k => k.ID == id);
		}

		public List<CRMKPIListItemDTO> GetKpiListItemsByMode(int? ClientID, EasyLinkGlobals.Enums.KPIMode KPIMode)
		{
			var list = Context<EasyBuildClientEntities>().MenuMemberKPI
				.Where(_mk => (!_mk.ClientCompanyID.HasValue || !ClientID.HasValue || ClientID.Value == _mk.ClientCompanyID)
						&& _mk.ModeID == (int)KPIMode 
						&& _mk.Status == true && !_mk.ParentID.HasValue)
				.OrderBy(_mk => _mk.ListOrder)
				.Select(_mk => new CRMKPIListItemDTO
				{
					ID = _mk.ID,
					Name = _mk.Name,
					IsDrillDown = _mk.IsDrillDown
				}).ToList();

			return list;
		}

        public List<CRMKPIListItemDTO> GetChildKPIListItemsByParent(int? clientID, int parentID)
        {
            var list = Context<EasyBuildClientEntities>().MenuMemberKPI
                .Where(_mk => (!_mk.ClientCompanyID.HasValue || !clientID.HasValue || clientID.Value == _mk.ClientCompanyID)
                        && _mk.Status == true && _mk.ParentID.HasValue
                        && _mk.ParentID.Value == parentID)
                .OrderBy(_mk => _mk.ListOrder)
                .Select(_mk => new CRMKPIListItemDTO
                {
                    ID = _mk.ID,
                    Name = _mk.Name,
                    IsDrillDown = _mk.IsDrillDown
                }).ToList();

            return list;
        }

		protected internal IQueryable<MenuMemberKPI> GetQuery()
		{
			return Context<EasyBuildClientEntities>().MenuMemberKPI.Select(_k => _k);
		}
		#endregion


		#region Protected Internal

        protected internal MenuMemberKPI Add(
            int ID, string name, bool status, int listOrder, bool isDrillDown, int? clientCompanyID, int crmKpiModeID, int? parentID, string getChildMethodName, string dynamicWhere
        )
        {
            if (Validate(name, ref getChildMethodName, ref dynamicWhere))
            {
                MenuMemberKPI mk = new MenuMemberKPI();
                mk.ID = ID;
                mk.ModeID = crmKpiModeID;
                mk.Name = name;
                mk.IsDrillDown = isDrillDown;
                mk.ParentID = parentID;

                mk.DynamicWhere = dynamicWhere;
				mk.GetChildrenMethodName = getChildMethodName;
                
                mk.Status = status;
				mk.ListOrder = listOrder;
				mk.ClientCompanyID = clientCompanyID;

                Context<EasyBuildClientEntities>().MenuMemberKPI.Add(mk);
                return mk;
            }
            else
                return null;
        }

        protected internal MenuMemberKPI Update(
            int crmKpiID, bool status, int listOrder, string name, bool isDrillDown, int? clientCompanyID, int crmKpiModeID, int? parentID, string getChildMethodName, string dynamicWhere
        )
        {
            if (Validate(name, ref getChildMethodName, ref dynamicWhere))
            {
                MenuMemberKPI mk = getEntityByID(crmKpiID);
                if (mk == null)
                    throw new NullReferenceException("KPI not found for ID: " + crmKpiID);
                mk.ModeID = crmKpiModeID;
                mk.Name = name;
                mk.IsDrillDown = isDrillDown;
                mk.ParentID = parentID;
                mk.DynamicWhere = dynamicWhere;
                mk.GetChildrenMethodName = getChildMethodName;
                
                mk.Status = status;
				mk.ListOrder = listOrder;
				mk.ClientCompanyID = clientCompanyID;

                return mk;
            }
            else
                return null;
        }

        private bool Validate(string name, ref string getChildMethodName, ref string dynamicWhere)
        {
            if (String.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Name is missing");
            if (name.Length > nameLength)
                throw new InvalidConstraintException("Name is too long");

            if (String.IsNullOrWhiteSpace(getChildMethodName))
                getChildMethodName = null;
            else if (getChildMethodName.Length > ChildMethodLength)
                throw new InvalidConstraintException("Get Child Method Name is too long");

            if (String.IsNullOrWhiteSpace(dynamicWhere))
                dynamicWhere = null;
            else if (dynamicWhere.Length > DynamicWhereLength)
                throw new InvalidConstraintException("Dynamic Where clause is too long");
            
            return true;
        }        
    }

	#endregion
}
