/*
 * Plain holder for the earliest and latest years a calendar selection may offer; both start at
 * zero and are stored exactly as set.
 */
namespace WebConsole.Common.Util
{
    public class ClientConfig
    {
        private int MinCalendarSelectYearField;

        private int MaxCalendarSelectYearField;

        public int MinCalendarSelectYear
        {
            get { return MinCalendarSelectYearField; }
            set { MinCalendarSelectYearField = value; }
        }

        public int MaxCalendarSelectYear
        {
            get { return MaxCalendarSelectYearField; }
            set { MaxCalendarSelectYearField = value; }
        }
    }
}
