using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Data.Entity;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
	public class vw_DALDEFENCountryRepository : RepositoryMS<vw_EHACountry>
	{
		// constructor
		public vw_DALDEFENCountryRepository(MultiContextUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}

		public override vw_EHACountry getEntityByID(int id)
		{
			return GetQueryByID(id).FirstOrDefault();
		}

		public override IQueryable<vw_EHACountry> GetQueryByID(int id)
		{
			return GetQuery().Where(mc => mc.CountryID == id);
		}
		#region Private methods
		/// <summary>
		/// Gets the context query.
		/// </summary>
		/// <returns>IQueryable&lt;vw_EHACountry&gt;.</returns>
		protected internal IQueryable<vw_EHACountry> GetQuery()
		{
			return Context<EasyLinkEntities>()
			.vw_EHACountry.AsNoTracking()
			.Select(_mc => _mc);
		}
		#endregion
		#region other methods
		public List<EasyLinkKVP<string, string>> GetDDLCountries()
		{
			return Context<EasyLinkEntities>()
				.vw_EHACountry
				.Select(_c => new EasyLinkKVP<string, string>() { Key = _c.CountryID.ToString(), Value = _c.Name})
				.ToList();
		}
		#endregion
	}
}
