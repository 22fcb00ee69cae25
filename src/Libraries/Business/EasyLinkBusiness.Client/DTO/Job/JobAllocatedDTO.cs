using EasyLinkBusiness.DTO.JSON;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;

using DataTransferBaseJSON = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobAllocatedDTO : IParseToBaseJSON
    {
        private AlreadyAllocatedDTO _AlreadyAllocatedData;
        private bool _Allocated;
        private int _AllocatedTechnicianID;
        private List<int> _DeclinedTechnicanIDs;
        private List<int> _DeclinedVendorIDs;

        /// <summary>
        /// Need to call ParseToBaseJSON to ensure this data is not null
        /// </summary>
        internal AlreadyAllocatedDTO AlreadyAllocatedData { get => _AlreadyAllocatedData; set => _AlreadyAllocatedData = value; }
        public bool Allocated { get => _Allocated; set => _Allocated = value; }
        public int AllocatedTechnicianID { get => _AllocatedTechnicianID; set => _AllocatedTechnicianID = value; }
        public List<int> DeclinedTechnicanIDs { get => _DeclinedTechnicanIDs; set => _DeclinedTechnicanIDs = value; }
        public List<int> DeclinedVendorIDs { get => _DeclinedVendorIDs; set => _DeclinedVendorIDs = value; }

        public JobAllocatedDTO()
        {
            AlreadyAllocatedData = new AlreadyAllocatedDTO();
            DeclinedTechnicanIDs = new List<int>();
            DeclinedVendorIDs = new List<int>();
        }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            if (AlreadyAllocatedData == null) AlreadyAllocatedData = new AlreadyAllocatedDTO();

            DataTransferBaseJSON output = new DataTransferBaseJSON();
            output.Data.Add("Allocated", Allocated);
            output.Data.Add("AlreadyAllocated", AlreadyAllocatedData.AlreadyAllocated);
            output.Data.Add("AlreadyAllocatedMessage", AlreadyAllocatedData.GetAlreadyAllocatedMessage());
            output.Data.Add("AllocatedTechnicianID", AllocatedTechnicianID);
            output.Data.Add("DeclinedVendors", DeclinedVendorIDs);
            output.Data.Add("DeclinedTechnicians", DeclinedTechnicanIDs);

            output.Status = true;

            return output;
        }

        protected internal class AlreadyAllocatedDTO
        {
            private const string AlreadyAllocatedText = "This job has already been allocated to {0} - {1}.<br />This allocation was done by {2} at {3}.<br /><br />Are you sure you want to change this allocation to {4} - {5}?";

            private bool _AlreadyAllocated;
            private bool _AllocatedToSameTechnician;
            private string _AlreadyAllocatedToVendor;
            private string _AlreadyAllocatedToTech;
            private string _AlreadyAllocatedBy;
            private DateTime _AlreadyAllocatedWhen;
            private string _AllocatingToVendor;
            private string _AllocatingToTech;


            public bool AlreadyAllocated { get => _AlreadyAllocated; set => _AlreadyAllocated = value; }
            public bool AllocatedToSameTechnician { get => _AllocatedToSameTechnician; set => _AllocatedToSameTechnician = value; }
            public string AlreadyAllocatedToVendor { get => _AlreadyAllocatedToVendor; set => _AlreadyAllocatedToVendor = value; }
            public string AlreadyAllocatedToTech { get => _AlreadyAllocatedToTech; set => _AlreadyAllocatedToTech = value; }
            public string AlreadyAllocatedBy { get => _AlreadyAllocatedBy; set => _AlreadyAllocatedBy = value; }
            public DateTime AlreadyAllocatedWhen { get => _AlreadyAllocatedWhen; set => _AlreadyAllocatedWhen = value; }
            public string AllocatingToVendor { get => _AllocatingToVendor; set => _AllocatingToVendor = value; }
            public string AllocatingToTech { get => _AllocatingToTech; set => _AllocatingToTech = value; }

            public AlreadyAllocatedDTO()
            {
                AlreadyAllocated = false;
                AllocatedToSameTechnician = false;
                AlreadyAllocatedBy = string.Empty;
                AlreadyAllocatedToTech = string.Empty;
                AlreadyAllocatedToVendor = string.Empty;
                AllocatingToTech = string.Empty;
                AllocatingToVendor = string.Empty;
            }

            protected internal string GetAlreadyAllocatedMessage()
            {
                if (string.IsNullOrWhiteSpace(AlreadyAllocatedToVendor)) AlreadyAllocatedToVendor = string.Empty;
                if (string.IsNullOrWhiteSpace(AlreadyAllocatedToTech)) AlreadyAllocatedToTech = string.Empty;
                if (string.IsNullOrWhiteSpace(AlreadyAllocatedBy)) AlreadyAllocatedBy = string.Empty;
                if (string.IsNullOrWhiteSpace(AllocatingToVendor)) AllocatingToVendor = string.Empty;
                if (string.IsNullOrWhiteSpace(AllocatingToTech)) AllocatingToTech = string.Empty;

                return String.Format(AlreadyAllocatedText, AlreadyAllocatedToVendor, AlreadyAllocatedToTech, AlreadyAllocatedBy, AlreadyAllocatedWhen.ToString("dddd MMM yyyy h:mm tt"), AllocatingToVendor, AllocatingToTech);
            }
        }
    }
}
