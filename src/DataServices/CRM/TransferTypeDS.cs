using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.Utilities.ExtensionMethods;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class TransferTypeDS
    {
        private int _UserID;
        private int? _SessionID;

        public TransferTypeDS(int userID, int? sessionID)
        {
            this._UserID = userID;
            this._SessionID = sessionID;
        }
        public List<EasyLinkKVP<int, String>> GetTransferTypesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, String>> transfers = new List<EasyLinkGlobals.EasyLinkKVP<int, string>>();

            //add a blank value
            if (addBlank)
                transfers.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = String.Empty });

            // insert transfer types with an order at the top
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                transfers.AddRange(
                    transferTypeRep.GetQuery().OrderBy(s => s.ListOrder)
                    .Select(s => new EasyLinkKVP<int, string>() { Key = s.ID, Value = s.Name })
                    .ToList());
            }

            return transfers;
        }

        public MenuTransferType GetTransferType(int transferTypeID)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                return transferTypeRep.getEntityByID(transferTypeID);
            }
        }

        public bool CheckFeedbackCategoryNameExists(String nameToCheck, int? selectedTransferTypeID)
        {
            if (String.IsNullOrWhiteSpace(nameToCheck)) return false;
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                var results = transferTypeRep.GetQuery().Where(t => t.Name.Equals(nameToCheck, StringComparison.CurrentCultureIgnoreCase));
                if (selectedTransferTypeID.HasValue)
                    results = results.Where(t => t.ID != selectedTransferTypeID.Value);

                return results.Any();
            }
        }

        public MenuTransferType AddNewTransferType(String name, String format, int? clientCompanyID)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                var result = transferTypeRep.Add(name, format, GetNextListOrder(), clientCompanyID);
                mc.SaveAllChanges();
                return result;
            }
        }

        public MenuTransferType UpdateTransferType(int transferTypeID, string name, bool status, int listOrder, string format, int? clientCompanyID)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                var result = transferTypeRep.Update(transferTypeID, null, name, status, listOrder, format, clientCompanyID);
                mc.SaveAllChanges();
                return result;
            }
        }

        private int GetNextListOrder()
        {
            int retVal = 0;
            using (var mc = new UnitOfWorkMC())
            {
                var transferTypeRep = new MenuTransferTypeRepository(mc);
                retVal = (transferTypeRep.GetQuery().Select(t => t.ListOrder).AsEnumerable().Max(i => (int?)i)).GetNextListOrder();
            }
            return retVal;
        }
    }
}
