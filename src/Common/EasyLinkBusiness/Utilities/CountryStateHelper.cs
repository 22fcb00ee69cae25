using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLink.Core.ServiceLayer.Job;
using System.Linq;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Utilities
{
    public class CountryStateHelper
    {
        private JobRepository _jobViewRepo;
        private MenuStateRepository _stateRepo;

        public CountryStateHelper(MultiContextUnitOfWork uow)
        {
            _jobViewRepo = new JobRepository(uow);
            _stateRepo = new MenuStateRepository(uow);
        }

        public int GetCountryIDByJobID(int JobId)
        {
            int CountryID = 0;
            int? stateID = _jobViewRepo.GetQueryByID(JobId).Where(j => j.StateID.HasValue).AsNoTracking().Select(j => j.StateID.Value).FirstOrDefault();
            if (stateID.HasValue)
                CountryID = _stateRepo.GetQueryByID(stateID.Value).AsNoTracking().Select(s => s.CountryID).FirstOrDefault();

            return CountryID;
        }
    }
}
