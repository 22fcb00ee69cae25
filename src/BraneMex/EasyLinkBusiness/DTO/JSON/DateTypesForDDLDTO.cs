using System;
using System.Collections.Generic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.JSON
{
    /// <summary>
    /// data transfer to hold collections for job date type reocurring
    /// </summary>
    public class DateTypesForDDLDTO:IParseToBaseJSON
    {
        /// <summary>
        /// holds week day collection for reoccur
        /// </summary>
        private List<EasyLinkKVP<int, string>> _DayOfWeekDDL;

        public List<EasyLinkKVP<int, string>> DayOfWeekDDL
        {
            get { return _DayOfWeekDDL; }
            set { _DayOfWeekDDL = value; }
        }
        /// <summary>
        /// holds frequency collection for reoccur
        /// </summary>
        private List<EasyLinkKVP<int, string>> _DateFrequencyDDL;

        public List<EasyLinkKVP<int, string>> DateFrequencyDDL
        {
            get { return _DateFrequencyDDL; }
            set { _DateFrequencyDDL = value; }
        }
        /// <summary>
        /// holds date range collection for reoccur
        /// </summary>
        private List<EasyLinkKVP<int, string>> _DateTypesDDL;

        public List<EasyLinkKVP<int, string>> DateTypesDDL
        {
            get { return _DateTypesDDL; }
            set { _DateTypesDDL = value; }
        }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var emptyList = new List<EasyLinkKVP<int, string>>();
            var returnData = new DataTransferBaseJSON();

            if (DayOfWeekDDL == null)
                returnData.Data.Add("DayOfWeek", emptyList);
            else
            {
                returnData.Data.Add("DayOfWeek", DayOfWeekDDL);
            }

            if (DateFrequencyDDL == null)
                returnData.Data.Add("Frequency", emptyList);
            else
            {
                returnData.Data.Add("Frequency", DateFrequencyDDL);
            }

            if (DateTypesDDL == null)
                returnData.Data.Add("DateRange", emptyList);
            else
            {
                returnData.Data.Add("DateRange", DateTypesDDL);
            }

            returnData.Status = true;
           
            return returnData;
        }
    }
}
