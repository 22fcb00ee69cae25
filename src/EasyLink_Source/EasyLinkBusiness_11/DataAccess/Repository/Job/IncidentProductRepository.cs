using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using System.Data.SqlClient;
using UOWPatternLib;
using System.Data.Entity.Infrastructure;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DTO.Job;




namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class IncidentProductRepository : RepositoryMS<EHAJobIncidentProduct>
    {
        public IncidentProductRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAJobIncidentProduct getEntityByID(int id)
        {
            EHAJobIncidentProduct ipdct = GetQueryByID(id).FirstOrDefault();
            return ipdct;
        }

        public override IQueryable<EHAJobIncidentProduct> GetQueryByID(int id)
        {
            var ip = GetQuery()
                .Where(i => i.ID == id);
            return ip;
        }
        protected internal IQueryable<EHAJobIncidentProduct> GetQuery()
        {
            var query = Context<EasyLinkEntities>().EHAJobIncidentProduct.Select(_i => _i);
            return query;
        }

        public List<IncidentProductGridDTO> GetGridSourceByJobID(int jobid)
        {
            var ips = Context<EasyLinkEntities>().EHAJobIncidentProduct
                .Include(i => i.Users)
                .Include(i => i.MenuEHAClientProduct)
                .Where(_i => _i.JobID == jobid)
                .Select(_i => new IncidentProductGridDTO
                {
                    ID = _i.ID,
                    ProductCode = _i.ProductCode,
                    Cost= _i.Cost,
                    Price=_i.Price,
                    Quantity = _i.Quantity,
                    Inserted = _i.InsertedDate,
                    CostTotal = _i.Cost*_i.Quantity,
                    PriceTotal = _i.Price*_i.Quantity,
                    Description = _i.IsCalloutProduct ?"Callout Fee" : _i.MenuEHAClientProduct.Description,
                    UserName = _i.Users.FirstName + " " + _i.Users.LastName
                }).ToList();
            return ips;
        }

        public List<IncidentProductDTO> GetIncidentProductsByJobID(int jobid)
        {
            var ips = Context<EasyLinkEntities>().EHAJobIncidentProduct
                .Include(i => i.Users)
                .Include(i => i.MenuEHAClientProduct)
                .Where(_i => _i.JobID == jobid)
                .Select(_i => new IncidentProductDTO
                {
                    ID = _i.ID,
                    JobID = _i.JobID,
                    ClientProductID = _i.ClientProductID,
                    ProductCode = _i.ProductCode,
                    ProductDescription = _i.IsCalloutProduct ? "Callout Fee" : _i.MenuEHAClientProduct.Description,
                    Price = _i.Price,
                    PriceTotal = _i.Price * _i.Quantity,
                    Cost = _i.Cost,
                    Quantity=_i.Quantity,
                    InsertedByID= _i.InsertedByID,
                    InsertedByDate = _i.InsertedDate,
                    IsCallOutProduct = _i.IsCalloutProduct
                }).ToList();
            return ips;
        }

        protected internal EHAJobIncidentProduct GetCalloutIncidentProductByJobID(int jobID)
        {
            var calloutfee = GetQuery().Where(
                ip => 
                    ip.JobID == jobID &&
                    ip.IsCalloutProduct
                ).FirstOrDefault();
            return calloutfee;
        }

        protected internal IQueryable<EHAJobIncidentProduct> GetCalloutIncidentProductQueryByJobID(int jobID)
        {
            var calloutfee = GetQuery().Where(
                ip => 
                    ip.JobID == jobID &&
                    ip.IsCalloutProduct
                );
            return calloutfee;
        }

        protected internal IQueryable<EHAJobIncidentProduct> GetQueryByJobIDList(List<int> jobIDs)
        {
            var query = GetQuery()
                .Where(
                    ip => 
                        jobIDs.Contains(ip.JobID)
                    );
            return query;
        }
    }
}
