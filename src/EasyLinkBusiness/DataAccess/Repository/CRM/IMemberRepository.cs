using System.Linq;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public interface IMemberRepository
    {
        IQueryable<Member> GetQueryByID(int id);
    }
}
