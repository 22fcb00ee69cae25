using System;
using EasyLinkBusiness.AdminData;

namespace EasyLinkBusiness.ApplicationServices
{
    public class PublicHolidayAS
    {
        public PublicHolidayAS()
        {
        }

        public static bool IsDatePublicHoliday(DateTime jobCreated, int stateID)
        {
            return PublicHoliday.IsDatePublicHoliday(jobCreated, stateID);
        }

        public static bool IsTodayPublicHoliday(int stateID)
        {
            return PublicHolidayAS.IsDatePublicHoliday(DateTime.Now, stateID);
        }

        public static DateTime GetBusinessDate(DateTime fromDate, int incrementDays, int stateID)
            {
            var holidays = PublicHoliday.GetPublicHolidays(fromDate.AddDays(-1), fromDate.AddDays(incrementDays*10), stateID);

            int day = incrementDays;
            DateTime returnDate = fromDate.Date;
            while (!(day < 0))
            {
                bool workday = true;

                if (returnDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    returnDate = returnDate.AddDays(2);
                    workday = false;
                }

                if (returnDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    returnDate = returnDate.AddDays(1);
                    workday = false;
                }

                var ph = holidays.Find(x => x.HasValue && DateTime.Compare(x.Value, returnDate) == 0);
                if (ph != null)
                {
                    returnDate = returnDate.AddDays(1);
                    workday = false;
                }

                if (workday == true)
                {
                    day -= 1;
                    returnDate = returnDate.AddDays(1);
                }
            }

            returnDate = returnDate.AddTicks(fromDate.TimeOfDay.Ticks);

            return returnDate;
        }

        public static bool HasBusinessDatePassed(DateTime fromDate, int incrementDays, int stateID)
        {
            var bizDate = GetBusinessDate(fromDate, incrementDays, stateID);

            if (DateTime.Compare(bizDate, System.DateTime.Now) < 0)
                return true;
            else
                return false;
        }
    }
}
