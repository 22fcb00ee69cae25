using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.Config;
using Microsoft.VisualBasic.CompilerServices;
using UOWPatternLib;


namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
  public class MessageTemplateRepository : RepositoryMS<EasyLinkBusiness.Models.EHAMessageTemplate>
  {
    public MessageTemplateRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

    public new Models.EHAMessageTemplate getEntityByID(int id)
    {
      return GetQueryByID(id).FirstOrDefault();
    }

    public new IQueryable<Models.EHAMessageTemplate> GetQueryByID(int id)
    {
      return from _h in Context<Models.EasyLinkEntities>().EHAMessageTemplate where _h.ID == id select _h;
    }

    public Models.EHAMessageTemplate GetTemplateByName(string TemplateName)
    {
      return (from MMT in unitOfWork.context<Models.EasyLinkEntities>().EHAMessageTemplate
              where Operators.CompareString(MMT.TemplateName, TemplateName, false) == 0 && MMT.Status == true
              select MMT).FirstOrDefault();
    }
    public new IQueryable<EasyLinkBusiness.Models.EHAMessageTemplate> GetQuery()
    {
      return from _u in this.Context<Models.EasyLinkEntities>().EHAMessageTemplate 
             select _u;
    }

    public List<EasyLinkKVP<string, string>> GetDDLTemplates()
    {
      List<EasyLinkKVP<string, string>> templates = new List<EasyLinkKVP<string, string>>();

      templates.AddRange(
        from mt in this.Context<Models.EasyLinkEntities>().EHAMessageTemplate
        where mt.Status.Equals(true)
        orderby mt.TemplateName
        select new EasyLinkGlobals.EasyLinkKVP<string, string>
        {
          Key = mt.ID.ToString(),
          Value = mt.TemplateName
        });

      return templates;
    }

    public List<EasyLinkKVP<string, string>> GetDDLMessageTypes()
    {
      List<EasyLinkKVP<string, string>> msgTypes = new List<EasyLinkKVP<string, string>>();
      msgTypes.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

      msgTypes.AddRange(
        from mt in this.Context<Models.EasyLinkEntities>().MenuEHAMessageType
        where mt.Status.Equals(true)
        orderby mt.ListOrder
        select new EasyLinkGlobals.EasyLinkKVP<string, string>
        {
          Key = mt.ID.ToString(),
          Value = mt.MessageType
        });

      return msgTypes;
    }

    public List<EasyLinkKVP<string, string>> GetDDLContactTypes()
    {
      List<EasyLinkKVP<string, string>> cnts = new List<EasyLinkKVP<string, string>>();
      cnts.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

      cnts.AddRange(
        from ct in this.Context<Models.EasyLinkEntities>().MenuEHAMessageTemplateContactType
        where ct.Status.Equals(true)
        orderby ct.ListOrder
        select new EasyLinkGlobals.EasyLinkKVP<string, string>
        {
          Key = ct.ID.ToString(),
          Value = ct.ContactType
        });

      return cnts;
    }

    public List<EasyLinkKVP<string, string>> GetDDLContactPreferences()
    {
      List<EasyLinkKVP<string, string>> cnts = new List<EasyLinkKVP<string, string>>();
      cnts.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

      cnts.AddRange(
        from ct in this.Context<Models.EasyLinkEntities>().MenuEHAMessageTemplateContactPreference
        where ct.Status.Equals(true)
        orderby ct.ListOrder
        select new EasyLinkGlobals.EasyLinkKVP<string, string>
        {
          Key = ct.ID.ToString(),
          Value = ct.Preference
        });

      return cnts;
    }
  }
}
