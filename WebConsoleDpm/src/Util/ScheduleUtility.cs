/*
 * Turns a computer's schedule code and packed schedule string into display objects.
 * ParseScheduleContent picks a parser by code. Each parser cuts fixed-width fields out of the
 * string by position, joins the hour, minute, year, month and day parts with localized unit texts
 * from Messages, and fills a OnceSchedule, DaySchedule, WeekSchedule or a MonthSchedule subtype.
 * Every parser returns null for a null or empty string. A string too short for its layout is
 * reported as InternalOperationException.ArgumentError, and other failures, such as non-digit
 * numeric fields, go through InternalOperationException.NewCommonException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// implement ScheduleUtility Class.
    /// </summary>
    public partial class ScheduleUtility
    {
        /// <summary>
        /// Schedule_None and Schedule_Once share the value 0, so code 0 means no schedule only when
        /// the time string is also empty.
        /// </summary>
        public const int Schedule_None = 0;
        public const int Schedule_Once = 0;
        /// <summary>
        /// The codes step by ten: daily 10, weekly 20, day-of-month 30 and weekday-of-month 40.
        /// They are compared with computerInfo.ScenarioSchedule in ParseScheduleContent.
        /// </summary>
        public const int Schedule_Daily = 10;
        public const int Schedule_Weekly = 20;
        public const int Schedule_Monthly_Day = 30;
        public const int Schedule_Monthly_DayOfWeek = 40;
        public const string Schedule_Monthly_DayOfWeek_LastWeek = "9";


        /// <summary>
        /// Parse Schedule Content
        /// </summary>
        public static ScheduleObject ParseScheduleContent(IComputerInfo computerInfo)
        {
            // Returns null only for code 0 with a null or empty time; code 0 with a time falls
            // through to the once parser.
            if (computerInfo.ScenarioSchedule == Schedule_None && string.IsNullOrEmpty(computerInfo.ScheduleTime))
            {
                return null;
            }

            ScheduleObject scheduleObj = null;

            // Codes 0, 10, 20, 30 and 40 select a parser; any other code leaves scheduleObj null.
            switch (computerInfo.ScenarioSchedule)
            {
                case Schedule_Once:
                    scheduleObj = ParseOnceSchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Daily:
                    scheduleObj = ParseDaySchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Weekly:
                    scheduleObj = ParseWeekSchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Monthly_Day:
                    // The flag tells ParseMonthSchedule to build a MonthDaySchedule (true) or a
                    // MonthWeekSchedule (false).
                    scheduleObj = ParseMonthSchedule(computerInfo.ScheduleTime, true);
                    break;
                case Schedule_Monthly_DayOfWeek:
                    scheduleObj = ParseMonthSchedule(computerInfo.ScheduleTime, false);
                    break;
                default:
                    break;
            }

            // Returns the parsed object typed as the base class. It is null for an unknown code,
            // or when the chosen parser gets an empty time string.
            return scheduleObj;
        }

        /// <summary>
        /// Expects at least 12 characters: year at 0-3, month at 4-5, day at 6-7, hour at 8-9 and
        /// minute at 10-11. Anything after that is ignored.
        /// </summary>
        public static OnceSchedule ParseOnceSchedule(string scheduleTime)
        {
            if (String.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            OnceSchedule obj = new OnceSchedule();

            try
            {
                // The text is built as year, month and day parts, then one space, then hour and
                // minute parts, with each number copied with its leading zeros.
                StringBuilder sb = new StringBuilder();
                sb.Append(scheduleTime.Substring(0, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(4, 2)).Append(Resources.Messages.Text_Schedule_Month);
                sb.Append(scheduleTime.Substring(6, 2)).Append(Resources.Messages.Text_Schedule_Day).Append(" ");
                // Time digits "0930" become "09", the hour text, "30" and the minute text.
                // Schedule_Daily is used here only as the offset 10.
                sb.Append(scheduleTime.Substring(8, 2)).Append(Resources.Messages.Text_Schedule_Hour).Append(scheduleTime.Substring(Schedule_Daily, 2));
                sb.Append(Resources.Messages.Text_Schedule_Minute);
                obj.strTime = sb.ToString();
            }
            catch (ArgumentOutOfRangeException)
            {
                // A string shorter than the layout makes Substring throw
                // ArgumentOutOfRangeException, which is reported as the shared argument error.
                // This catch must come before the general one, because C# rejects a catch that an
                // earlier one already covers.
                throw InternalOperationException.ArgumentError;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped together with the original exception.
                throw InternalOperationException.NewCommonException(ex);
            }

            return obj;
        }

        /// <summary>
        /// Expects at least 22 characters: hour 0-1, minute 2-3, day interval 4-5, start date 6-13
        /// and end date 14-21. Each date is four year digits, two month digits and two day digits.
        /// </summary>
        public static DaySchedule ParseDaySchedule(string scheduleTime)
        {
            if (String.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            DaySchedule obj = new DaySchedule();

            try
            {
                StringBuilder sb = new StringBuilder();
                // The first four characters are the time, the same as in the weekly and monthly
                // layouts: "2315" reads "23", hour text, "15", minute text.
                sb.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour).Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                obj.strTime = sb.ToString();

                // Parsing drops leading zeros, so "03" gives strIntervalDay "3". Non-numeric text
                // throws FormatException, which is wrapped as a common exception.
                obj.strIntervalDay = Convert.ToInt32(scheduleTime.Substring(4, 2)).ToString();

                sb = new StringBuilder();
                // Offset 10 (the value of Schedule_Daily) is the start month.
                sb.Append(scheduleTime.Substring(6, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(Schedule_Daily, 2)).Append(Resources.Messages.Text_Schedule_Month);
                sb.Append(scheduleTime.Substring(12, 2)).Append(Resources.Messages.Text_Schedule_Day);
                obj.strStartDay = sb.ToString();

                // An end date of eight zeros means no end and leaves strEndDay empty.
                if (scheduleTime.Substring(14, 8) != "00000000")
                {
                    sb = new StringBuilder();
                    // The end date is read in the same year, month, day order as the start, from
                    // 14-17, 18-19 and 20-21.
                    sb.Append(scheduleTime.Substring(14, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(18, 2)).Append(Resources.Messages.Text_Schedule_Month);
                    // Offset 20 (the value of Schedule_Weekly) is the end day.
                    sb.Append(scheduleTime.Substring(Schedule_Weekly, 2)).Append(Resources.Messages.Text_Schedule_Day);
                    obj.strEndDay = sb.ToString();
                }
                else
                { obj.strEndDay = string.Empty; }
            }
            catch (ArgumentOutOfRangeException)
            {
                throw InternalOperationException.ArgumentError;
            }
            catch (Exception ex)
            {
                throw InternalOperationException.NewCommonException(ex);
            }

            return obj;
        }

        /// <summary>
        /// Expects at least 27 characters: hour 0-1, minute 2-3, one flag digit per weekday from
        /// Monday at 4 to Sunday at 10, start date 11-18 and end date 19-26.
        /// </summary>
        public static WeekSchedule ParseWeekSchedule(string scheduleTime)
        {
            if (String.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            WeekSchedule obj = new WeekSchedule();

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour).Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                obj.strTime = sb.ToString();
                // Any nonzero digit turns a day on, so flags "1010100" select Monday, Wednesday
                // and Friday. A non-digit throws FormatException.
                int num = Convert.ToInt32(scheduleTime.Substring(4, 1));
                if (num == 0)
                {
                    obj.bMonday = false;
                }
                else
                {
                    obj.bMonday = true;
                }

                // Each following day repeats the same test on the next position, from Tuesday at 5
                // through Saturday at 9.
                num = Convert.ToInt32(scheduleTime.Substring(5, 1));
                if (num == 0)
                {
                    obj.bTuesday = false;
                }
                else
                {
                    obj.bTuesday = true;
                }

                num = Convert.ToInt32(scheduleTime.Substring(6, 1));
                if (num == 0)
                {
                    obj.bWednesday = false;
                }
                else
                {
                    obj.bWednesday = true;
                }

                num = Convert.ToInt32(scheduleTime.Substring(7, 1));
                if (num == 0)
                {
                    obj.bThursday = false;
                }
                else
                {
                    obj.bThursday = true;
                }

                num = Convert.ToInt32(scheduleTime.Substring(8, 1));
                if (num == 0)
                {
                    obj.bFriday = false;
                }
                else
                {
                    obj.bFriday = true;
                }

                num = Convert.ToInt32(scheduleTime.Substring(9, 1));
                if (num == 0)
                {
                    obj.bSaturday = false;
                }
                else
                {
                    obj.bSaturday = true;
                }

                // Offset 10 (the value of Schedule_Daily) is the Sunday flag.
                num = Convert.ToInt32(scheduleTime.Substring(Schedule_Daily, 1));
                if (num == 0)
                {
                    obj.bSunday = false;
                }
                else
                {
                    obj.bSunday = true;
                }

                sb = new StringBuilder();
                // The start date begins right after the seven flags: year 11-14, month 15-16, day
                // 17-18.
                sb.Append(scheduleTime.Substring(11, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(15, 2)).Append(Resources.Messages.Text_Schedule_Month);
                sb.Append(scheduleTime.Substring(17, 2)).Append(Resources.Messages.Text_Schedule_Day);
                obj.strStartDay = sb.ToString();

                // Eight zeros at 19-26 mean no end date, which leaves strEndDay empty.
                if (scheduleTime.Substring(19, 8) != "00000000")
                {
                    sb = new StringBuilder();
                    sb.Append(scheduleTime.Substring(19, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(23, 2)).Append(Resources.Messages.Text_Schedule_Month);
                    sb.Append(scheduleTime.Substring(25, 2)).Append(Resources.Messages.Text_Schedule_Day);
                    obj.strEndDay = sb.ToString();
                }
                else
                { obj.strEndDay = string.Empty; }
            }
            catch (ArgumentOutOfRangeException)
            {
                throw InternalOperationException.ArgumentError;
            }
            catch (Exception ex)
            {
                throw InternalOperationException.NewCommonException(ex);
            }

            return obj;
        }

        /// <summary>
        /// Expects at least 30 characters: hour 0-1, minute 2-3, then either the day of month at
        /// 4-5 or the week number at 4 and weekday at 5. The start month is at 18-23 and the end
        /// month at 24-29, each as four year digits and two month digits. Characters 6-17 are not
        /// read.
        /// </summary>
        public static MonthSchedule ParseMonthSchedule(string scheduleTime, bool isEveryMonth)
        {
            if (String.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            MonthSchedule obj;

            try
            {
                // The type chosen here matches isEveryMonth, so each later as-cast in the matching
                // branch never yields null.
                if (isEveryMonth)
                {
                    obj = new MonthDaySchedule();
                }
                else
                {
                    obj = new MonthWeekSchedule();
                }
                // The time part is read the same way for both monthly forms: "0700" gives "07",
                // hour text, "00", minute text.
                StringBuilder stb = new StringBuilder();
                stb.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour).Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                obj.strTime = stb.ToString();

                // Day of month "05" becomes strEveryMonth "5". In week mode, "3" and "2" at
                // positions 4 and 5 become strWeekNo "3" and strWeekDay "2".
                if (isEveryMonth)
                {
                    ((obj as MonthDaySchedule)).strEveryMonth = Convert.ToInt32(scheduleTime.Substring(4, 2)).ToString();
                }
                else
                {
                    ((obj as MonthWeekSchedule)).strWeekNo = Convert.ToInt32(scheduleTime.Substring(4, 1)).ToString();
                    ((obj as MonthWeekSchedule)).strWeekDay = Convert.ToInt32(scheduleTime.Substring(5, 1)).ToString();
                }

                stb = new StringBuilder();
                // Months end with Messages.Text_Month, not the Text_Schedule_Month that the other
                // parsers use.
                stb.Append(scheduleTime.Substring(18, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(22, 2)).Append(Resources.Messages.Text_Month);
                obj.strStartMonth = stb.ToString();

                // Six zeros at 24-29 mean no end month, which leaves strEndMonth empty.
                if (scheduleTime.Substring(24, 6) != "000000")
                {
                    stb = new StringBuilder();
                    // The end month uses year 24-27 and month 28-29.
                    stb.Append(scheduleTime.Substring(24, 4)).Append(Resources.Messages.Text_Schedule_Year).Append(scheduleTime.Substring(28, 2)).Append(Resources.Messages.Text_Month);
                    obj.strEndMonth = stb.ToString();
                }
                else
                {
                    obj.strEndMonth = string.Empty;
                }

            }
            catch (ArgumentOutOfRangeException)
            {
                throw InternalOperationException.ArgumentError;
            }
            catch (Exception ex)
            {
                throw InternalOperationException.NewCommonException(ex);
            }

            return obj;
        }

        private static string GetWeekDate(string weekly)
        {
            string res = string.Empty;
            switch (weekly)
            {
                case "1":
                    res = Resources.Messages.Text_AU_Mon;
                    break;
                case "2":
                    res = Resources.Messages.Text_AU_Tue;
                    break;
                case "3":
                    res = Resources.Messages.Text_AU_Wed;
                    break;
                case "4":
                    res = Resources.Messages.Text_AU_Thu;
                    break;
                case "5":
                    res = Resources.Messages.Text_AU_Fri;
                    break;
                case "6":
                    res = Resources.Messages.Text_AU_Sat;
                    break;
                case "7":
                    res = Resources.Messages.Text_AU_Sun;
                    break;
            }
            if (!string.IsNullOrEmpty(res) && res.EndsWith("."))
            {
                res = res.Remove(res.Length - 1);
            }
            return res;
        }

        private static string GetWeekDates(WeekSchedule weekly)
        {
            string res = string.Empty;
            if (weekly != null)
            {
                if (weekly.bMonday)
                {
                    res += Resources.Messages.Text_Week_Mon + Resources.Messages.Text_Comma;
                }

                if (weekly.bTuesday)
                {
                    res += Resources.Messages.Text_Week_Tue + Resources.Messages.Text_Comma;
                }

                if (weekly.bWednesday)
                {
                    res += Resources.Messages.Text_Week_Wed + Resources.Messages.Text_Comma;
                }

                if (weekly.bThursday)
                {
                    res += Resources.Messages.Text_Week_Thu + Resources.Messages.Text_Comma;
                }

                if (weekly.bFriday)
                {
                    res += Resources.Messages.Text_Week_Fri + Resources.Messages.Text_Comma;
                }

                if (weekly.bSaturday)
                {
                    res += Resources.Messages.Text_Week_Sat + Resources.Messages.Text_Comma;
                }

                if (weekly.bSunday)
                {
                    res += Resources.Messages.Text_Week_Sun + Resources.Messages.Text_Comma;
                }

                if (!string.IsNullOrEmpty(res))
                {
                    res = res.Remove(res.Length - 1);
                }
            }
            return res;
        }
    }

    /// <summary>
    /// ScheduleObject
    /// </summary>
    public abstract class ScheduleObject
    {
        /// <summary>
        /// Abstract base returned by ParseScheduleContent. It declares no fields, so callers must
        /// check the concrete type before reading any values.
        /// </summary>
        protected ScheduleObject()
        {
        }
    }

    /// <summary>
    /// OnceSchedule
    /// </summary>
    public class OnceSchedule : ScheduleObject
    {
        /// <summary>
        /// strTime
        /// </summary>
        public string strTime
        {
            get
            {
                return _strTime;
            }
            set
            {
                _strTime = value;
            }
        }
        /// <summary>
        /// Defaults to string.Empty, so a schedule that was never parsed reads as empty text rather
        /// than null. ParseOnceSchedule sets it to the full date and time text.
        /// </summary>
        private string _strTime = string.Empty;
    }

    /// <summary>
    /// DaySchedule
    /// </summary>
    public class DaySchedule : ScheduleObject
    {
        /// <summary>
        /// strTime
        /// </summary>
        public string strTime
        {
            get
            {
                return _strTime;
            }
            set
            {
                _strTime = value;
            }
        }

        /// <summary>
        /// strIntervalDay
        /// </summary>
        public string strIntervalDay
        {
            get
            {
                return _strIntervalDay;
            }
            set
            {
                _strIntervalDay = value;
            }
        }

        /// <summary>
        /// strStartDay
        /// </summary>
        public string strStartDay
        {
            get
            {
                return _strStartDay;
            }
            set
            {
                _strStartDay = value;
            }
        }

        /// <summary>
        /// strEndDay
        /// </summary>
        public string strEndDay
        {
            get
            {
                return _strEndDay;
            }
            set
            {
                _strEndDay = value;
            }
        }

        /// <summary>
        /// Filled by ParseDaySchedule with the hour-and-minute text, the interval without leading
        /// zeros, and the start and end dates, where an empty end date means no end.
        /// </summary>
        private string _strTime = string.Empty;
        private string _strIntervalDay = string.Empty;
        private string _strStartDay = string.Empty;
        private string _strEndDay = string.Empty;
    }

    /// <summary>
    /// WeekSchedule
    /// </summary>
    public class WeekSchedule : ScheduleObject
    {
        /// <summary>
        /// strTime
        /// </summary>
        public string strTime
        {
            get
            {
                return _strTime;
            }
            set
            {
                _strTime = value;
            }
        }

        /// <summary>
        /// bMonday
        /// </summary>
        public bool bMonday
        {
            get
            {
                return _bMonday;
            }
            set
            {
                _bMonday = value;
            }
        }

        /// <summary>
        /// bTuesday
        /// </summary>
        public bool bTuesday
        {
            get
            {
                return _bTuesday;
            }
            set
            {
                _bTuesday = value;
            }
        }

        /// <summary>
        /// bWednesday
        /// </summary>
        public bool bWednesday
        {
            get
            {
                return _bWednesday;
            }
            set
            {
                _bWednesday = value;
            }
        }

        /// <summary>
        /// bThursday
        /// </summary>
        public bool bThursday
        {
            get
            {
                return _bThursday;
            }
            set
            {
                _bThursday = value;
            }
        }

        /// <summary>
        /// bFriday
        /// </summary>
        public bool bFriday
        {
            get
            {
                return _bFriday;
            }
            set
            {
                _bFriday = value;
            }
        }

        /// <summary>
        /// bSaturday
        /// </summary>
        public bool bSaturday
        {
            get
            {
                return _bSaturday;
            }
            set
            {
                _bSaturday = value;
            }
        }

        /// <summary>
        /// bSunday
        /// </summary>
        public bool bSunday
        {
            get
            {
                return _bSunday;
            }
            set
            {
                _bSunday = value;
            }
        }

        /// <summary>
        /// strStartDay
        /// </summary>
        public string strStartDay
        {
            get
            {
                return _strStartDay;
            }
            set
            {
                _strStartDay = value;
            }
        }

        /// <summary>
        /// strEndDay
        /// </summary>
        public string strEndDay
        {
            get
            {
                return _strEndDay;
            }
            set
            {
                _strEndDay = value;
            }
        }

        /// <summary>
        /// Filled by ParseWeekSchedule. The day flags start false and become true only for a
        /// nonzero digit in their position.
        /// </summary>
        private string _strTime = string.Empty;
        private bool _bMonday = false;
        private bool _bTuesday = false;
        private bool _bWednesday = false;
        private bool _bThursday = false;
        private bool _bFriday = false;
        private bool _bSaturday = false;
        private bool _bSunday = false;
        /// <summary>
        /// Start and end dates hold formatted text, not date values, and an empty end date means
        /// the schedule has no end.
        /// </summary>
        private string _strStartDay = string.Empty;
        private string _strEndDay = string.Empty;
    }

    /// <summary>
    /// MonthSchedule
    /// </summary>
    public class MonthSchedule : ScheduleObject
    {
        /// <summary>
        /// strTime
        /// </summary>
        public string strTime
        {
            get
            {
                return _strTime;
            }
            set
            {
                _strTime = value;
            }
        }
        /// <summary>
        /// strStartMonth
        /// </summary>
        public string strStartMonth
        {
            get
            {
                return _strStartMonth;
            }
            set
            {
                _strStartMonth = value;
            }
        }

        /// <summary>
        /// strEndMonth
        /// </summary>
        public string strEndMonth
        {
            get
            {
                return _strEndMonth;
            }
            set
            {
                _strEndMonth = value;
            }
        }

        /// <summary>
        /// Shared by both monthly forms: the time text plus the start and end months, with an empty
        /// end month meaning no end.
        /// </summary>
        private string _strTime = string.Empty;
        private string _strStartMonth = string.Empty;
        private string _strEndMonth = string.Empty;
    }

    /// <summary>
    /// MonthDaySchedule
    /// </summary>
    public class MonthDaySchedule : MonthSchedule
    {
        /// <summary>
        /// strEveryMonth
        /// </summary>
        public string strEveryMonth
        {
            get
            {
                return _strEveryMonth;
            }
            set
            {
                _strEveryMonth = value;
            }
        }

        /// <summary>
        /// Day of month as digits without leading zeros, set only when ParseMonthSchedule gets
        /// isEveryMonth true.
        /// </summary>
        private string _strEveryMonth = string.Empty;
    }

    /// <summary>
    /// MonthWeekSchedule
    /// </summary>
    public class MonthWeekSchedule : MonthSchedule
    {
        /// <summary>
        /// strWeekNo
        /// </summary>
        public string strWeekNo
        {
            get
            {
                return _strWeekNo;
            }
            set
            {
                _strWeekNo = value;
            }
        }

        /// <summary>
        /// strWeekDay
        /// </summary>
        public string strWeekDay
        {
            get
            {
                return _strWeekDay;
            }
            set
            {
                _strWeekDay = value;
            }
        }

        /// <summary>
        /// Single-digit week number and weekday codes, set only when ParseMonthSchedule gets
        /// isEveryMonth false.
        /// </summary>
        private string _strWeekNo = string.Empty;
        private string _strWeekDay = string.Empty;
    }
}
