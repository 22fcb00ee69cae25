using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataTransformServices.Admin;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// The filters a user chose when downloading an allocation workbook.
    /// NB: This object is serialised to XML and stored against the workbook record (DownloadSettings)
    /// </summary>
    public class WorkbookDownloadSettingsExternalDTO
    {
        public string WorkbookName { get; set; }
        public int? ClientCompanyID { get; set; }
        public bool ForUpload { get; set; }
        public bool IsBooklet { get; set; }
        public List<int> JobTypeGroups { get; set; }
        public List<CategorySettingItem> Categories { get; set; }
        public string PostcodeFrom { get; set; }
        public string PostcodeTo { get; set; }

        public WorkbookDownloadSettingsExternalDTO()
        {
            JobTypeGroups = new List<int>();
            Categories = new List<CategorySettingItem>();
        }

        public class CategorySettingItem
        {
            public int CategoryTypeID { get; set; }
            public List<int> CategoryIDs { get; set; }
        }

        /// <summary>
        /// The settings in words, for display
        /// </summary>
        public class ExtrapolatedDownloadSettings
        {
            public string ClientCompanyName { get; set; }
            public List<DownloadSettingAttributeValue> JobTypeGroups { get; set; }
            public List<DownloadSettingAttribute> Categories { get; set; }
        }

        public class DownloadSettingAttribute
        {
            public string SettingName { get; set; }
            public List<DownloadSettingAttributeValue> SettingAttributes { get; set; }
        }

        public class DownloadSettingAttributeValue
        {
            public string SettingAttributeValue { get; set; }
        }

        /// <summary>
        /// Drops empty filters and gives the workbook a name when it has none
        /// </summary>
        public void Clean(int userID)
        {
            if (ClientCompanyID.HasValue && ClientCompanyID.Value == 0)
                ClientCompanyID = null;
            if (JobTypeGroups == null)
                JobTypeGroups = new List<int>();
            if (Categories == null)
                Categories = new List<CategorySettingItem>();
            Categories = Categories.Where(c => c != null && c.CategoryIDs != null && c.CategoryIDs.Any()).ToList();

            if (string.IsNullOrWhiteSpace(WorkbookName))
                WorkbookName = IsBooklet ? ContractorAllocationDTS.GetDefaultAllocationBookletName() : ContractorAllocationDTS.GetDefaultWorkbookName();
        }

        /// <summary>
        /// The settings of an allocation booklet: every allocation, read only
        /// </summary>
        public static WorkbookDownloadSettingsExternalDTO GenerateAllocationBookletSettings(int userID)
        {
            WorkbookDownloadSettingsExternalDTO settings = new WorkbookDownloadSettingsExternalDTO();
            settings.IsBooklet = true;
            settings.ForUpload = false;
            settings.Clean(userID);
            return settings;
        }

        public static WorkbookDownloadSettingsExternalDTO Deserialise(string xml)
        {
            WorkbookDownloadSettingsExternalDTO settings = null;
            if (!string.IsNullOrWhiteSpace(xml))
            {
                var oSerializer = new System.Xml.Serialization.XmlSerializer(typeof(WorkbookDownloadSettingsExternalDTO));
                using (var oStringReader = new System.IO.StringReader(xml))
                {
                    settings = (WorkbookDownloadSettingsExternalDTO)oSerializer.Deserialize(oStringReader);
                }
            }
            if (settings == null) settings = new WorkbookDownloadSettingsExternalDTO();
            if (settings.JobTypeGroups == null) settings.JobTypeGroups = new List<int>();
            if (settings.Categories == null) settings.Categories = new List<CategorySettingItem>();

            return settings;
        }

        protected internal string Serialise()
        {
            var oSerializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            using (var oStringWriter = new System.IO.StringWriter())
            {
                oSerializer.Serialize(oStringWriter, this);
                return oStringWriter.ToString();
            }
        }
    }
}
