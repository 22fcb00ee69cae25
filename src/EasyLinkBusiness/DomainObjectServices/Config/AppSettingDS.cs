using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DTO.Config;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class AppSettingDS
    {
        #region Constructor

        #region Fields..

        private int mUserID;
        private int? mSessionID;

        #endregion

        public AppSettingDS(int userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion
      
        public List<EasyLinkKVP<int, string>> GetAppSettingsForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string>()
                {
                    Key=0,
                    Value = string.Empty,
                });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ApplicationSettingRepository appSetRepository = new ApplicationSettingRepository(uow);
                ret.AddRange(appSetRepository.GetQuery().Select(s => new EasyLinkKVP<int, string>() { Key = s.ID, Value = s.Mnemonic }).ToList());
            }

            return ret;
        }

        public ApplicationSetting SearchAppSettingByMnemonic(string searchStr, ref int hitCount)
        {
            hitCount = 0;
            if (string.IsNullOrWhiteSpace(searchStr))
                return null;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ApplicationSettingRepository appSetRepository = new ApplicationSettingRepository(uow);

                var dynq = appSetRepository.GetQuery().Where(app => app.Mnemonic.IndexOf(searchStr) >= 0);
                hitCount = dynq.Count();
                return dynq.FirstOrDefault();
            }

        }

        public ApplicationSetting GetAppSetting(int AppSettingRecordID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ApplicationSettingRepository appSetRepository = new ApplicationSettingRepository(uow);
                return appSetRepository.getEntityByID(AppSettingRecordID);
            }
        }

        public ApplicationSetting SaveAppSettingsParams(int appSettingRecordID, string description, string setting, string settingPayload)
        {

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ApplicationSettingRepository appSetRepository = new ApplicationSettingRepository(uow);
                var ret = appSetRepository.Update(appSettingRecordID, description, setting, settingPayload);

                uow.SaveAllChanges();

                return ret;
            }

        }

    }

}
