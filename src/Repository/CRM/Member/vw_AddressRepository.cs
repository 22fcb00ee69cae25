using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DTO.CRM;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class vw_AddressRepository : RepositoryMS<vw_MemberAddressSearch>
    {

        #region Constructors

        public vw_AddressRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region Methods
        /// <summary>
        /// get vw_MemberAddressSearch entity using the id.
        /// </summary>
        /// <param name="id"> ID of the vw_MemberAddressSearch</param>
        /// <returns>vw_MemberAddressSearch.</returns>
        public vw_MemberAddressSearch getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        /// <summary>
        /// Queries the vw_MemberAddressSearch entity using the ID and return an IQuerayable collection.
        /// </summary>
        /// <param name="id"> ID of the vw_MemberAddressSearch</param>
        /// <returns> IQueryable<vw_MemberAddressSearch>.</returns>
        public IQueryable<vw_MemberAddressSearch> GetQueryByID(int id)
        {
            return GetQuery()
                   .Where(_a => _a.ID == id);
        }

        /// <summary>
        /// Queries the associated members and return a DTO list.
        /// </summary>
        /// <param name="addressID"> Address ID associated to a an transfer action</param>
        /// <returns> List of associated Members</returns>
        public List<TriageAddressListDTO> GetTriageAddressDTOByID(int addressID)
        {
            return Context<EasyBuildClientEntities>().vw_MemberAddressSearch
                   .Where(_a => _a.ID == addressID)
                   .Select(_a => new TriageAddressListDTO
                   {
                       ID = _a.ID,
                       BillingAddress = _a.BillingAddress,
                       Occupance = _a.Occupance,
                       OccupanceID = _a.AddressOccupanceTypeID,
                       Postcode = _a.PostCode,
                       State = _a.State,
                       StreetName = _a.StreetName,
                       StreetNumber = _a.StreetNumber,
                       StreetType = _a.StreetType,
                       StreetSuffix = _a.StreetSuffix,
                       Suburb = _a.Suburb
                   })
                   .ToList();
        }

        /// <summary>
        /// Queries the addresses associated by memberID and return an IQuerayable collection.
        /// </summary>
        /// <param name="memberID"> ID of the Member</param>
        /// <returns> IQueryable<vw_MemberAddressSearch>.</returns>
        public IQueryable<vw_MemberAddressSearch> GetQueryByMemberID(int memberID)
        {
            return GetQuery()
                   .Where(_a => _a.MemberID == memberID);
        }

        /// <summary>
        /// Returns an IQueryable of vw_MemberAddressSearch.
        /// </summary>
        /// <returns> IQueryable<vw_MemberAddressSearch>.</returns>
        protected internal IQueryable<vw_MemberAddressSearch> GetQuery()
        {
            return Context<EasyBuildClientEntities>().vw_MemberAddressSearch
                   .Select(_a => _a);
        }


        /// <summary>Gets the untracked vw_MemberAddressSearch records whose ID is in the given list.</summary>
        /// <param name="auditTrail">IDs of the addresses to load.</param>
        /// <returns>list of vw_MemberAddressSearch</returns>
        protected internal List<vw_MemberAddressSearch> GetAuditMemberAddresses(List<int> auditTrail)
        {
            return unitOfWork.context<EasyBuildClientEntities>().vw_MemberAddressSearch
                .Where(x => auditTrail.Contains(x.ID))
                .Select(_vwmas=> _vwmas)
                .AsNoTracking()
                .ToList();
        }
        #endregion
    }
}
