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
using EasyLinkBusiness.JobManagement;
using System.Data.Entity.Core.Objects;

namespace EasyLinkBusiness.DataAccess.Repository.Job {
    public class EasyBuildJobRepository : RepositoryMS<vw_EHA_EBJobDetails>
    {
        public EasyBuildJobRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public vw_EHA_EBJobDetails GetByID(int id) {
			return Context<EasyLinkEntities>().vw_EHA_EBJobDetails.Where(_j=>_j.ID == id).Select(_j=>_j).FirstOrDefault();
		}



        public override vw_EHA_EBJobDetails getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }



        public override IQueryable<vw_EHA_EBJobDetails> GetQueryByID(int id)
		{
			return GetQuery().Where ( e =>
				e.ID == id
			);
		}


		protected internal IQueryable<vw_EHA_EBJobDetails> GetQuery()
		{
            return Context<EasyLinkEntities>().vw_EHA_EBJobDetails.Select(_e => _e);
		}

    }
}
