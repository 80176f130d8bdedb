/*
 * Turns a computer's stored schedule code and fixed-width digit string into display text in two
 * steps. ParseScheduleContent picks a parser by the ScenarioSchedule code, and the parser slices
 * the string into a schedule object holding localized pieces. GetScheduleContent then joins those
 * pieces into one line, using the same code to choose the cast. Both steps must see the same
 * computerInfo, because the object type has to match the code. Malformed strings surface from the
 * parsers as InternalOperationException. The schedule classes are plain holders of strings and day
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Spring.Objects;

namespace WebConsole.Dpm.Util
{
    public class ScheduleUtility
    {
        /// <summary>
        /// Schedule_None and Schedule_Once share the value 0. A code of 0 therefore means no
        /// schedule only when the time string is empty as well; with a time string, it is parsed as
        /// a one-time schedule.
        /// </summary>
        public const int Schedule_None = 0;
        public const int Schedule_Once = 0;
        public const int Schedule_Daily = 10;
        public const int Schedule_Weekly = 20;
        public const int Schedule_Monthly_Day = 30;
        public const int Schedule_Monthly_DayOfWeek = 40;

        /// <summary>
        /// Compared as a string with the parsed week number, which Convert.ToInt32(...).ToString()
        /// leaves as a single digit.
        /// </summary>
        public const string Schedule_Monthly_DayOfWeek_LastWeek = "9";//最多允许1-5周，在此规定 9 是此月的最后一周。


        /// <summary>
        /// 解析调度时间
        /// </summary>
        /// <param name="computerInfo">计算机</param>
        /// <returns>调度对象</returns>
        public static ScheduleObject ParseScheduleContent(IComputerInfo computerInfo)
        {
            // An empty code and an empty time give null without parsing. A code matching no case
            // also leaves null, which GetScheduleContent shows as the no-schedule text.
            if (computerInfo.ScenarioSchedule == Schedule_None && string.IsNullOrEmpty(computerInfo.ScheduleTime))
            {
                return null;
            }

            ScheduleObject scheduleObj = null;

            // Each code routes to one parser; both monthly codes share ParseMonthSchedule and
            // differ only in the flag.
            switch (computerInfo.ScenarioSchedule)
            {
                case Schedule_Once:
                    scheduleObj = ScheduleUtility.ParseOnceSchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Daily:
                    scheduleObj = ScheduleUtility.ParseDaySchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Weekly:
                    scheduleObj = ScheduleUtility.ParseWeekSchedule(computerInfo.ScheduleTime);
                    break;
                case Schedule_Monthly_Day:
                    scheduleObj = ScheduleUtility.ParseMonthSchedule(computerInfo.ScheduleTime, true);
                    break;
                case Schedule_Monthly_DayOfWeek:
                    scheduleObj = ScheduleUtility.ParseMonthSchedule(computerInfo.ScheduleTime, false);
                    break;
            }

            return scheduleObj;
        }

        /// <summary>
        /// 解析每次调度
        /// </summary>
        /// <param name="scheduleTime"></param>
        /// <returns></returns>
        public static OnceSchedule ParseOnceSchedule(string scheduleTime)
        {
            // Null or empty input gives null rather than an error, as in every parser here.
            if (string.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            OnceSchedule scheduleObj = new OnceSchedule();

            // The expected layout is 12 digits: year in 0-3, month 4-5, day 6-7, hour 8-9 and
            // minute 10-11, each copied as written and followed by its unit text. Only substrings
            // are taken, so the digits are not checked. A string shorter than 12 characters makes
            // Substring throw ArgumentOutOfRangeException.
            try
            {
                StringBuilder content = new StringBuilder();
                content.Append(scheduleTime.Substring(0, 4)).Append(Resources.Messages.Text_Schedule_Year)
                    .Append(scheduleTime.Substring(4, 2)).Append(Resources.Messages.Text_Schedule_Month)
                    .Append(scheduleTime.Substring(6, 2)).Append(Resources.Messages.Text_Schedule_Day).Append(" ")
                    .Append(scheduleTime.Substring(8, 2)).Append(Resources.Messages.Text_Schedule_Hour)
                    .Append(scheduleTime.Substring(10, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                scheduleObj.strTime = content.ToString();
            }
            catch (ArgumentOutOfRangeException)
            {
                // A too short string is reported as the shared ArgumentError, and every other
                // failure is wrapped through NewCommonException; all the parsers below use the
                // same two-way mapping.
                throw InternalOperationException.ArgumentError;
            }
            catch (Exception ex)
            {
                throw InternalOperationException.NewCommonException(ex);
            }

            return scheduleObj;
        }

        /// <summary>
        /// 解析每天调度
        /// </summary>
        /// <param name="scheduleTime"></param>
        /// <returns></returns>
        public static DaySchedule ParseDaySchedule(string scheduleTime)
        {
            if (string.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            DaySchedule scheduleObj = new DaySchedule();

            try
            {
                StringBuilder content = new StringBuilder();
                // Daily layout: hour 0-1, minute 2-3, interval in days 4-5, start date 6-13 as
                // year, month and day, and end date 14-21, so at least 22 characters are needed.
                content.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour)
                    .Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                scheduleObj.strTime = content.ToString();

                // The interval is parsed as a number and written back, which drops leading zeros:
                // "03" becomes "3". Non-digits throw FormatException, which ends up wrapped by
                // NewCommonException.
                scheduleObj.strIntervalDay = Convert.ToInt32(scheduleTime.Substring(4, 2)).ToString();

                content = new StringBuilder();
                content.Append(scheduleTime.Substring(6, 4)).Append(Resources.Messages.Text_Schedule_Year)
                    .Append(scheduleTime.Substring(10, 2)).Append(Resources.Messages.Text_Schedule_Month)
                    .Append(scheduleTime.Substring(12, 2)).Append(Resources.Messages.Text_Schedule_Day);
                scheduleObj.strStartDay = content.ToString();

                // An all-zero end date means the schedule is open-ended. strEndDay is then empty,
                // and GetScheduleContent leaves out the end part.
                if (scheduleTime.Substring(14, 8) != "00000000")
                {
                    content = new StringBuilder();
                    content.Append(scheduleTime.Substring(14, 4)).Append(Resources.Messages.Text_Schedule_Year)
                        .Append(scheduleTime.Substring(18, 2)).Append(Resources.Messages.Text_Schedule_Month)
                        .Append(scheduleTime.Substring(20, 2)).Append(Resources.Messages.Text_Schedule_Day);
                    scheduleObj.strEndDay = content.ToString();
                }
                else
                {
                    scheduleObj.strEndDay = string.Empty;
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

            return scheduleObj;
        }

        /// <summary>
        /// 解析每周调度
        /// </summary>
        /// <param name="scheduleTime"></param>
        /// <returns></returns>
        public static WeekSchedule ParseWeekSchedule(string scheduleTime)
        {
            if (string.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            WeekSchedule scheduleObj = new WeekSchedule();
            try
            {
                StringBuilder content = new StringBuilder();
                // Weekly layout: hour 0-1, minute 2-3, one flag per weekday from Monday to Sunday
                // in 4-10, start date 11-18 and end date 19-26, so at least 27 characters are
                // needed.
                content.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour)
                    .Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                scheduleObj.strTime = content.ToString();

                // A flag digit of 0 clears the day and any other digit sets it, so "1010100"
                // selects Monday, Wednesday and Friday. A non-digit throws FormatException.
                int bWeekDay = Convert.ToInt32(scheduleTime.Substring(4, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bMonday = false;
                }
                else
                {
                    scheduleObj.bMonday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(5, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bTuesday = false;
                }
                else
                {
                    scheduleObj.bTuesday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(6, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bWednesday = false;
                }
                else
                {
                    scheduleObj.bWednesday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(7, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bThursday = false;
                }
                else
                {
                    scheduleObj.bThursday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(8, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bFriday = false;
                }
                else
                {
                    scheduleObj.bFriday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(9, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bSaturday = false;
                }
                else
                {
                    scheduleObj.bSaturday = true;
                }
                bWeekDay = Convert.ToInt32(scheduleTime.Substring(10, 1));
                if (bWeekDay == 0)
                {
                    scheduleObj.bSunday = false;
                }
                else
                {
                    scheduleObj.bSunday = true;
                }

                content = new StringBuilder();
                // The start date follows the seven flags, so it begins at 11 rather than at 6 as
                // in the daily layout.
                content.Append(scheduleTime.Substring(11, 4)).Append(Resources.Messages.Text_Schedule_Year)
                    .Append(scheduleTime.Substring(15, 2)).Append(Resources.Messages.Text_Schedule_Month)
                    .Append(scheduleTime.Substring(17, 2)).Append(Resources.Messages.Text_Schedule_Day);
                scheduleObj.strStartDay = content.ToString();

                // The same open-ended rule as the daily end date applies, checked at offset 19.
                if (scheduleTime.Substring(19, 8) != "00000000")
                {
                    content = new StringBuilder();
                    content.Append(scheduleTime.Substring(19, 4)).Append(Resources.Messages.Text_Schedule_Year)
                        .Append(scheduleTime.Substring(23, 2)).Append(Resources.Messages.Text_Schedule_Month)
                        .Append(scheduleTime.Substring(25, 2)).Append(Resources.Messages.Text_Schedule_Day);
                    scheduleObj.strEndDay = content.ToString();
                }
                else
                {
                    scheduleObj.strEndDay = string.Empty;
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

            return scheduleObj;
        }

        /// <summary>
        /// 解析每月(按天/按星期)调度
        /// </summary>
        /// <param name="scheduleTime"></param>
        /// <param name="isEveryMonth">true:每月，false:每月*周*</param>
        /// <returns></returns>
        public static MonthSchedule ParseMonthSchedule(string scheduleTime, bool isEveryMonth)
        {
            if (string.IsNullOrEmpty(scheduleTime))
            {
                return null;
            }

            MonthSchedule scheduleObj;

            try
            {
                // The flag picks the concrete type: true gives MonthDaySchedule and false gives
                // MonthWeekSchedule. The as casts below rely on this pairing.
                if (isEveryMonth)
                {
                    scheduleObj = new MonthDaySchedule();
                }
                else
                {
                    scheduleObj = new MonthWeekSchedule();
                }

                StringBuilder content = new StringBuilder();
                // Monthly layout: hour 0-1 and minute 2-3, then either the day of month in 4-5, or
                // the week number in 4 and the weekday in 5. Characters 6-17 are not read. The
                // start month is in 18-23 and the end month in 24-29, each as year and month, so
                // at least 30 characters are needed.
                content.Append(scheduleTime.Substring(0, 2)).Append(Resources.Messages.Text_Schedule_Hour)
                    .Append(scheduleTime.Substring(2, 2)).Append(Resources.Messages.Text_Schedule_Minute);
                scheduleObj.strTime = content.ToString();

                // Numeric parsing drops leading zeros, so day "05" is stored as "5". The value
                // "99", which GetScheduleContent treats as the last day of the month, and the week
                // number "9" for the last week pass through unchanged.
                if (isEveryMonth)
                {
                    (scheduleObj as MonthDaySchedule).strEveryMonth = Convert.ToInt32(scheduleTime.Substring(4, 2)).ToString();
                }
                else
                {
                    (scheduleObj as MonthWeekSchedule).strWeekNo = Convert.ToInt32(scheduleTime.Substring(4, 1)).ToString();
                    (scheduleObj as MonthWeekSchedule).strWeekDay = Convert.ToInt32(scheduleTime.Substring(5, 1)).ToString();
                }

                content = new StringBuilder();
                // The start month is year 18-21 and month 22-23, each followed by its year or
                // month text.
                content.Append(scheduleTime.Substring(18, 4)).Append(Resources.Messages.Text_Schedule_Year)
                .Append(scheduleTime.Substring(22, 2)).Append(Resources.Messages.Text_Month);
                scheduleObj.strStartMonth = content.ToString();

                // An all-zero end month leaves strEndMonth empty, and the end part is then omitted
                // from the text.
                if (scheduleTime.Substring(24, 6) != "000000")
                {
                    content = new StringBuilder();
                    content.Append(scheduleTime.Substring(24, 4)).Append(Resources.Messages.Text_Schedule_Year)
                        .Append(scheduleTime.Substring(28, 2)).Append(Resources.Messages.Text_Month);
                    scheduleObj.strEndMonth = content.ToString();
                }
                else
                {
                    scheduleObj.strEndMonth = string.Empty;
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

            return scheduleObj;
        }

        /// <summary>
        /// 获得调度
        /// </summary>
        /// <param name="obj">调度对象</param>
        /// <param name="computerInfo">计算机</param>
        /// <returns>调度字符串</returns>
        public static string GetScheduleContent(ScheduleObject obj, IComputerInfo computerInfo)
        {
            StringBuilder str = new StringBuilder();
            // No schedule, or no parsed object, gives the no-schedule text. Otherwise obj must be
            // the type that ParseScheduleContent returns for the same code, because each case
            // casts it with as to the matching type and reads its members directly.
            if ((computerInfo.ScenarioSchedule == Schedule_None && string.IsNullOrEmpty(computerInfo.ScheduleTime)) || obj == null)
            {
                str.Append(Resources.Messages.Text_ScheduleNone);
                return str.ToString();
            }

            switch (computerInfo.ScenarioSchedule)
            {
                case Schedule_Once:
                    str.Append((obj as OnceSchedule).strTime);
                    break;
                case Schedule_Daily:
                    // Daily text is the time, the interval with its day unit, the start date, and
                    // then the end date only when set. For an interval of "3", the middle part is
                    // Text_Interval + ":3" + the day text.
                    str.Append((obj as DaySchedule).strTime).Append(" ").Append(Resources.Messages.Text_Interval).Append(":").Append((obj as DaySchedule).strIntervalDay).Append(Resources.Messages.Text_Schedule_Day)
                        .Append(" ").Append(Resources.Messages.Text_Start).Append(":").Append((obj as DaySchedule).strStartDay);
                    if (!(obj as DaySchedule).strEndDay.Equals(string.Empty))
                    {
                        str.Append(" ").Append(Resources.Messages.Text_End).Append(":").Append((obj as DaySchedule).strEndDay);
                    }
                    break;
                case Schedule_Weekly:
                    // Weekly text puts the list of selected days from GetWeekDates between the
                    // time and the start date.
                    str.Append((obj as WeekSchedule).strTime).Append(" ")
                        .Append(GetWeekDates(obj as WeekSchedule)).Append(" ")
                        .Append(Resources.Messages.Text_Start).Append(":").Append((obj as WeekSchedule).strStartDay);
                    if (!(obj as WeekSchedule).strEndDay.Equals(string.Empty))
                    {
                        str.Append(" ").Append(Resources.Messages.Text_End).Append(":").Append((obj as WeekSchedule).strEndDay);
                    }
                    break;
                case Schedule_Monthly_Day:
                    str.Append((obj as MonthDaySchedule).strTime).Append(" ");
                    // "99" stands for the last day of the month and is rendered through
                    // Text_Schedule_MonthEndDayFormat instead of as a day number.
                    if ((obj as MonthDaySchedule).strEveryMonth == "99")
                    {
                        // MonthDay 选中每月最后一天时
                        str.Append(string.Format(Resources.Messages.Text_Schedule_MonthEndDayFormat
                                    ,Resources.Messages.Text_EveryMonth,Resources.Messages.Text_EndOfMonth));
                    }
                    else
                    {
                        string monthDay = string.Empty;
                        // The suffix text follows the last digit, except for 11 to 13. Days 1, 21
                        // and 31 take Text_EveryMonthDay1, days 2 and 22 take Day2, and days 3 and
                        // 23 take Day3. Every other day, e.g. "11" or "15", takes the generic
                        // Text_EveryMonthDay. The format then receives the every-month text, the
                        // day number and this suffix.
                        switch ((obj as MonthDaySchedule).strEveryMonth)
                        {
                            case "1":
                            case "01":
                            case "21":
                            case "31":
                                monthDay = Resources.Messages.Text_EveryMonthDay1;
                                break;
                            case "2":
                            case "02":
                            case "22":
                                monthDay = Resources.Messages.Text_EveryMonthDay2;
                                break;
                            case "3":
                            case "03":
                            case "23":
                                monthDay = Resources.Messages.Text_EveryMonthDay3;
                                break;
                            default:
                                monthDay = Resources.Messages.Text_EveryMonthDay;
                                break;
                        }

                        str.Append(string.Format(Resources.Messages.Text_Schedule_MonthDayFormat
                                    ,Resources.Messages.Text_EveryMonth,
                                    (obj as MonthDaySchedule).strEveryMonth, monthDay));
                    }
                    // The start month always follows; the end month follows only when
                    // ParseMonthSchedule found a non-zero one.
                    str.Append(" ").Append(Resources.Messages.Text_Start).Append(":").Append((obj as MonthDaySchedule).strStartMonth);
                    if (!(obj as MonthDaySchedule).strEndMonth.Equals(string.Empty))
                    {
                        str.Append(" ").Append(Resources.Messages.Text_End).Append(":").Append((obj as MonthDaySchedule).strEndMonth);
                    }
                    break;
                case Schedule_Monthly_DayOfWeek:
                    str.Append((obj as MonthWeekSchedule).strTime).Append(" ");
                    // When the week number equals the last-week constant "9", Text_LastWeek
                    // replaces the week number text.
                    if ((obj as MonthWeekSchedule).strWeekNo.Equals(Schedule_Monthly_DayOfWeek_LastWeek))
                    {
                        //最后一周的处理
                        str.Append(Resources.Messages.Text_LastWeek);
                    }
                    else
                    {
                        string weekNoStr = string.Empty;//选择每月*周*的字符
                        // Weeks 1 to 3 get their own suffix and the others get the generic one.
                        // The output is Text_MonthWeek, the number and the suffix, e.g. week "4"
                        // gives Text_MonthWeek + "4" + Text_EveryMonthWeek.
                        switch ((obj as MonthWeekSchedule).strWeekNo)   //转换month的字符
                        {
                            case "1": weekNoStr = Resources.Messages.Text_EveryMonthWeek1; break;
                            case "2": weekNoStr = Resources.Messages.Text_EveryMonthWeek2; break;
                            case "3": weekNoStr = Resources.Messages.Text_EveryMonthWeek3; break;
                            default: weekNoStr = Resources.Messages.Text_EveryMonthWeek; break;
                        }

                        str.Append(Resources.Messages.Text_MonthWeek).Append((obj as MonthWeekSchedule).strWeekNo).Append(weekNoStr);
                    }
                    //处理星期几      
                    str.Append(" ").Append(GetWeekDate((obj as MonthWeekSchedule).strWeekDay))
                        .Append(" ").Append(Resources.Messages.Text_Start).Append(":").Append((obj as MonthWeekSchedule).strStartMonth);

                    if (!(obj as MonthWeekSchedule).strEndMonth.Equals(string.Empty))
                    {
                        str.Append(" ").Append(Resources.Messages.Text_End).Append(":").Append((obj as MonthWeekSchedule).strEndMonth);
                    }
                    break;
                // Codes outside the five known values fall back to the no-schedule text.
                default:
                    str.Append(Resources.Messages.Text_ScheduleNone);
                    break;
            }

            return str.ToString();
        }

        /// <summary>
        /// 返回每周
        /// </summary>
        /// <param name="weekly">从1开始</param>
        /// <returns>week字符串</returns>
        private static string GetWeekDate(string weekly)
        {
            string week = string.Empty;
            // Weekday digits run from 1 for Monday to 7 for Sunday; any other value leaves the
            // result empty.
            switch (weekly)
            {
                case "1":
                    week = Resources.Messages.Text_AU_Mon;
                    break;
                case "2":
                    week = Resources.Messages.Text_AU_Tue;
                    break;
                case "3":
                    week = Resources.Messages.Text_AU_Wed;
                    break;
                case "4":
                    week = Resources.Messages.Text_AU_Thu;
                    break;
                case "5":
                    week = Resources.Messages.Text_AU_Fri;
                    break;
                case "6":
                    week = Resources.Messages.Text_AU_Sat;
                    break;
                case "7":
                    week = Resources.Messages.Text_AU_Sun;
                    break;
            }

            // A trailing period is cut from the resource text, so an abbreviation ending in "."
            // appears without it.
            if (!string.IsNullOrEmpty(week) && week.EndsWith("."))
            {
                week = week.Remove(week.Length - 1);
            }
            return week;
        }

        /// <summary>
        /// 获得调度星期内容
        /// </summary>
        /// <param name="weekly">调度星期对象</param>
        /// <returns>星期调度内容</returns>
        private static string GetWeekDates(WeekSchedule weekly)
        {
            string week = string.Empty;

            // Days are added from Monday to Sunday, each followed by Text_Comma. The final Remove
            // drops one character, which is the trailing separator when Text_Comma is a single
            // character. With no days selected, or a null argument, the result is empty.
            if (weekly != null)
            {
                if (weekly.bMonday)
                {
                    week += Resources.Messages.Text_Week_Mon + Resources.Messages.Text_Comma;
                }
                if (weekly.bTuesday)
                {
                    week += Resources.Messages.Text_Week_Tue + Resources.Messages.Text_Comma;
                }
                if (weekly.bWednesday)
                {
                    week += Resources.Messages.Text_Week_Wed + Resources.Messages.Text_Comma;
                }
                if (weekly.bThursday)
                {
                    week += Resources.Messages.Text_Week_Thu + Resources.Messages.Text_Comma;
                }
                if (weekly.bFriday)
                {
                    week += Resources.Messages.Text_Week_Fri + Resources.Messages.Text_Comma;
                }
                if (weekly.bSaturday)
                {
                    week += Resources.Messages.Text_Week_Sat + Resources.Messages.Text_Comma;
                }
                if (weekly.bSunday)
                {
                    week += Resources.Messages.Text_Week_Sun + Resources.Messages.Text_Comma;
                }
                if (!string.IsNullOrEmpty(week))
                {
                    week = week.Remove(week.Length - 1);
                }
            }
            return week;
        }
    }


    /// <summary>
    /// 调度对象基类
    /// </summary>
    public abstract class ScheduleObject
    {
        /// <summary>
        /// The constructor is protected, so only the schedule subclasses create instances;
        /// ParseScheduleContent returns this base type.
        /// </summary>
        protected ScheduleObject()
        { }
    }

    /// <summary>
    /// 调度对象每次动作
    /// </summary>
    public class OnceSchedule : ScheduleObject
    {
        /// <summary>
        /// Empty by default, so a OnceSchedule that no parser filled shows as empty text.
        /// </summary>
        private string _strTime = string.Empty;

        public string strTime
        {
            get { return _strTime; }
            set { _strTime = value; }
        }
    }

    /// <summary>
    /// 调度对象每天动作
    /// </summary>
    public class DaySchedule : ScheduleObject
    {
        /// <summary>
        /// All fields start as empty strings rather than null, so the Equals(string.Empty) check in
        /// GetScheduleContent works on values a parser never set.
        /// </summary>
        private string _strTime = string.Empty;
        private string _strIntervalDay = string.Empty;
        private string _strStartDay = string.Empty;
        private string _strEndDay = string.Empty;

        public string strTime
        {
            get { return _strTime; }
            set { _strTime = value; }
        }

        /// <summary>
        /// Holds the interval already stripped of leading zeros by ParseDaySchedule.
        /// </summary>
        public string strIntervalDay
        {
            get { return _strIntervalDay; }
            set { _strIntervalDay = value; }
        }

        public string strStartDay
        {
            get { return _strStartDay; }
            set { _strStartDay = value; }
        }

        /// <summary>
        /// Empty when the stored end date was all zeros; GetScheduleContent uses this to decide
        /// whether to print an end date.
        /// </summary>
        public string strEndDay
        {
            get { return _strEndDay; }
            set { _strEndDay = value; }
        }
    }
}
