using System;
using System.Globalization;

namespace SoltiLib
{
    public static class CPeriod
    {
        /// <summary>
        /// The ISO 8601 week number (weeks start on Monday, week 1 holds the first Thursday).
        /// </summary>
        public static int GetWeekNumber(DateTime Date)
        {
            DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(Date);
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday) Date = Date.AddDays(3);
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(Date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static DateTime StringToDate(string Text)
        {
            return Tools.ConvToDate(Text);
        }
    }
}
