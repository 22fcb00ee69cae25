using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DTO.Job.Communication;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkGlobals.Enums;
using EasyLinkGlobals.Extensions;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class JobCommunicationQueueES : EntityServiceMC<EasyLinkBusiness.Models.DALDEFENJobCommunicationQueue>
    {
        public JobCommunicationQueueES() : base() { }
    }
}
