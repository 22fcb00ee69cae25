using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.EhaProduct
{
    public class ClientCompanySuburbRepository : RepositoryMS<ClientCompanySuburb>
    {
        public ClientCompanySuburbRepository(MultiContextUnitOfWork uow) { this.unitOfWork = uow; }

        public ClientCompanySuburb getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }

        /// <summary>
        /// Retrieve a Client Company Suburb by ID
        /// </summary>
        public IQueryable<ClientCompanySuburb> GetQueryByID(int id)
        {
            return Context<EasyBuildClientEntities>().ClientCompanySuburb.Where(_s => _s.ID == id).Select(_s => _s);
        }
        protected internal IQueryable<ClientCompanySuburb> GetQueryBySuburbIDClientID(int suburbID, int clientCompanyID)
        {
            return Context<EasyBuildClientEntities>().ClientCompanySuburb.Where(_s => _s.ClientCompanyID == clientCompanyID && _s.SuburbID == suburbID).Select(_s => _s);
        }
        protected internal IQueryable<ClientCompanySuburb> GetQuery()
        {
            return Context<EasyBuildClientEntities>().ClientCompanySuburb.Select(_s => _s);
        }

        protected internal IQueryable<ClientCompanySuburb> GetQueryBySuburbIDList(List<int> suburbIDs)
        {
            return GetQuery().Where(cs => suburbIDs.Contains(cs.SuburbID));
        }

        protected internal IQueryable<ClientCompanySuburb> GetQueryByClientCompanyID(int clientCompanyID)
        {
            return GetQuery().Where(cs => cs.ClientCompanyID == clientCompanyID);
        }

        protected internal IQueryable<ClientCompanySuburb> GetQueryByIDList(List<int> idList)
        {
            return GetQuery().Where(cs => idList.Contains(cs.ID));
        }



        protected internal ClientCompanySuburb Delete(int ID)
        {
            ClientCompanySuburb clientSuburb = new ClientCompanySuburb() { ID = ID };
            Context<EasyBuildClientEntities>().ClientCompanySuburb.Attach(clientSuburb);
            Context<EasyBuildClientEntities>().ClientCompanySuburb.Remove(clientSuburb);
            return clientSuburb;
        }

        /// <summary>
        /// Updates a specific client Suburb
        /// </summary>
        /// <param name="clientSuburb">Suburb to update. If null, it is loaded by ID</param>
        /// <param name="wef">Wef Datetime for action</param>
        protected internal ClientCompanySuburb Update(int ID, ClientCompanySuburb clientSuburb, DateTime wef, int updatedByID, int? userClientID)
        {
            if (clientSuburb == null) clientSuburb = this.getEntityByID(ID);

            if (clientSuburb == null) throw new NullReferenceException("Client Company Suburb could not be found for ID: " + ID.ToString());

            if (userClientID != null)
            {
                if (userClientID.Value != clientSuburb.ClientCompanyID)
                    throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", updatedByID, clientSuburb.ClientCompanyID));
            }


            if (Context<EasyBuildClientEntities>().Entry(clientSuburb).State == System.Data.Entity.EntityState.Detached)
                Context<EasyBuildClientEntities>().ClientCompanySuburb.Attach(clientSuburb);

            clientSuburb.CoveredWEF = wef;
            clientSuburb.UpdatedByID = updatedByID;
            clientSuburb.Updated = DateTime.Now;

            return clientSuburb;
        }

        protected internal ClientCompanySuburb Add(int clientCompanyID, int suburbID, int insertedByID, DateTime wef)
        {
            ClientCompanySuburb record = new ClientCompanySuburb() { ClientCompanyID = clientCompanyID, CoveredWEF = wef, SuburbID = suburbID, Updated = DateTime.Now, UpdatedByID = insertedByID };
            Context<EasyBuildClientEntities>().ClientCompanySuburb.Add(record);
            return record;
        }

    }
}
