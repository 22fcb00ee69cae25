using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
	public class vwSuburbByMasterRepository : RepositoryMS<vw_DALDEFENSuburbByMasterSuburb>
	{
		// constructor
		public vwSuburbByMasterRepository(MultiContextUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}
		public override vw_DALDEFENSuburbByMasterSuburb getEntityByID(int id)
		{
			return GetQueryByID(id).FirstOrDefault();
		}
		public override IQueryable<vw_DALDEFENSuburbByMasterSuburb> GetQueryByID(int id)
		{
			return  GetQuery().Where(v => v.SuburbID == id);
		}
		public IQueryable<vw_DALDEFENSuburbByMasterSuburb> GetUncategorisedQueryByStateIDList(List<int> stateIDs)
		{
			return GetQuery().Where(v => v.DALDEFENSuburbID.HasValue == false && stateIDs.Contains(v.StateID));
		}
		#region Private methods
		/// <summary>
		/// Gets the context query.
		/// </summary>
		/// <returns>IQueryable&lt;vw_DALDEFENSuburbByMasterSuburb&gt;.</returns>
		protected internal IQueryable<vw_DALDEFENSuburbByMasterSuburb> GetQuery()
		{
			return Context<EasyLinkEntities>()
				.vw_DALDEFENSuburbByMasterSuburb
				.Select(_v => _v);
		}
		#endregion
	}
}
