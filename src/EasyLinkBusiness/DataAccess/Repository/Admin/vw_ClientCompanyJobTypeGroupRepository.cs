using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
	public class vw_ClientCompanyJobTypeGroupRepository : RepositoryMS<vw_DALDEFENClientCompanyJobTypeGroup>
	{
		// constructor
		public vw_ClientCompanyJobTypeGroupRepository(MultiContextUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}
		public override vw_DALDEFENClientCompanyJobTypeGroup getEntityByID(int id)
		{
			return GetQueryByID(id).FirstOrDefault();
		}

		public override IQueryable<vw_DALDEFENClientCompanyJobTypeGroup> GetQueryByID(int id)
		{
			throw new InvalidOperationException("The view does not have an ID or a single column primary key defined. Anything 'by ID' is therefore invalid");
		}
		#region Private methods
		/// <summary>
		/// Gets the context query.
		/// </summary>
		/// <returns>IQueryable&lt;vw_DALDEFENClientCompanyJobTypeGroup&gt;.</returns>
		protected internal IQueryable<vw_DALDEFENClientCompanyJobTypeGroup> GetQuery()
		{
			return Context<EasyLinkEntities>()
				.vw_DALDEFENClientCompanyJobTypeGroup
				.Select(_v => _v);
		}
		protected internal IQueryable<vw_DALDEFENClientCompanyJobTypeGroup> GetQueryByClientCompanyIDs(List<int> clientCompanyIDs)
		{
			return GetQuery().Where(v => clientCompanyIDs.Contains(v.ClientCompanyID));
		}
		protected internal IQueryable<vw_DALDEFENClientCompanyJobTypeGroup> GetQueryByJobTypeGroups(List<int> jobTypeGroupIDs)
		{
			return GetQuery().Where(v => jobTypeGroupIDs.Contains(v.JobTypeGroupID));
		}
		protected internal IQueryable<vw_DALDEFENClientCompanyJobTypeGroup> GetQueryByClientCompanysAndJobTypeGroups(List<int> clientCompanyIDs, List<int> jobTypeGroupIDs)
		{
			return GetQueryByJobTypeGroups(jobTypeGroupIDs).Where(v => clientCompanyIDs.Contains(v.ClientCompanyID));
		}
		#endregion
	}
}
