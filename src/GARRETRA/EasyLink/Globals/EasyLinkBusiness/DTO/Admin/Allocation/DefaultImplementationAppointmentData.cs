using EasyLinkBusiness.DTO.JSON;
using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    public class DefaultImplementationAppointmentData : IParseToBaseJSON
    {
        public int DailyWindowStartHour
        {
            get { return _DailyWindowStartHour; }
            set { _DailyWindowStartHour = value; }
        }

        public int DailyWindowEndHour
        {
            get { return _DailyWindowEndHour; }
            set { _DailyWindowEndHour = value; }
        }

        public int DefaultAllocationStartHour
        {
            get { return _DefaultAllocationStartHour; }
            set { _DefaultAllocationStartHour = value; }
        }

        public int DefaultAllocationEndHour
        {
            get { return _DefaultAllocationEndHour; }
            set { _DefaultAllocationEndHour = value; }
        }

        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _DailyWindowStartHour;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _DailyWindowEndHour;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _DefaultAllocationStartHour;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _DefaultAllocationEndHour;

        #endregion

        #region "Data Transfer Class"

        public DefaultImplementationAppointmentData()
        { }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var transportObj = new DataTransferBaseJSON();
            transportObj.Status = true;

            if (this.DailyWindowStartHour < this.DefaultAllocationStartHour)
            {
                transportObj.Data.Add("DefaultImplementationTime", this.DailyWindowStartHour);
            }
            else
            {
                transportObj.Data.Add("DefaultImplementationTime", this.DefaultAllocationStartHour);
            }
            transportObj.Data.Add("DefaultImplementationDate", System.DateTime.Today.AddDays(1).ToString("dd/MM/yy"));

            List<List<string>> blockages = this.GenerateDisabledRanges();
            transportObj.Data.Add("DisabledTimeslots", blockages);
            return transportObj;
        }

        /// <summary>
        /// Generates the disabled ranges.
        /// </summary>
        private List<List<string>> GenerateDisabledRanges()
        {
            var hourBlockages = new List<List<string>>();
            bool initialStart = true;
            List<string> hourSet = null;

            int j = 0;
            do
            {
                if (IsInWindows(j))
                {
                    if (initialStart)
                    {
                        // Already in a window - ignore
                    }
                    else
                    {
                        hourSet.Add(GetTime(j, true));
                        hourBlockages.Add(hourSet);
                        initialStart = true;
                    }
                }
                else
                {
                    if (initialStart)
                    {
                        hourSet = new List<string>();
                        hourSet.Add(GetTime(j, false));
                        initialStart = false;
                    }
                    else
                    {
                        // Ignore as we haven't hit the daily window start time;
                    }
                }


                j++;
            } while (j <= 24);

            if (!initialStart)
            {
                hourSet.Add(GetTime(24, true));
                hourBlockages.Add(hourSet);
            }

            return hourBlockages;
        }

        private bool IsInWindows(int hour)
        {
            if (hour >= this.DefaultAllocationStartHour && hour <= this.DefaultAllocationEndHour)
            {
                return true;
            }
            else if (hour >= this.DailyWindowStartHour && hour <= this.DailyWindowEndHour)
            {
                return true;
            }

            return false;
        }

        private string GetTime(int hour, bool endOfWindow)
        {
            var time = System.DateTime.Today;
            var t = new TimeSpan(hour, 0, 0);
            time = time.Add(t);
            if (endOfWindow)
                time = time.AddMinutes(-1);

            return time.ToString("h:mmtt");
        }
        #endregion
    }
}
