using System;
using Microsoft.VisualBasic;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;


namespace EasyLinkBusiness.EntityServices.Config
{
    public class DefaultsES : EntityServiceMC<Defaults>
    {
        public DefaultsES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        protected internal Defaults UpdateDefaultParameters(int recordID, string text, string text2, DateTime? dates, decimal? number)
        {
            var entity = GetByRecordID(recordID);
            if (entity != null)
            {
                if (text != null)
                    if (text.Length > 255)
                        text = text.Substring(0, 255);

                if (text2 != null)
                    if (text2.Length > 8000)
                        text2 = text2.Substring(0, 8000);

                // ok, now update the entity
                entity.Text = text;
                entity.Text2 = text2;
                entity.Number = number;
                entity.Dates = dates;
            }
            return entity;
        }

        protected internal Defaults UpdateText(int recordID, string newValue)
        {
            var entity = GetByRecordID(recordID);
            if (newValue != null)
                if (newValue.Length > 255)
                    newValue = Strings.Left(newValue, 255);

            if (entity != null)
                entity.Text = newValue;
            return entity;
        }

        Defaults GetByRecordID(int recordID)
        {
            var entityRepository = new DefaultsRepository(unitOfWork);
            return entityRepository.getEntityByID(recordID);
        }
    }
}
