using System;

using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.DTO.Job.JALREBEX
{
    /// <summary>
    /// express's changes found between EHA Job and JALREBEX Job
    /// </summary>
    internal class JALREBEXJobChangeDetectorItemDTO
    {
        private string _OldValue;

        internal string OldValue
        {
            get { return _OldValue; }
            set { _OldValue = value; }
        }

        private string _NewValue;

        internal string NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

        private UpdateRule _RuleID;

        internal UpdateRule RuleID
        {
            get { return _RuleID; }
            set { _RuleID = value; }
        }

        private string _RuleName;

        internal string RuleName
        {
            get { return _RuleName; }
            set { _RuleName = value; }
        }

        private int? _ValueID;

        internal int? ValueID
        {
            get { return _ValueID; }
            set { _ValueID = value; }
        }

        private JALREBEXJobChangeDetectorItemDTO(UpdateRule rule, string oldVal, string newVal)
        {
            OldValue = oldVal;
            NewValue = newVal;
            RuleID = rule;
            RuleName = rule.ToString().Replace("_", " ");
            ValueID = null;
        }

        private JALREBEXJobChangeDetectorItemDTO(UpdateRule rule, string oldVal, string newVal, int ID)
        {
            OldValue = oldVal;
            NewValue = newVal;
            RuleID = rule;
            RuleName = rule.ToString().Replace("_", " ");
            ValueID = ID;
        }

        public static JALREBEXJobChangeDetectorItemDTO DetectChange(UpdateRule rule, string dbValue, string jalrebexValue)
        {
            switch (rule)
            {
                case UpdateRule.Completion_Code:
                    return DetectCompletionCode(dbValue, jalrebexValue);
                case UpdateRule.Job_Type:
                    return DetectJobType(dbValue, jalrebexValue);
                case UpdateRule.Suburb:
                    throw new NotSupportedException("Use the dedicated DetectSuburbChange method because it needs extra data");
                case UpdateRule.Postcode:
                    throw new NotSupportedException("Postcode checking done under the Suburb rule");
                default:
                    if (IsDataDifferent(dbValue, jalrebexValue))
                        return new JALREBEXJobChangeDetectorItemDTO(rule, dbValue, jalrebexValue);
                    break;
            }
            return null;
        }

        public static JALREBEXJobChangeDetectorItemDTO DetectSuburbChange(UpdateRule rule, string dbSuburbValue, string jalrebexSuburbValue, SuburbUpdateRuleData suburbMetaData)
        {
            if (rule != UpdateRule.Suburb)
                throw new NotSupportedException("This method is just for checking suburb changes");
            return DetectSuburb(dbSuburbValue, jalrebexSuburbValue, suburbMetaData);
        }

        private static bool IsDataDifferent(string dbData, string jalrebexData)
        {
            if (string.IsNullOrWhiteSpace(dbData) && string.IsNullOrWhiteSpace(jalrebexData))
                return false;
            if (string.IsNullOrWhiteSpace(dbData))
                return true;
            if (string.IsNullOrWhiteSpace(jalrebexData))
                return true;

            if (dbData.Equals(jalrebexData, StringComparison.CurrentCultureIgnoreCase))
                return false;
            return true;
        }

        private static JALREBEXJobChangeDetectorItemDTO DetectCompletionCode(string dbData, string jalrebexData)
        {
            if (IsDataDifferent(dbData, jalrebexData))
                if ("CANCEL".Equals(jalrebexData, StringComparison.CurrentCultureIgnoreCase))
                    return new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Completion_Code, dbData, jalrebexData);
            return null;
        }

        private static JALREBEXJobChangeDetectorItemDTO DetectJobType(string dbData, string jalrebexData)
        {
            if (IsDataDifferent(dbData, jalrebexData))
            {
                var jobTypeID = JobTypeAS.GetJobTypeIDForJALVIRENByCode(jalrebexData);
                if (jobTypeID.HasValue)
                    return new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Job_Type, dbData, jalrebexData, jobTypeID.Value);
            }
            return null;
        }

        private static JALREBEXJobChangeDetectorItemDTO DetectSuburb(string dbData, string jalrebexData, SuburbUpdateRuleData metaData)
        {
            if (metaData.CurrentSuburbID.HasValue) // If JALREBEX changed the Job to a new suburb
            {
                // DetectSuburbChange = true, find new suburb with JALREBEX postcode and postcode has changed = true
                if (IsDataDifferent(dbData, jalrebexData))
                {
                    var newPostcode = EasyBuildAS.FindSuburbID(jalrebexData, metaData.JalrebexPostcode);
                    if (newPostcode.HasValue)
                    {
                        metaData.PostcodeChange = new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Postcode, metaData.DbPostcode, metaData.JalrebexPostcode);
                        return new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Suburb, dbData, jalrebexData, newPostcode.Value);
                    }
                }
            }
            else // If JALREBEX left our suburb, but updated the data
            {
                // Could run into a weird scenario where JALREBEX changes the suburb, but not the postcode, where the new suburb is created without a Sydney metro area postcode
                // Then the suburb would return NULL for the suburb and update the suburb name and postcode, so validation would fail for not having a Sydney Metro Area Postcode

                // check only for JALREBEX changed data, let the other validators determine the new suburb
                var detectedSuburbChange = IsDataDifferent(dbData, jalrebexData);
                var detectedPostcodeChange = IsDataDifferent(metaData.DbPostcode, metaData.JalrebexPostcode);
                if (detectedSuburbChange || detectedPostcodeChange)
                {
                    var newPostcode = EasyBuildAS.FindSuburbID(jalrebexData, metaData.JalrebexPostcode);
                    if (newPostcode.HasValue) // if we found the suburb, create a suburb change
                    {
                        metaData.PostcodeChange = new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Postcode, metaData.DbPostcode, metaData.JalrebexPostcode);
                        return new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Suburb, dbData, jalrebexData, newPostcode.Value);
                    }
                    else // didnt find suburb, raise a postcode change and check our own suburb validation later
                    {
                        if (detectedPostcodeChange)
                            metaData.PostcodeChange = new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Postcode, metaData.DbPostcode, metaData.JalrebexPostcode);
                        if (detectedSuburbChange)
                            return new JALREBEXJobChangeDetectorItemDTO(UpdateRule.Suburb, dbData, jalrebexData);
                    }
                }
            }
            return null;
        }
    }
}
