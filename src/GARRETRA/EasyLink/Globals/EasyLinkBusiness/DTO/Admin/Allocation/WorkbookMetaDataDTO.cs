using System.Collections.Generic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// Represents the meta-data associated with a workbook.
    /// NB: This object is serialised to XML and stored against a Filed record (using the Meta-Data property)
    /// </summary>
    public class WorkbookMetaDataDTO
    {
        public WorkbookMetaDataDTO()
        {
        }

        /// <summary>
        /// Represents the pages contained within the workbook that contains allocation data
        /// </summary>
        public List<TabPageMetaDataDTO> AllocationPages
        {
            get { return _AllocationPages; }
            set { _AllocationPages = value; }
        }

        /// <summary>
        /// Represents the pages contained within the workbook that are not considered to hold Allocation data
        /// e.g: the 'Overview' tab would be considered a 'non-allocation' page
        /// </summary>
        public List<string> NonAllocationPages
        {
            get { return _NonAllocationPages; }
            set { _NonAllocationPages = value; }
        }

        /// <summary>
        /// Represents the vendors that were found to exist within the uploaded file.
        /// </summary>
        public List<EasyLinkKVP<int, string>> Vendors
        {
            get { return _Vendors; }
            set { _Vendors = value; }
        }

        /// <summary>
        /// Represents the result of the validation that was performed against an uploaded file.
        /// </summary>
        public ValidationResponseDTO ValidationData
        {
            get { return _ValidationData; }
            set { _ValidationData = value; }
        }

        /// <summary>
        /// Represents cancelled Booking number and cancellation date
        /// </summary>
        public EasyLinkKVP<int, System.DateTime> CancellationData
        {
            get { return _CancellationData; }
            set { _CancellationData = value; }
        }
        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<TabPageMetaDataDTO> _AllocationPages;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<string> _NonAllocationPages;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<EasyLinkKVP<int, string>> _Vendors;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ValidationResponseDTO _ValidationData;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EasyLinkKVP<int, System.DateTime> _CancellationData;
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Takes the XML string representation of a serialised WorkbookMetaDataDTO object and
        /// returns the reconstituted object.
        /// </summary>
        /// <param name="xml">An XML string representing a serialised WorkbookMetaDataDTO object</param>
        /// <returns>A populated WorkbookMetaDataDTO object</returns>
        public static WorkbookMetaDataDTO Deserialise(string xml)
        {
            WorkbookMetaDataDTO metaData = new WorkbookMetaDataDTO();
            if (!string.IsNullOrWhiteSpace(xml))
            {
                // Deserialise the XML
                var oSerializer = new System.Xml.Serialization.XmlSerializer(metaData.GetType());
                using (var oStringReader = new System.IO.StringReader(xml))
                {
                    metaData = (WorkbookMetaDataDTO)oSerializer.Deserialize(oStringReader);
                }
            }
            if (metaData == null) metaData = new WorkbookMetaDataDTO();
            if (metaData.NonAllocationPages == null) metaData.NonAllocationPages = new List<string>();
            if (metaData.Vendors == null) metaData.Vendors = new List<EasyLinkKVP<int,string>>();
            if (metaData.AllocationPages == null) metaData.AllocationPages = new List<TabPageMetaDataDTO>();

            return metaData;
        }

        /// <summary>
        /// Takes the current instance of the WorkbookMetaDataDTO and serialises it into an XML string
        /// </summary>
        /// <returns>An XML string representation of the WorkbookMetaDataDTO instance</returns>
        protected internal string Serialise()
        {
            var oSerializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            using (var oStringWriter = new System.IO.StringWriter())
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                oSerializer.Serialize(oStringWriter, this);

                return oStringWriter.ToString();
            }
        }

        #endregion
    }
}
