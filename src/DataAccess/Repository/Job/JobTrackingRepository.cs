using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobTrackingRepository : RepositoryMS<EHAJobTracking>
    {
        public JobTrackingRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override EHAJobTracking getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        public override IQueryable<EHAJobTracking> GetQueryByID(int id)
        {
            var output =
                from _t in GetQuery()
                where _t.ID == id
                select _t;

            return output;
        }
        protected internal IQueryable<EHAJobTracking> GetQuery()
        {
            var output =
                from _t in Context<EasyLinkEntities>().EHAJobTracking
                select _t;

            return output;
        }
        protected internal IQueryable<EHAJobTracking> GetQueryByJobID(int jobID)
        {
            var output =
                from _t in GetQuery()
                where _t.JobID == jobID
                select _t;

            return output;
        }
        protected internal IQueryable<EHAJobTracking> GetQueryByJobIDTypeID(int jobID, JobTrackingType trackingType)
        {
            var output =
                from _t in GetQueryByJobID(jobID)
                where _t.JobTrackingTypeID == (int)trackingType
                select _t;

            return output;
        }
        protected internal IQueryable<EHAJobTracking> GetQueryByJobIDTypeIDList(int jobID, List<int> trackingTypeIDs)
        {
            var output =
                from _t in GetQueryByJobID(jobID)
                where trackingTypeIDs.Contains(_t.JobTrackingTypeID)
                select _t;

            return output;
        }
        protected internal EHAJobTracking Add(int jobID, int suburbID, int jobTypeID, int? vendorID, JobTrackingType trackingType, int userID)
        {
            if (suburbID == 0) throw new NullReferenceException("Suburb ID not populated for job tracking record - foreign key violation");
            if (vendorID.HasValue ? (vendorID.Value == 0) : false) throw new NullReferenceException("Vendor ID supplied but not populated for job tracking record - foreign key violation");

            EHAJobTracking t = new EHAJobTracking();

            t.JobID = jobID;
            t.SuburbID = suburbID;
            t.JobTypeID = jobTypeID;
            t.VendorID = vendorID;
            t.JobTrackingTypeID = (int)trackingType;
            t.InsertedByID = userID;
            t.InsertedDate = DateTime.Now;

            Context<EasyLinkEntities>().EHAJobTracking.Add(t);

            return t;
        }
    }
}
