using System;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Dynamic.Core;
using System.Linq;
using EasyLinkBusiness.DataAccess.Repository.Account;
using LANTEVIA.Libraries.Types.Lib_2010_or_higher.StringFunctions;
using HtmlAgilityPack;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class DiscountVoucherCodeES : EntityServiceMC<DiscountVoucherCode>
    {
        private int publicWebsiteMemberSourceID = 2;

        public DiscountVoucherCodeES(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }

        public JQGridDTO GetDiscountVouchersForJQGrid(int pageNum, int pageSize, string sidx, string sord, int clientID, int statusID, int userID)
        {
            int offset = ((pageNum - 1) * pageSize);

            if (sidx == "ClientCompanyName") sidx = "ClientCompanyID";

            if (!IsSortablePath(sidx)) sidx = "ID";
            string direction = (sord != null && sord.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase)) ? "desc" : "asc";

            var SortColumn = sidx.Trim() + " " + direction;

            bool? status;
            if (statusID == 1) status = true; else if (statusID == 0) status = false; else status = null;

            var userRep = new UserRepository(unitOfWork);
            int? linkedClient = userRep.GetClientCompanyIDByUserID(userID);
            if (linkedClient.HasValue) clientID = linkedClient.Value;


            var rep = new DiscountVoucherCodeRepository(unitOfWork);
            var repClient = new ClientCompanyRepository(unitOfWork);


            var voucherCodes = rep.GetDiscountVoucherCodesByClientStatus(clientID, status);
            int totalRecordCount = voucherCodes.Count();

            var list = voucherCodes.Distinct().OrderBy(SortColumn).Skip(offset).Take(pageSize).ToList();

            List<int> cIDs = list.Select(_s => _s.ClientCompanyID).Distinct().ToList();
            List<EasyLinkKVP<int, string>> companies = repClient.GetClientCompanyByIDList(cIDs).Select(c => new EasyLinkKVP<int, string>() { Key = c.ID, Value = c.Name }).ToList();

            List<GridRow> rows = new List<GridRow>();

            foreach (var a in list)
            {
                List<string> cell;

                string lCompany = companies.Where(_c => _c.Key == a.ClientCompanyID).Select(_c => _c.Value).FirstOrDefault();
                if (lCompany.Length > 31) lCompany = lCompany.Left(28) + "...";
                string channel = a.MenuMemberSource.Name;
                if (channel.Length > 31) channel = channel.Left(28) + "...";

                bool isPublicWebsite = false;
                if (a.MenuMemberSourceID == publicWebsiteMemberSourceID) isPublicWebsite = true;

                cell = new List<string>() { 
                    string.Format("{0}",a.ID.ToString()),
					string.Format("{0}",a.Name),
					string.Format("{0}",a.Value.ToString()),
					string.Format("{0}",a.MenuDiscountType.ShortName),
					string.Format("{0}",(a.Status ? "Active" : "Inactive")),
					string.Format("{0}",(isPublicWebsite ? "Yes" : "No")),
					string.Format("{0}",channel),
					string.Format("{0}",lCompany),
					string.Format("{0}",a.ClientCompanyID),
					string.Format("{0}",a.Status.ToString()),
					string.Format("{0}",a.MenuDiscountTypeID),
					string.Format("{0}",a.MenuMemberSourceID),
					string.Format("{0}",a.Description),
					string.Format("{0}",isPublicWebsite.ToString()),
					string.Format("{0}",(a.ExpiryDate.HasValue ? a.ExpiryDate.Value.ToString("dd/MMM/yyyy hh:mm tt") : "")),
					string.Format("{0}",(a.ExpiryDate.HasValue ? a.ExpiryDate.Value.ToString("dd/MMM/yyyy") : "")),
					string.Format("{0}",(a.ExpiryDate.HasValue ?  a.ExpiryDate.Value.ToString("hh:mm tt") : ""))};

                rows.Add(new GridRow() { id = a.ID, cell = cell });
            }


            JQGridDTO jQGridDTO = new JQGridDTO() { rows = rows, page = pageNum, records = totalRecordCount, total = (int)Math.Round(Math.Truncate((double)(totalRecordCount + pageSize - 1) / pageSize)) };

            return jQGridDTO;
        }

        private static bool IsSortablePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            Type type = typeof(DiscountVoucherCode);
            foreach (string part in path.Trim().Split('.'))
            {
                PropertyInfo prop = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null) return false;
                type = prop.PropertyType;
            }
            return true;
        }

        public Dictionary<string, string> ValidateForSave(string Name, int channelID, string Description, int? TypeID, decimal DiscountValue, bool updating, string ExpiryDate, string ExpiryTime)
        {
            var errors = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(Name)) errors.Add("valName", "A Voucher Name is required");
            else if (!updating)
            {
                var rep = new DiscountVoucherCodeRepository(unitOfWork);
                if (rep.GetDiscountVoucherByNameChannelID(Name, channelID).Count() > 0) errors.Add("valDupeDiscountVoucherName", "Voucher Name already in use");
            }

            if (string.IsNullOrWhiteSpace(Description)) errors.Add("valDescription", "A Voucher Description is required");

            if (!TypeID.HasValue) errors.Add("valType", "A Discount Type is required");
            else
            {
                if (TypeID.Value < 1) errors.Add("valType", "A Discount Type is required");
            }

            if (Convert.ToDouble(DiscountValue) < 0.01) errors.Add("valValue", "A Discount Value is required");

            DateTime _date;
            if (!DateTime.TryParse(ExpiryDate + " " + ExpiryTime, out _date)) errors.Add("valExpiryDate", "Invalid Expiry Date");

            return errors;
        }

        public DiscountVoucherCode AddNew(int ClientID, int ChannelID, string Name, string Description, int DiscountTypeID, decimal DiscountValue, bool Viewable, bool Status, string ExpiryDate, string ExpiryTime, int InsertedBy)
        {
            var entity = new DiscountVoucherCode();

            if (Name.Length > 100) Name = Name.Left(100);
            if (Description.Length > 1000) Description = Description.Left(1000);

            DateTime _datetime = DateTime.Parse(ExpiryDate + " " + ExpiryTime);

            entity.ClientCompanyID = ClientID;
            entity.Name = Name;
            entity.Description = Description;
            entity.MenuDiscountTypeID = DiscountTypeID;
            entity.Status = Status;
            entity.PublicAccess = Viewable;
            entity.MenuMemberSourceID = ChannelID;
            entity.Value = DiscountValue;
            entity.InsertedByID = InsertedBy;
            entity.InsertedDate = DateTime.Now;
            entity.ExpiryDate = _datetime;

            unitOfWork.context<EasyBuildClientEntities>().DiscountVoucherCode.Add(entity);

            return entity;
        }

        public DiscountVoucherCode Update(int ID, int ChannelID, string Name, string Description, int DiscountTypeID, decimal DiscountValue, bool Viewable, bool Status, string ExpiryDate, string ExpiryTime)
        {
            var rep = new DiscountVoucherCodeRepository(unitOfWork);
            var entity = rep.getEntityByIDAll(ID);

            if (entity != null)
            {
                if (Name.Length > 100) Name = Name.Left(100);
                if (Description.Length > 1000) Description = Description.Left(1000);

                DateTime _datetime = DateTime.Parse(ExpiryDate + " " + ExpiryTime);

                entity.Name = Name;
                entity.Description = Description;
                entity.MenuDiscountTypeID = DiscountTypeID;
                entity.Status = Status;
                entity.PublicAccess = Viewable;
                entity.MenuMemberSourceID = ChannelID;
                entity.Value = DiscountValue;
                entity.ExpiryDate = _datetime;
            }

            return entity;
        }
    }
}
