using EasyLinkBusiness.DataAccess.Repository.Address;
using EasyLinkBusiness.IDataAccess;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkGlobals.Admin;
using EasyLinkGlobals.Job;
using EasyLinkGlobals.Menu;
using EasyLinkGlobals.Registeration;
using EasyLinkGlobals.Report;
using EasyLinkGlobals.Website;
using EasyLinkMSDA.Utilities;
using LANTEVIA.Utilities.Types;
using LANTEVIAUtilities.DataManipulations;
using UOWPatternLib;
using EasyLink.Core.Utilities.Extensions.SqlClient;
using EasyLinkBusiness.CommandReceiver;


using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class MenuJobEventRepository : RepositoryMS<MenuEHAJobEvent>
    {

        public MenuJobEventRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHAJobEvent getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAJobEvent> GetQueryByID(int id) {
			return GetQuery().Where(e => e.ID == id);
		}




        protected internal IQueryable<MenuEHAJobEvent> GetQuery() {
            return Context<EasyLinkEntities>().MenuEHAJobEvent.Select(_e => _e);
        }
    }
}
