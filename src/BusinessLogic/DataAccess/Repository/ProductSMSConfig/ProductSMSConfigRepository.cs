using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig
{
    public class ProductSMSConfigRepository : RepositoryMS<EHAProductMessageConfig>
    {
        public ProductSMSConfigRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region queries
        #region IAddress Interface
        public EHAProductMessageConfig getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAProductMessageConfig> GetQueryByID(int id)
        {
            return (from _h in Context<EasyLinkEntities>().EHAProductMessageConfig
                    where _h.ID == id
                    select _h);
        }
        #endregion

        //headers
        protected internal IQueryable<EHAProductMessageConfig> GetQuery()
        {
            return (from _u in Context<EasyLinkEntities>().EHAProductMessageConfig
                    select _u);
        }

        public List<EasyLinkKVP<string, string>> GetDDLMessageTypes()
        {
            List<EasyLinkKVP<string, string>> types = new List<EasyLinkKVP<string, string>>();

            types.Add(new EasyLinkKVP<string, string>()
            {
                Key = 0.ToString(),
                Value = string.Empty
            });

            types.AddRange((from mt in Context<EasyLinkEntities>().MenuEHAMessageType
                            where mt.Status == true
                            orderby mt.ListOrder
                            select new EasyLinkKVP<string, string>()
                            {
                                Key = mt.ID.ToString(),
                                Value = mt.MessageType
                            }));

            return types;
        }
        #endregion


        #region add/update
        protected internal EHAProductMessageConfig Add(int? clientCompanyID, int eventID, int templateID)
        {
            var config = new EHAProductMessageConfig();
            config.ClientCompanyID = clientCompanyID;
            config.EHAEventID = eventID;
            config.EHAMessageTemplateID = templateID;
            config.ReadOnly = false;

            Context<EasyLinkEntities>().EHAProductMessageConfig.Add(config);

            return config;
        }

        protected internal EHAProductMessageConfig Update(EHAProductMessageConfig config, int configID, int? clientCompanyID, int eventID, int templateID)
        {
            if (config == null)
                config = getEntityByID(configID);

            if (config == null)
                throw new NullReferenceException("Product Message Configuration not found for ID: "+ configID);

            if (Context<EasyLinkEntities>().Entry(config).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAProductMessageConfig.Attach(config);

            config.ClientCompanyID = clientCompanyID;
            config.EHAEventID = eventID;
            config.EHAMessageTemplateID = templateID;

            return config;
        }
        #endregion    
    }
}
