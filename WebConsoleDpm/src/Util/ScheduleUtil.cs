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
    // Partial part: holds only what the built copy (Util/ScheduleUtility.cs) lacks, the wording of
    // monthly schedules; the members both had stand there once.
    public partial class ScheduleUtility
    {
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
    }
}
