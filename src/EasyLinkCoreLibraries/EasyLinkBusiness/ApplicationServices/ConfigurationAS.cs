using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.Config;

namespace EasyLinkBusiness.ApplicationServices
{
    public class ConfigurationAS
    {
        public static EasyLinkKVP<string, int> GetSourceNameAndApplicationIDBySourceID(Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberSourceRepository sr = new MenuMemberSourceRepository(uow);

                return sr.GetQueryByID((int)sourceID).Select(s => new EasyLinkKVP<string, int>
                    {
                        Key = s.Name,
                        Value = s.ApplicationID
                    }).FirstOrDefault();
            }
        }

        public static int? GetApplicationIDFromSourceID(Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberSourceRepository sr = new MenuMemberSourceRepository(uow);

                int appID = sr.GetQueryByID((int)sourceID).Select(s => s.ApplicationID).FirstOrDefault();

                if (appID == 0)
                    return null;
                else
                    return appID;
            }
        }

        public static List<int> GetSourceIDsForApplication(Enums.Application app)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberSourceRepository sr = new MenuMemberSourceRepository(uow);

                return sr.GetQuery().Where(s => s.ApplicationID == (int)app)
                    .Select(s => s.ID)
                    .ToList();
            }
        }

        public static bool IsJobHeldByRule(int clientCompanyID)
        {
            if (clientCompanyID == 1373)
                return true;

            return false;
        }

        public static Enums.SystemHealthStatus GetOverallSystemHealthStatus()
        {
            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                SystemHealthRepository r = new SystemHealthRepository(uow);
                return r.GetOverallSystemStatus();
            }
        }


    }
}
