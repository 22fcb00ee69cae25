using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.Utilities.ExtensionMethods;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

using DataTransferBaseJSON = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobAllocationDataDTO : IParseToBaseJSON
    {
        #region Private Vars
        private bool _NoVendors;
        private bool _InHours;
        private List<vw_DALDEFENVendorAllocation> _Vendors;
        private SortedList<int, List<vw_EHAUserTechnicianAllocationDTO>> _Technicians;

        private List<string> _OpenUserList;
        #endregion
        #region Public Properties
        public bool NoVendors { get => _NoVendors; set => _NoVendors = value; }
        public bool InHours { get => _InHours; set => _InHours = value; }
        public List<vw_DALDEFENVendorAllocation> Vendors { get => _Vendors; set => _Vendors = value; }
        public SortedList<int, List<vw_EHAUserTechnicianAllocationDTO>> Technicians { get => _Technicians; set => _Technicians = value; }
        public List<string> OpenUserList { get => _OpenUserList; set => _OpenUserList = value; }
        #endregion
        #region Constructor
        public JobAllocationDataDTO()
        {
        }
        #endregion
        #region IParseToBaseJSON Implementation
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON JSON = new DataTransferBaseJSON();
            Dictionary<int, object> usedVendors = new Dictionary<int, object>();

            JSON.Status = Validate();
            if (JSON.Status)
            {
                if ((JSON.Status = !NoVendors))
                {
                    List<JobAllocationDataVendorDTO> vendors = new List<JobAllocationDataVendorDTO>();
                    JSON.Data.Add("Contractors", vendors);
                    foreach (vw_DALDEFENVendorAllocation v in Vendors)
                    {
                        if (!usedVendors.ContainsKey(v.VendorID))
                        {
                            JobAllocationDataVendorDTO currentVendor = new JobAllocationDataVendorDTO(v.VendorID, v.VendorName, v.Instruction, v.InternalJALVIRENVendor, v.Complaint);
                            vendors.Add(currentVendor);

                            List<vw_EHAUserTechnicianAllocationDTO> users = null;
                            Technicians.TryGetValue(v.VendorID, out users);

                            currentVendor.Technicians = JobAllocationDataTechnicianDTO.Fill(users, InHours);
                            usedVendors.Add(v.VendorID, null);
                        }
                    }

                    if (OpenUserList != null && OpenUserList.Any())
                    {
                        JSON.Data.Add("OpenElsewhere", true);
                        JSON.Data.Add("OtherUsers", OpenUserList.ContentsToString());
                    }
                    else
                    {
                        JSON.Data.Add("OpenElsewhere", false);
                        JSON.Data.Add("OtherUsers", "");
                    }
                }
                else
                {
                    JSON.ErrorMessages.Add("valContractorAllocationNoContractors", "No Contrcators Set");
                }
            }
            else
            {
                JSON.ErrorMessages.Add("valContractorAllocationFatal", "Data not initialised");
                Logging.LogException(new EasyLinkException("Attempt to parse Job Allocation DTO with null references for vendor or technicians lists. This is likely a coding error due to the DTO not being correctly initialised."));
            }

            return JSON;
        }
        #endregion
        #region Private
        private bool Validate()
        {
            if (Vendors == null || Technicians == null) return false;

            return true;
        }
        #endregion
    }

    #region Helper Classes
    internal class JobAllocationDataVendorDTO
    {
        #region Private Vars
        private int _VendorID;
        private string _VendorName;
        private string _VendorInstruction;
        private bool _VendorComplaint;
        private bool _InternalJALVIREN;
        private List<JobAllocationDataTechnicianDTO> _Technicians;
        #endregion
        #region Public Properties
        public int VendorID { get => _VendorID; set => _VendorID = value; }
        public string VendorName { get => _VendorName; set => _VendorName = value; }
        public string VendorInstruction { get => _VendorInstruction; set => _VendorInstruction = value; }
        public bool VendorComplaint { get => _VendorComplaint; set => _VendorComplaint = value; }
        public bool InternalJALVIREN { get => _InternalJALVIREN; set => _InternalJALVIREN = value; }
        public List<JobAllocationDataTechnicianDTO> Technicians { get => _Technicians; set => _Technicians = value; }
        #endregion
        #region Constructors
        internal JobAllocationDataVendorDTO(int vendorID, string name, string instruction, bool? @internal, bool complaint)
        {
            VendorID = vendorID;
            VendorName = (string.IsNullOrWhiteSpace(name) ? string.Empty : name).ToUpper();
            VendorInstruction = string.IsNullOrWhiteSpace(instruction) ? string.Empty : instruction;
            VendorComplaint = complaint;
            InternalJALVIREN = @internal.HasValue ? @internal.Value : false;
            Technicians = new List<JobAllocationDataTechnicianDTO>();
        }
        #endregion
    }

    internal class JobAllocationDataTechnicianDTO
    {
        #region Private Vars
        private int _TechnicianID;
        private string _TechnicianMobile;
        private string _TechnicianInstruction;
        private string _TechnicianSuburb;
        private string _TechnicianName;
        private bool _TechnicianEmbargo;
        private bool _TechnicianComplaint;
        #endregion
        #region Public Properties        
        public int TechnicianID { get => _TechnicianID; set => _TechnicianID = value; }
        public string TechnicianMobile { get => _TechnicianMobile; set => _TechnicianMobile = value; }
        public string TechnicianInstruction { get => _TechnicianInstruction; set => _TechnicianInstruction = value; }
        public string TechnicianSuburb { get => _TechnicianSuburb; set => _TechnicianSuburb = value; }
        public string TechnicianName { get => _TechnicianName; set => _TechnicianName = value; }
        public bool TechnicianEmbargo { get => _TechnicianEmbargo; set => _TechnicianEmbargo = value; }
        public bool TechnicianComplaint { get => _TechnicianComplaint; set => _TechnicianComplaint = value; }
        #endregion
        #region Constructors
        private JobAllocationDataTechnicianDTO(int userID, string mobile, string suburb, string firstName, string lastName, bool complaint, bool embargo)
        {
            TechnicianID = userID;
            TechnicianMobile = string.IsNullOrWhiteSpace(mobile) ? string.Empty : "(" + mobile + ")";
            TechnicianSuburb = string.IsNullOrWhiteSpace(suburb) ? string.Empty : suburb;            
            TechnicianName = ((string.IsNullOrWhiteSpace(firstName) ? string.Empty : firstName) + " " + (string.IsNullOrWhiteSpace(lastName) ? string.Empty : lastName)).Trim();
            TechnicianComplaint = complaint;
            TechnicianEmbargo = embargo;
        }
        #endregion
        #region Public Static
        public static List<JobAllocationDataTechnicianDTO> Fill(List<vw_EHAUserTechnicianAllocationDTO> users, bool inHours)
        {
            List<JobAllocationDataTechnicianDTO> technicians = new List<JobAllocationDataTechnicianDTO>();
            if (users != null)
            {
                foreach (vw_EHAUserTechnicianAllocationDTO u in users)
                {
                    JobAllocationDataTechnicianDTO currentTech = new JobAllocationDataTechnicianDTO(u.UserID, u.Mobile, u.StartSuburbName, u.FirstName, u.LastName, u.Complaint, u.Embargo);
                    technicians.Add(currentTech);
                    if (inHours)
                    {
                        currentTech.TechnicianInstruction = string.IsNullOrWhiteSpace(u.BusinessDayInstruction) ? string.Empty : u.BusinessDayInstruction;
                    }
                    else
                    {
                        currentTech.TechnicianInstruction = string.IsNullOrWhiteSpace(u.NonBusinessDayInstruction) ? string.Empty : u.NonBusinessDayInstruction;
                    }
                }
            }
            return technicians;
        }
        #endregion
    }
    #endregion
}
