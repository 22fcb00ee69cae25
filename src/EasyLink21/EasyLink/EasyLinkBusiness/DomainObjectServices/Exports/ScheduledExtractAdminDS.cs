using System;
using System.Linq;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Microsoft.VisualBasic;

using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.DataTransformServices;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DomainObjectServices.Exports
{
    /// <summary>
    /// This domain object service assist in the admin of configuring and execution of
    /// scheduled extracts.
    /// </summary>
    public class ScheduledExtractAdminDS
    {
        private int _UserID;
        private int? _SessionID;

        #region Constructors 

        /// <summary>
        /// Constructor takes user ID to pass to logger
        /// </summary>
        /// <param name="userID">The ID of the current user login</param>
        /// <param name="sessionID">The ID of the current session</param>
        public ScheduledExtractAdminDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        #endregion

        #region Interface Methods

        public List<EasyLinkKVP<int, string>> GetScheduledExtractsForDDL(bool addBlank = true)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

            using(UnitOfWorkMC db = new UnitOfWorkMC()){
                SystemTaskRepository systemTaskRepository = new SystemTaskRepository(db);
                ret.AddRange(systemTaskRepository.GetScheduledExtractsQuery()
                                                 .OrderBy(t => t.ListOrder)
                                                 .Select(t => new EasyLinkKVP<int, string> { Key = t.ID, Value = t.Name })
                                                 .ToList());
            }

            return ret;
        }
        public List<EasyLinkKVP<string, string>> GetExtractTemplatesForDDL(bool addBlank = false)
        {
            List<EasyLinkKVP<string, string>> ret = new List<EasyLinkKVP<string, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

            Type interfaceType = typeof(IDataTransFormService);

            IEnumerable<Type> types = from t in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                                      where interfaceType.IsAssignableFrom(t) &&
                                            t.AssemblyQualifiedName != interfaceType.AssemblyQualifiedName
                                      orderby t.Name
                                      select t;

            foreach (Type t in types)
            {
                try
                {
                    IDataTransFormService dts = (IDataTransFormService)Activator.CreateInstance(t);
                    if(dts.CanBeScheduled)
                        ret.Add(new EasyLinkKVP<string, string> { Key = t.AssemblyQualifiedName,
                                                                  Value = GlobalFunctions.FormatCamelCaseToWords(t.Name).Replace("DTS", " Template"), });

                }
                catch (Exception ex)
                {
                    Logging.LogMessage(string.Format("The DTS Class {0} does not provide a paramaterless constructor and it needs to: {1}", 
                                           t.Name,
                                           ex.ToString()), _UserID);
                }
            }

            return ret;

        }
        public List<EasyLinkKVP<int, string>> GetDistributionTypesForDDL(bool addBlank = true)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

            using(UnitOfWorkMC db = new UnitOfWorkMC()){
                DistributionTypeRepository repo = new DistributionTypeRepository(db);

                ret.AddRange(repo.GetQuery().Where(dt => dt.Status)
                                            .OrderBy(dt => dt.Name)
                                            .Select(dt => new EasyLinkKVP<int, string> { Key = dt.HandlerID, Value = dt.Name })
                                            .ToList());
            }
            return ret;
        }
        public DateTypesForDDLDTO GetDateTypesForDDL(bool addBlank = true)
        {
            DateTypesForDDLDTO ddl = new DateTypesForDDLDTO();
            ddl.DateFrequencyDDL = new List<EasyLinkKVP<int, string>>();
            ddl.DateTypesDDL = new List<EasyLinkKVP<int, string>>();
            ddl.DayOfWeekDDL = new List<EasyLinkKVP<int, string>>();

            if (addBlank){
                var kvp = new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty };
                ddl.DateFrequencyDDL.Add(kvp);
                ddl.DateTypesDDL.Add(kvp);
                kvp = new EasyLinkKVP<int, string> { Key = -1, Value = string.Empty };
                ddl.DayOfWeekDDL.Add(kvp);

            }

            foreach(DayOfWeek d in Enum.GetValues(typeof(DayOfWeek)))
                ddl.DayOfWeekDDL.Add(new EasyLinkKVP<int,string>{ Key = (int)d, Value = d.ToString() });


            foreach(ReportGenerationSettings.ExtractDateType dt in Enum.GetValues(typeof(ReportGenerationSettings.ExtractDateType))){
                if((int)dt != 0){
                    ddl.DateTypesDDL.Add(new EasyLinkKVP<int,string>{ Key = (int)dt, Value = dt.ToString() + "s" });
                    ddl.DateFrequencyDDL.Add(new EasyLinkKVP<int,string>{ Key = (int)dt, Value = (dt.ToString() + "ly").Replace("Dayly", "Daily") });

                }

            }

            return ddl;

        }




        public EHASystemTask InsertScheduledExtract(string templateID, int transferTypeID, bool isCSV, 
                                                 string name, string filename, bool addDateToFilename, 
                                                 int frequencyID, int frequencyDayOfWeek, int frequencyDayNumber,
                                                 int? distributionID, string distributionFolder,
                                                 int? startDateOffset, int? startDateRange,
                                                 int? duration, int? durationRange, 
                                                 List<ScheduledExtractControlDTO> controls)
        {

            EHASystemTask t = null;

            if(ValidateScheduledExtract(templateID, transferTypeID, name, filename, frequencyID, 
                                        startDateRange, durationRange, distributionID, distributionFolder)){

                ReportGenerationSettings settings = ReportGenerationSettings.Create(templateID, transferTypeID, isCSV, name, filename, addDateToFilename,
                                                                                    frequencyID, frequencyDayOfWeek, frequencyDayNumber,
                                                                                    distributionID, distributionFolder,
                                                                                    startDateOffset, startDateRange,
                                                                                    duration, durationRange);

                IDataTransFormService dts = DTSFactory.GetDTS(templateID);
                if(dts == null)
                   throw new NullReferenceException(string.Format("Could not generate a DTS from the selected template: {0}", templateID));

                IDataTransformParameters dtsParams = dts.CreateParameterObject();
                dtsParams.GenerateHeader = true;
                dtsParams.UserRequested = false;
                UpdateTemplateParams(dtsParams, controls);

                settings.DTSParametersXML = dtsParams.Serialize();
                settings.DTSParamSuperType = dtsParams.SuperType;

                string jobParams = settings.Serialize();

                using(UnitOfWorkMC db = new UnitOfWorkMC())
                {
                    SystemTaskRepository stRepo = new SystemTaskRepository(db);
                    t = stRepo.AddScheduledExtractTask(name, _UserID, jobParams, null);

                    db.SaveAllChanges();
                }
            }

            return t;
        }
        public EHASystemTask UpdateScheduledExtract(int scheduledExtractID, bool status, int listOrder, string templateID, int transferTypeID, bool isCSV,
                                                 string name, string filename, bool addDateToFilename,
                                                 int frequencyID, int frequencyDayOfWeek, int frequencyDayNumber,
                                                 int? distributionID, string distribitionFolder,
                                                 int? startDateOffset, int? startDateRange,
                                                 int? duration, int? durationRange, 
                                                 List<ScheduledExtractControlDTO> controls)
        {
           EHASystemTask t = null;

           if (ValidateScheduledExtract(templateID, transferTypeID, name, filename, frequencyID, 
                                        startDateRange, durationRange, distributionID, distribitionFolder))
           {

               using(UnitOfWorkMC db = new UnitOfWorkMC())
               {

                    SystemTaskRepository repo = new SystemTaskRepository(db);

                    EHASystemTask model = repo.getEntityByID(scheduledExtractID);
                    if (model != null)
                    {
                        if(model.ParentID == null)
                            throw new InvalidOperationException(string.Format("The system task {0} is not a scheduled extract task because it has no parent", scheduledExtractID));
                        else if(model.EHASystemTask2.LookupKey != "REPORT")
                            throw new InvalidOperationException(string.Format("The system task {0} is not a scheduled extract task because it's parent has the wrong lookup key: {1}",
                                scheduledExtractID, model.EHASystemTask2.LookupKey));
                        else{
                            ReportGenerationSettings settings = null;

                            if (string.IsNullOrWhiteSpace(model.Parameters))
                                settings = ReportGenerationSettings.Create(templateID, transferTypeID, isCSV, name, filename, addDateToFilename,
                                                                           frequencyID, frequencyDayOfWeek, frequencyDayNumber,
                                                                           distributionID, distribitionFolder,
                                                                           startDateOffset, startDateRange,
                                                                           duration, durationRange);
                            else
                            {
                                settings = ReportGenerationSettings.Deserialize(model.Parameters);
                            }

                            settings.Update(templateID, transferTypeID, isCSV, name, filename, addDateToFilename,
                                            frequencyID, frequencyDayOfWeek, frequencyDayNumber,
                                            distributionID, distribitionFolder,
                                            startDateOffset, startDateRange,
                                            duration, durationRange);

                            IDataTransformParameters dtsParams = settings.DeserializeDTSParameters();
                            UpdateTemplateParams(dtsParams, controls);

                            settings.DTSParametersXML = dtsParams.Serialize();

                            t = repo.Update(model.ID, model, name, status, _UserID, settings.Serialize(), listOrder);

                            db.SaveAllChanges();
                        }
                    }
                }
           }

           return t;
        }
        public ScheduledExtractDTO GetScheduledExtract(int scheduledExtractID)
        {
            ScheduledExtractDTO ret = new ScheduledExtractDTO();

            using(UnitOfWorkMC db = new UnitOfWorkMC()){

                SystemTaskRepository str = new SystemTaskRepository(db);

                ret.SystemTask = str.getEntityByID(scheduledExtractID);
            }

            if (ret.SystemTask != null)
            {
                ret.Settings = ReportGenerationSettings.Deserialize(ret.SystemTask.Parameters);

                IDataTransformParameters p = ret.Settings.DeserializeDTSParameters();
                IDataTransFormService dts = DTSFactory.GetDTS(ret.Settings.DTSSuperType);
                if(dts == null)
                   throw new NullReferenceException(string.Format("Could not generate a DTS from the selected template: {0}", ret.Settings.DTSSuperType));

                ret.Controls = ReflectParams(p.GetType(), dts);
                
                foreach(ScheduledExtractControlDTO ctrl in ret.Controls)
                    ctrl.Value = Interaction.CallByName(p, ctrl.PropertyName, CallType.Get);
            }
            else
            {
                throw new NullReferenceException("Scheduled Extract not found for ID: " + scheduledExtractID.ToString());
            }

            return ret;
        }


        public ScheduledExtractParamControlsDTO GetTemplateConfiguration(string templateType)
        {
            ScheduledExtractParamControlsDTO ret = new ScheduledExtractParamControlsDTO();

            if (string.IsNullOrWhiteSpace(templateType))
                throw new NullReferenceException("No template type provided to get configuration");

            IDataTransFormService dts = DTSFactory.GetDTS(templateType);
            if(dts == null)
                throw new NullReferenceException(string.Format("Could not generate a DTS from the selected template: {0}", templateType));

            Type paramsType = dts.GetParameterType();
            ret.Controls = ReflectParams(paramsType, dts);

            return ret;
        }


        #endregion


        #region Private Methods

        private List<ScheduledExtractControlDTO> ReflectParams(Type paramsType, IDataTransFormService dts)
        {
            List<ScheduledExtractControlDTO> ret = new List<ScheduledExtractControlDTO>();

            List<PropertyInfo> props = paramsType.GetProperties().ToList();

            foreach(PropertyInfo prop in props)
            {
                if(prop.GetCustomAttributes(typeof(ScheduledExtractParamAttribute), false).Any())
                {
                    ScheduledExtractParamAttribute attrib = (ScheduledExtractParamAttribute)prop.GetCustomAttribute(typeof(ScheduledExtractParamAttribute));
                    ScheduledExtractControlDTO ctrl = new ScheduledExtractControlDTO();
                    ctrl.ControlName = attrib.ControlName;
                    ctrl.ControlType = attrib.ControlType.ToString();
                    ctrl.PropertyName = prop.Name;

                    if (!string.IsNullOrWhiteSpace(attrib.Source))
                    {
                        try
                        {
                            ctrl.Source = (List<EasyLinkKVP<string, string>>)Interaction.CallByName(dts, attrib.Source, CallType.Method, _UserID);

                        }
                        catch (Exception ex)
                        {
                            Logging.LogMessage(string.Format("Could not generate source for {0} control: {1}", prop.Name, ex.ToString()), _UserID);
                            ctrl.Source = null;
                        }

                    }

                    ret.Add(ctrl);
                }
            }

            return ret;
            
        }




        private bool ValidateScheduledExtract(string templateID, int transferTypeID, string name, string filename, 
                                              int frequencyID, int? startDateRange, int? durationRange, 
                                              int? distributionID, string distributionFolder)
        {
            if (string.IsNullOrWhiteSpace(templateID))
                throw new NullReferenceException("Template not selected");

            if (transferTypeID == 0)
                throw new NullReferenceException("Transfer Type not selected");

            if (string.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Name not provided");

            if (string.IsNullOrWhiteSpace(filename))
                throw new NullReferenceException("Filename not provided");

            if (frequencyID == 0)
                throw new NullReferenceException("Extract frequency not selected");

            if (!Enum.IsDefined(typeof(ReportGenerationSettings.ExtractDateType), frequencyID))
                throw new InvalidConstraintException("Unknown extract frequency: " + frequencyID);

            if (startDateRange.HasValue)
            {
                if (startDateRange == 0)
                    throw new NullReferenceException("Start Date Range not selected");

                if (!Enum.IsDefined(typeof(ReportGenerationSettings.ExtractDateType), startDateRange))
                    throw new InvalidConstraintException("Unknown start date range: " + startDateRange);

            }
            if (durationRange.HasValue)
            {
                if(durationRange == 0)
                    throw new NullReferenceException("Date range duration not selected");

                if (!Enum.IsDefined(typeof(ReportGenerationSettings.ExtractDateType), durationRange))
                    throw new InvalidConstraintException("Unknown date range duration: " + durationRange);

            }

            if (distributionID.HasValue)
                if(string.IsNullOrWhiteSpace(distributionFolder))
                    throw new InvalidConstraintException("Distribution selected but no destination entered.");

            return true;
        }

        private IDataTransformParameters UpdateTemplateParams(IDataTransformParameters dtsParams, List<ScheduledExtractControlDTO> controls)
        {

            foreach (ScheduledExtractControlDTO ctrl in controls)
            {
                if (!string.IsNullOrWhiteSpace(ctrl.PropertyName))
                    try
                    {
                        Interaction.CallByName(dtsParams, ctrl.PropertyName, CallType.Set, ctrl.Value);
                    }
                    catch (Exception)
                    {

                        // This code deals with multiselect batches of main report params...
                        if (ctrl.Value.GetType() == typeof(object[]))
                        {
                            List<int> selectedIDs = ((object[])ctrl.Value).Cast<string>().ToList().ConvertAll(x => Convert.ToInt32(x));
                            Interaction.CallByName(dtsParams, ctrl.PropertyName, CallType.Set, selectedIDs);

                        }
                        else
                        {
                            throw;
                        }

                    }
            }

            return dtsParams;

        }

        #endregion 
    }
}
