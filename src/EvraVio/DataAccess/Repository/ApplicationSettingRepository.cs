using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.Utilities.ExtensionMethods;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
  public class ApplicationSettingRepository : RepositoryMS<EasyLinkBusiness.CRMData.ApplicationSetting>
  {
    public ApplicationSettingRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

    #region basic query

    public override EasyLinkBusiness.CRMData.ApplicationSetting getEntityByID(int id)
    {
      return GetQueryByID(id).FirstOrDefault();
    }

    public override IQueryable<EasyLinkBusiness.CRMData.ApplicationSetting> GetQueryByID(int id)
    {
      var query = GetQuery().Where(setting => setting.ID == id);
      return query;
    }

    public IQueryable<EasyLinkBusiness.CRMData.ApplicationSetting> GetQueryByMnemonic(string mnemonic)
    {
      var query = GetQuery().Where(setting => Microsoft.VisualBasic.CompilerServices.Operators.CompareString(setting.Mnemonic, mnemonic, false) == 0);
      return query;
    }
    #endregion

    #region Specific Queries/Updates

    public List<int> GetAreaOfInterestSettingPayloadDeserialized()
    {
      string aoi = GetAreaOfInterestSettingQuery().Select(s => s.SettingPayload).FirstOrDefault();
      List<int> aoiIntList = new List<int>();
      if (!string.IsNullOrWhiteSpace(aoi))
      {
        XmlSerializer xs = new XmlSerializer(aoiIntList.GetType());
        using (StringReader reader = new StringReader(aoi))
        using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
          aoiIntList = (List<int>)xs.Deserialize(xmlReader);
        }
      }

      return aoiIntList;
    }

    protected internal IQueryable<EasyLinkBusiness.CRMData.ApplicationSetting> GetQuery()
    {
      var active = Context<EasyBuildClientEntities>().ApplicationSetting;
      var apps = from _as in active
                 select _as;

      return apps;
    }
    protected internal IQueryable<ApplicationSetting> GetAreaOfInterestSettingQuery()
    {
      return GetQueryByID(3);
    }

    #endregion
    #region Updates
    protected internal ApplicationSetting Update(int ID, string description, string setting, string settingPayload)
    {
      if (string.IsNullOrWhiteSpace(description))
        throw new System.NullReferenceException("Description is a mandatory field for Application Setting");

      if (description.Length > 200)
        description = description.Substring(0, 200);

      if (string.IsNullOrWhiteSpace(setting))
        setting = null;

      if (string.IsNullOrWhiteSpace(settingPayload))
        settingPayload = null;

      ApplicationSetting settingToChange = getEntityByID(ID);

      if (settingToChange == null)
        throw new System.NullReferenceException("Could not find application setting for ID " + ID.ToString());

      settingToChange.Description = description;
      settingToChange.Setting = setting;
      settingToChange.SettingPayload = settingPayload;

      return settingToChange;
    }
    protected internal ApplicationSetting DeleteAreaOfInterestSettingSingleState(int stateID)
    {
      List<int> aoi = GetAreaOfInterestSettingPayloadDeserialized();

      if (aoi.Remove(stateID))
        return UpdateAreaOfInterestPayload(aoi.GetXML());
      else
      {
        return null;
      }
    }
    protected internal ApplicationSetting AddAreaOfInterestSettingSingleState(int stateID)
    {
      List<int> aois = this.GetAreaOfInterestSettingPayloadDeserialized();
      if (aois.Where(s => s == stateID).Any())
        return null;

      aois.Add(stateID);

      return UpdateAreaOfInterestPayload(aois.GetXML());
    }
    private ApplicationSetting UpdateAreaOfInterestPayload(string newPayload)
    {
      ApplicationSetting setting = GetAreaOfInterestSettingQuery().First();
      setting.SettingPayload = newPayload;

      return setting;
    }

    #endregion
  }
}
