using System;
using System.Collections.Generic;
using System.Linq;
using DAC = EasyLinkBusiness.DataAccess;
using ENT = EasyLinkBusiness.Models;
using EasyLinkBusiness.EntityServices.Config;
using EasyLinkBusiness;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class DefaultsDS
    {
        #region Class Variables
        private int? mUserID = null;
        private int? mSessionID = null;
        #endregion

        #region Constructors
        public DefaultsDS(int? userID, int? sessionID)
        {
            this.mUserID = userID;
            this.mSessionID = sessionID;
        }
        #endregion

        #region Methods

        #region Get Methods

        /// <summary>
        /// Get a list of of defaults for the client that can be added to a drop down list.
        /// </summary>
        public List<EasyLinkKVP<int, string>> GetDefaultsForDDL()
        {
            List<EasyLinkKVP<int, string>> defaultsDDL = null;
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.EasyBuild.DefaultsRepository defaultsRep = new DAC.Repository.EasyBuild.DefaultsRepository(unitOfWork);
                defaultsDDL = (from d in defaultsRep.GetQuery()
                               select
                                   new EasyLinkKVP<int, string>
                                   {
                                       Key = d.RecordID,
                                       Value = d.RecordID.ToString() + " - " + d.Item
                                   }
                                  ).ToList();

            }
            return defaultsDDL;
        }

        /// <summary>
        /// Returns the details about a specific record in the Defaults table.
        /// </summary>
        /// <param name="defaultRecordID">The RecordID of the record whose details to pull.</param>
        /// <returns>Defaults</returns>
        public ENT.Defaults GetDefault(int defaultRecordID)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.EasyBuild.DefaultsRepository defaultsRep = new DAC.Repository.EasyBuild.DefaultsRepository(unitOfWork);
                return defaultsRep.getEntityByID(defaultRecordID);
            }

        }

        /// <summary>
        /// Search the defaults table for items containing the specified search string.
        /// </summary>
        /// <param name="searchStr">Search string</param>
        /// <param name="hitCount">OUT -  Returns the number of hits for the search</param>
        /// <returns>Defaults</returns>
        public ENT.Defaults SearchDefaultByItem(string searchStr, ref int hitCount)
        {
            hitCount = 0;
            if (string.IsNullOrWhiteSpace(searchStr))
            {
                return default(ENT.Defaults);
            }

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.EasyBuild.DefaultsRepository defaultsRep = new DAC.Repository.EasyBuild.DefaultsRepository(unitOfWork);
                var result =
                    from x in defaultsRep.GetQuery()
                    where x.Item.IndexOf(searchStr) >= 0
                    select x;
                hitCount = result.Count();
                return result.FirstOrDefault();

            }

        }

        /// <summary>
        /// Checks the parameters that were entered into the form to make sure they are able to be
        /// saved to the database.
        /// </summary>
        /// <param name="defaultNumber">The number for the defaults table parameter Number170.</param>
        /// <param name="defaultDate">The date for the defaults table parameter Date400.</param>
        /// <returns>Dictionary of Type and Objects - Object is decimal? for defaultNumber param and DateTime? for defaultDate param</returns>
        public Dictionary<Type, object> ValidateParams(string defaultNumber, string defaultDate)
        {
            var validParams = new Dictionary<Type, object>();

            if (string.IsNullOrWhiteSpace(defaultNumber))
                validParams.Add(typeof(decimal?), null);
            else
            {
                decimal numDecimal = new decimal();
                if (decimal.TryParse(defaultNumber, out numDecimal))
                    validParams.Add(typeof(decimal?), numDecimal);
            }

            if (string.IsNullOrWhiteSpace(defaultDate))
                validParams.Add(typeof(DateTime?), null);
            else
            {
                DateTime numDateTime = DateTime.MinValue;
                if (DateTime.TryParse(defaultDate, out numDateTime))
                    validParams.Add(typeof(DateTime?), numDateTime);
            }

            return validParams;
        }

        /// <summary>
        /// Updates the parameters for default based on the items provided
        /// </summary>
        /// <param name="defaultRecordID">RecordID in the Defaults table that corresponds to specific default item</param>
        /// <param name="text">Parameter to save to the defaults Text params</param>
        /// <param name="text2">Parameter to save to the defaults Text2 params</param>
        /// <param name="number">Parameter to save to the defaults Number170 params</param>
        /// <param name="dates">Parameter to save to the defaults Date400 params</param>
        /// <returns>Defaults</returns>
        public ENT.Defaults SaveDefaultsParams(int defaultRecordID, string text, string text2, decimal? number, DateTime? dates)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DefaultsES defaultES = new DefaultsES(unitOfWork);
                ENT.Defaults defaults = defaultES.UpdateDefaultParameters(defaultRecordID, text, text2, dates, number);
                unitOfWork.SaveAllChanges();
                return defaults;
            }
        }

        #endregion

        #endregion
    }

}
