using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class JobCommunicationQueueES : EntityServiceMC<EasyLinkBusiness.Models.EHAJobCommunicationQueue>
    {
        public JobCommunicationQueueES() : base() { }
    }
}
