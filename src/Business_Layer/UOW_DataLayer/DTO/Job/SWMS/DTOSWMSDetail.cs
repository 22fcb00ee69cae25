namespace EasyLinkBusiness.DTO.Job.SWMS
{
    public class DTOSWMSDetail
    {
        private int? _ID;
        private int? _HazardID;
        private int? _HeaderID;
        private int? _TemplateHeaderID;
        private int? _TemplateDetailID;
        private string _JobStep;
        private string _TemplateJobStep;
        private string _PotentialHazard;
        private string _TemplatePotentialHazard;
        private string _Controls;
        private string _TemplateControls;

        public DTOSWMSDetail()
        {

        }

        public int? ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int? HazardID
        {
            get { return _HazardID; }
            set { _HazardID = value; }
        }

        public int? HeaderID
        {
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }

        public int? TemplateHeaderID
        {
            get { return _TemplateHeaderID; }
            set { _TemplateHeaderID = value; }
        }

        public int? TemplateDetailID
        {
            get { return _TemplateDetailID; }
            set { _TemplateDetailID = value; }
        }

        public string JobStep
        {
            get { return _JobStep; }
            set { _JobStep = value; }
        }

        public string TemplateJobStep
        {
            get { return _TemplateJobStep; }
            set { _TemplateJobStep = value; }
        }

        public string PotentialHazard
        {
            get { return _PotentialHazard; }
            set { _PotentialHazard = value; }
        }

        public string TemplatePotentialHazard
        {
            get { return _TemplatePotentialHazard; }
            set { _TemplatePotentialHazard = value; }
        }

        public string Controls
        {
            get { return _Controls; }
            set { _Controls = value; }
        }

        public string TemplateControls
        {
            get { return _TemplateControls; }
            set { _TemplateControls = value; }
        }
    }
}
