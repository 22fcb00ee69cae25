using System;
using EasyLinkBusiness.Utilities.ExtensionMethods;

namespace EasyLinkBusiness.Utilities
{
    public class DateTimeHelper
    {

        public DateTimeHelper()
        {
        }

        //This only focuses on hours and minutes.
        public static string MinutesToNaturalLanguage(int min)
        {
            string str = "";

            //determine how many hours into the date it is
            int hours = (int)Math.Round(Math.Floor(min / 60d));

            //Find the minutes left over into the current hour and round it
            int leftoverMinutes = 0;
            if ((hours >= 1))
            {
                leftoverMinutes = min - (hours * 60);
            }
            else
            {
                leftoverMinutes = min;
            }

            if ((!(min > 0)))
                return "now";

            leftoverMinutes = Convert.ToInt32(Math.Round(Math.Round(Math.Ceiling(leftoverMinutes / 15.0), MidpointRounding.AwayFromZero) * 15.0));

            if ((leftoverMinutes == 60))
            {
                leftoverMinutes = 0;
                hours = hours + 1;
            }

            if ((hours > 1))
            {
                str += hours;
            }
            else
            {
                if ((hours == 1))
                {
                    str = "an hour";
                }
            }

            switch (leftoverMinutes)
            {
                case 0:
                case 15:
                    if ((hours >= 1 && leftoverMinutes == 15))
                    {
                        str += " and a quarter";
                    }
                    else if ((hours == 0))
                    {
                        str += "a quarter of an hour";
                    }
                    break;
                case 30:
                    if ((hours >= 1 && leftoverMinutes == 30))
                    {
                        str += " and a half";
                    }
                    else if ((hours == 0))
                    {
                        str += "half an hour";
                    }
                    break;
                case 45:
                    if ((hours > 1))
                    {
                        str += " and 3 quarters of an";
                    }
                    else if ((hours == 1))
                    {
                        str += " and 3 quarters";
                    }
                    else if ((hours == 0))
                    {
                        str += "3 quarters of an hour";
                    }
                    break;


            }

            if ((leftoverMinutes == 45 & hours > 1))
            {
                str += " hour";
            }
            else if ((hours > 1))
            {
                str += " hours";
            }
            return str;
        }

        public static int DaysInQuarter(int year, int month)
        {            
            DateTime QuarterStartDate = new DateTime(year, month, 1).GetQuarterStartDate();

            int daysInQuarter = DateTime.DaysInMonth(QuarterStartDate.Year, QuarterStartDate.Month);
            daysInQuarter = daysInQuarter + DateTime.DaysInMonth(QuarterStartDate.Year, QuarterStartDate.Month + 1);
            daysInQuarter = daysInQuarter + DateTime.DaysInMonth(QuarterStartDate.Year, QuarterStartDate.Month + 2);

            return daysInQuarter;            
        }
    }
}
