using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    internal static class Helpers
    {
        /// <summary>
        /// Whether two dates are the same calendar day.
        /// </summary>
        /// <param name="date1">Date1.</param>
        /// <param name="date2">Date2.</param>
        /// <returns>Whether Date1 and Date2 are the same calendar day.</returns>
        public static bool IsSameCalendarDay(DateTime date1, DateTime date2)
        {
            // Each date is compared by its short date text, so the time of day is ignored. For
            // example, 10:00 and 23:59 on the same day match.
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            return date1.ToShortDateString() == date2.ToShortDateString() ||
                date1.ToString("d", currentCulture) == date2.ToString("d", currentCulture);
        }
    }
}
