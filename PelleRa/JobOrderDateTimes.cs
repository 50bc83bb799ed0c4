/*
 * Builds a job order's start and end moments from separate date, time-of-day and minute-count
 * strings, keeping the combined values and the values returned by Client.ConvertTimeZonetoUTC.
 */
using System;

namespace PelleRa
{
    public class JobOrderDateTimes
    {
        public DateTime TimeZoneStartDate { get; set; }
        public DateTime TimeZoneEndDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public TimeSpan Duration { get; set; }

        public JobOrderDateTimes(string startDate, string endDate, string startTime, string duration)
        {
            DateTime invalidStartTime;
            // A date string that fails to parse leaves DateTime.MinValue, and a bad time leaves
            // TimeSpan.Zero; the same time of day is later added to both dates.
            DateTime.TryParse(startDate, out invalidStartTime);
            TimeSpan time;
            TimeSpan.TryParse(startTime, out time);

            DateTime invalidEndTime;
            DateTime.TryParse(endDate, out invalidEndTime);

            // Duration is a minute count split into hours and minutes, e.g. "150" gives 2 and 30,
            // so Duration becomes 2:30:00.
            int hours = Client.ParseInt(duration) / 60;
            int minutes = Client.ParseInt(duration) % 60;
            TimeSpan t = new TimeSpan(hours, minutes, 0);

            invalidStartTime = invalidStartTime.Add(time);
            invalidEndTime = invalidEndTime.Add(time);

            TimeZoneStartDate = invalidStartTime;
            TimeZoneEndDate = invalidEndTime;

            invalidStartTime = Client.ConvertTimeZonetoUTC(invalidStartTime);
            invalidEndTime = Client.ConvertTimeZonetoUTC(invalidEndTime);

            StartDate = invalidStartTime;
            EndDate = invalidEndTime;
            Duration = t;
        }
    }
}
