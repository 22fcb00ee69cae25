using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.EntityServices.Admin
{
    public class ETA_ES : EntityServiceMC<EHAZoneETA>
    {
        public ETA_ES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddNew(int mMenuJobTypeGroupID, int zoneID, int ETA, int UserID)
        {
            var _eta = new EHAZoneETA();

            if (_eta != null)
            {
                _eta.JobTypeGroupID = mMenuJobTypeGroupID;
                _eta.ZoneID = zoneID;
                _eta.ETA = ETA;
                _eta.InsertedByID = UserID;
                _eta.InsertedDate = DateTime.Now;

                this.unitOfWork.context<EasyLinkEntities>().EHAZoneETA.Add(_eta);
            }
        }

        public void Update(int mMenuJobTypeGroupID, int zoneID, int ETA, int UserID)
        {
            var _eta_Repository = new EHAZoneETARepository(this.unitOfWork);
            var _eta = _eta_Repository.GetEHAZoneETAByZoneGroup(mMenuJobTypeGroupID, zoneID).FirstOrDefault();

            if (_eta != null)
            {
                _eta.ETA = ETA;
                _eta.UpdatedByID = UserID;
                _eta.UpdatedDate = DateTime.Now;
            }
        }

        public void UpdateAll(List<EHAZoneETA> etaAdminData, int ETA, int UserID)
        {
            var _eta_Repository = new EHAZoneETARepository(this.unitOfWork);

            foreach (var item in etaAdminData)
            {
                var _eta = item;

                this.Update(_eta.JobTypeGroupID, _eta.ZoneID, ETA, UserID);
            }
        }

    }
}
