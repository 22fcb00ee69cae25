using System;
using System.Data.Entity.Spatial;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.EntityServices.Location
{
    public partial class EHAMSDALocationES : EntityServiceMC<EHAMSDALocation>
    {
        public EHAMSDALocationES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAMSDALocation CreateNew(int userID, int? jobID, decimal latitude, decimal longitude, string context, bool spacial)
        {
            EHAMSDALocation location = new EHAMSDALocation();

            location.UserID = userID;
            location.JobID = jobID;

            if (spacial)
                location.Position = DbGeography.PointFromText(string.Format("POINT({1} {0})", latitude, longitude), DbGeography.DefaultCoordinateSystemId);

            location.Context = context;
            location.GeocodedData = null;
            location.IsActive = true;
            location.InsertedDate = DateTime.Now;
            location.Latitude = latitude;
            location.Longitude = longitude;

            unitOfWork.context<EasyLinkEntities>().EHAMSDALocation.Add(location);
            return location;
        }
    }
}
