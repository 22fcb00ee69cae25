using System.Linq;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public interface IMemberProductRepository
    {
        IQueryable<MemberProduct> GetQuery();
    }
}
