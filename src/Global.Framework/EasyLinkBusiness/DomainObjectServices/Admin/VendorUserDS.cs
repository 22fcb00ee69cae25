namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    using System;
    using System.Linq; //Needed for Skip infoQollection
    using System.Linq.Dynamic.Core; //Needed for Sorting at the query VendorUser
    using System.Reflection;

    using EasyLinkBusiness;
    using EasyLinkBusiness.DataAccess;
    using EasyLinkBusiness.DataAccess.Repository.Admin;
    using EasyLinkBusiness.Models;
    using EasyLinkBusiness.DTO.Admin;
    using EasyLinkBusiness.DomainObjectServices;

    public class VendorUserDS
    {
        private Int32 mUserID;
        private Int32? mSessionID;

        public VendorUserDS(Int32 userID, Int32? sessionID)
        {
            this.mUserID = userID;
            this.mSessionID = sessionID;
        }

        public VendorUserDTO GetVendorUserForGrid(Int32 pageNum, Int32 pageSize, String sidx, String sord, Int32 vendorID)
        {
            VendorUserDTO dto = new VendorUserDTO();
            dto.PageSize = pageSize;
            dto.PageNumber = pageNum;

            Int32 skipCount = checked((pageNum - 1) * pageSize); //This is for the skip count.

            using (UnitOfWorkMC context = new UnitOfWorkMC())
            {
                VendorUserRepository repository = new VendorUserRepository(context);
                var query = repository.GetQueryForVendorUserGrid(vendorID);

                String orderByClauseForVendorUser = BuildOrderByClause(query.ElementType, sidx, sord);

                dto.RecordCount = query.Count();
                dto.SourceData = query.OrderBy(orderByClauseForVendorUser).Skip(skipCount).Take(pageSize).ToList();
            }

            return dto;
        }

        private static String BuildOrderByClause(Type elementType, String sidx, String sord)
        {
            Type current = elementType;
            String[] parts = (sidx ?? String.Empty).Trim().Split('.');
            String[] names = new String[parts.Length];
            for (Int32 i = 0; i < parts.Length; i++)
            {
                PropertyInfo property = current.GetProperty(parts[i].Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new ArgumentException("Invalid sort column.", "sidx");
                names[i] = property.Name;
                current = property.PropertyType;
            }

            String direction = (sord ?? String.Empty).Trim();
            if (direction.Length > 0
                && !direction.Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !direction.Equals("ascending", StringComparison.OrdinalIgnoreCase)
                && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase)
                && !direction.Equals("descending", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction.", "sord");

            return String.Join(".", names) + " " + direction;
        }

        public EHAVendorUser UpdateVendorUser(Int32 UserID, int? SuburbID, string BusinessDayInstruction, string NonBusinessDayInstruction)
        {

            using (UnitOfWorkMC context = new UnitOfWorkMC())
            {
                VendorUserRepository Repository = new VendorUserRepository(context);
                EHAVendorUser vendorUserUpdated;
                bool records = Repository.GetQueryByID(UserID).Any();

                if (records)
                    vendorUserUpdated = Repository.Update(UserID, SuburbID, BusinessDayInstruction, NonBusinessDayInstruction);
                else
                {
                    vendorUserUpdated = Repository.AddNew(UserID, SuburbID, BusinessDayInstruction, NonBusinessDayInstruction);
                }
                context.SaveAllChanges();
                return vendorUserUpdated;
            }
        }

    }
}
