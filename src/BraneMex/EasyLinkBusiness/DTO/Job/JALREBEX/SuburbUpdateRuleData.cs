namespace EasyLinkBusiness.DTO.Job.JALREBEX
{
    /// <summary>
    /// Holds extra data points to validate suburb data
    /// </summary>
    internal class SuburbUpdateRuleData
    {
        /// <summary>
        /// Easybuild current SuburbID on the Job
        /// </summary>
        private int? _CurrentSuburbID;

        public int? CurrentSuburbID
        {
            get { return _CurrentSuburbID; }
            set { _CurrentSuburbID = value; }
        }

        /// <summary>
        /// the EasyBuild postcode for the Job
        /// </summary>
        private string _DbPostcode;

        public string DbPostcode
        {
            get { return _DbPostcode; }
            set { _DbPostcode = value; }
        }

        /// <summary>
        /// the JALREBEX postcode for the Job
        /// </summary>
        private string _JalrebexPostcode;

        public string JalrebexPostcode
        {
            get { return _JalrebexPostcode; }
            set { _JalrebexPostcode = value; }
        }

        /// <summary>
        /// a reference to the Postcode change if found
        /// </summary>
        private JALREBEXJobChangeDetectorItemDTO _PostcodeChange;

        public JALREBEXJobChangeDetectorItemDTO PostcodeChange
        {
            get { return _PostcodeChange; }
            set { _PostcodeChange = value; }
        }
    }
}
