using System;

namespace RenreRix
{
    public static class DateExtensions
    {
        public static DateTime CreateForLicense(this DateTime purchasedAt)
        {
            var date = System.DateTime.SpecifyKind(purchasedAt.Date, DateTimeKind.Utc); //The server is in UTC timezone, so we need to evaluate the date there
            // Next midnight minus one second, e.g. any time on 5 March becomes 23:59:59 UTC on 5
            // March.
            date = date.AddDays(1);

            return date.AddSeconds(-1); //-1sec to be last sec of previous day
        }
    }
}
