using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Job.SWMS
{
    public class SWMSJobRiskManagementPlanDTO
    {
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }
        private int _JobID;

        public int CaseID
        {
            get { return _CaseID; }
            set { _CaseID = value; }
        }
        private int _CaseID;

        public int? InductionCardEmployeeID
        {
            get { return _InductionCardEmployeeID; }
            set { _InductionCardEmployeeID = value; }
        }
        private int? _InductionCardEmployeeID;


        public bool PowerIsolationRequired
        {
            get { return _PowerIsolationRequired; }
            set { _PowerIsolationRequired = value; }
        }
        private bool _PowerIsolationRequired;


        public string PowerIsolationAction
        {
            get { return _PowerIsolationAction; }
            set { _PowerIsolationAction = value; }
        }
        private string _PowerIsolationAction;


        public bool GasIsolationRequired
        {
            get { return _GasIsolationRequired; }
            set { _GasIsolationRequired = value; }
        }
        private bool _GasIsolationRequired;


        public string GasIsolationAction
        {
            get { return _GasIsolationAction; }
            set { _GasIsolationAction = value; }
        }
        private string _GasIsolationAction;


        public bool WaterIsolationRequired
        {
            get { return _WaterIsolationRequired; }
            set { _WaterIsolationRequired = value; }
        }
        private bool _WaterIsolationRequired;


        public string WaterIsolationAction
        {
            get { return _WaterIsolationAction; }
            set { _WaterIsolationAction = value; }
        }
        private string _WaterIsolationAction;


        public List<DTOSWMSHazard> SelectedHazards
        {
            get { return _SelectedHazards; }
            set { _SelectedHazards = value; }
        }
        private List<DTOSWMSHazard> _SelectedHazards;

        public List<DTOSignature> Signatures
        {
            get { return _Signatures; }
            set { _Signatures = value; }
        }
        private List<DTOSignature> _Signatures;

        public bool SaveReport
        {
            get { return _SaveReport; }
            set { _SaveReport = value; }
        }
        private bool _SaveReport;

        public SWMSJobRiskManagementPlanDTO()
        {
            SelectedHazards = new List<DTOSWMSHazard>();
            Signatures = new List<DTOSignature>();
        }

        public string Serialise()
        {
            XmlSerializer xs = new XmlSerializer(this.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                xs.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        public static SWMSJobRiskManagementPlanDTO Deserialise(string xmlInput)
        {
            if (String.IsNullOrWhiteSpace(xmlInput))
                return null;

            SWMSJobRiskManagementPlanDTO dto = new SWMSJobRiskManagementPlanDTO();

            XmlSerializer xs = new XmlSerializer(dto.GetType());
            using (StringReader stringReader = new StringReader(xmlInput))
            using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return ((SWMSJobRiskManagementPlanDTO)xs.Deserialize(xmlReader));
            }
        }
    }
}
