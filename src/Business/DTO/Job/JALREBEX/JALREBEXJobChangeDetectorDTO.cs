using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using System.Collections;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.DTO.Job.JALREBEX
{
    internal class JALREBEXJobChangeDetectorDTO
    {
        /// <summary>
        /// holds the changes for the job passed to the checker process
        /// </summary>
        private List<JALREBEXJobChangeDetectorItemDTO> _Changes;

        /// <summary>
        /// holds the job to check for change
        /// </summary>
        private vw_EHAJobDataRACVWIP _JobData;

        /// <summary>
        /// determines if the job has any changes against JALREBEX's data
        /// </summary>
        /// <returns>true = changes found between Job & JALREBEX, false = no changes found</returns>
        public bool ChangesDetected
        {
            get
            {
                return _Changes.Any();
            }
        }

        /// <summary>
        /// returns the list of changes found
        /// </summary>
        public IEnumerable<JALREBEXJobChangeDetectorItemDTO> ChangeList
        {
            get
            {
                return _Changes.AsReadOnly();
            }
        }

        /// <summary>
        /// default ctor
        /// </summary>
        private JALREBEXJobChangeDetectorDTO(vw_EHAJobDataRACVWIP jobData)
        {
            _Changes = new List<JALREBEXJobChangeDetectorItemDTO>();
            _JobData = jobData;
        }

        /// <summary>
        /// process the Job data given against JALREBEX's Job data
        /// </summary>
        /// <param name="jobData">Easybuild Job to check for changes against JALREBEX Job</param>
        /// <returns>a pre-populated JALREBEXJobChangeDetectorDTO</returns>
        public static JALREBEXJobChangeDetectorDTO DetectChanges(vw_EHAJobDataRACVWIP jobData)
        {
            var check = new JALREBEXJobChangeDetectorDTO(jobData);
            check.ProcessJobData();
            return check;
        }

        /// <summary>
        /// check the the Job from JALREBEX and compare each field against the Easybuild stored Job
        /// </summary>
        /// <returns>true = changes detected between Easybuild stored Job and JALREBEX supplie Job</returns>
        private bool ProcessJobData()
        {
            if (_JobData == null) throw new NullReferenceException("No Job Data to compare changes");

            var change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Address, this._JobData.Address, this._JobData.JALREBEX_Address);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Caller_Name, this._JobData.CallerName, this._JobData.JALREBEX_CallerName);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Caller_Phone, this._JobData.CallerPhone, this._JobData.JALREBEX_CallerPhone);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Member_No, this._JobData.Member_No, this._JobData.JALREBEX_MemberNo);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Completion_Code, this._JobData.JC_Code, this._JobData.JALREBEX_JCCode);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Job_Type, this._JobData.JobType, this._JobData.JALREBEX_JobType);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.MDT_Comment, this._JobData.MDTComment, this._JobData.JALREBEX_MDTComment);
            Add(change);

            change = JALREBEXJobChangeDetectorItemDTO.DetectChange(UpdateRule.Join_At_Incident, this._JobData.JoinedAtIncident.ToString(), this._JobData.JALREBEX_JoinAtIncident.ToString());
            Add(change);

            var meta = new SuburbUpdateRuleData
            {
                CurrentSuburbID = this._JobData.SuburbID,
                DbPostcode = this._JobData.PostCode,
                JalrebexPostcode = this._JobData.JALREBEX_Postcode
            };
            change = JALREBEXJobChangeDetectorItemDTO.DetectSuburbChange(UpdateRule.Suburb, this._JobData.Suburb, this._JobData.JALREBEX_Suburb, meta);
            Add(change);
            Add(meta.PostcodeChange);

            return this.ChangesDetected;
        }

        private bool Add(JALREBEXJobChangeDetectorItemDTO change)
        {
            if (change != null)
            {
                _Changes.Add(change);
                return true;
            }
            return false;
        }
    }
}
