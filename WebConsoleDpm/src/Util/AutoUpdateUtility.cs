/*
 * Choice lists of the auto-update control and the conversion between the weekday choice and the
 * WeekDay flags of an auto-update or download setting. The weekday choice is a name: "Everyday",
 * "Monday" … "Sunday", or "" (none); any other text (e.g. "EveryHour") sets no day. Mode and
 * timing lists send enum names, which the actions turn back with CommonUtility.ConvertStringToEnum;
 * hour lists show "H:00" and send the hour number.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class AutoUpdateUtility
    {
        public const string Everyday = "Everyday";

        private static readonly string[] dayNames = new string[]
        {
            "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"
        };

        /// <summary>
        /// "Everyday" when every day is set, the day's name when only one is, "" when none is;
        /// other combinations give the set names joined by ",".
        /// </summary>
        public static string GetWeekDayMode(WeekDay weekDay)
        {
            if (weekDay == null)
            {
                return string.Empty;
            }
            bool[] flags = GetFlags(weekDay);
            List<string> names = new List<string>();
            for (int i = 0; i < flags.Length; i++)
            {
                if (flags[i])
                {
                    names.Add(dayNames[i]);
                }
            }
            if (names.Count == flags.Length)
            {
                return Everyday;
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// WeekDay flags for a weekday choice (see GetWeekDayMode).
        /// </summary>
        public static WeekDay SetWeekDay(string weekDayMode)
        {
            WeekDay weekDay = new WeekDay();
            bool all = weekDayMode == Everyday;
            weekDay.IsMonday = all || weekDayMode == dayNames[0];
            weekDay.IsTuesday = all || weekDayMode == dayNames[1];
            weekDay.IsWednesday = all || weekDayMode == dayNames[2];
            weekDay.IsThursday = all || weekDayMode == dayNames[3];
            weekDay.IsFriday = all || weekDayMode == dayNames[4];
            weekDay.IsSaturday = all || weekDayMode == dayNames[5];
            weekDay.IsSunday = all || weekDayMode == dayNames[6];
            return weekDay;
        }

        /// <summary>
        /// Hour captions "0:00" … "23:00".
        /// </summary>
        public static string[] GetAuHoursArray()
        {
            string[] hours = new string[24];
            for (int i = 0; i < hours.Length; i++)
            {
                hours[i] = i + ":00";
            }
            return hours;
        }

        /// <summary>
        /// Hour values "0" … "23", in the order of GetAuHoursArray.
        /// </summary>
        public static string[] GetAuHoursArrayShort()
        {
            string[] hours = new string[24];
            for (int i = 0; i < hours.Length; i++)
            {
                hours[i] = i.ToString();
            }
            return hours;
        }

        public static SSCMenu CreateAutoUpdateCombBox()
        {
            return CommonUtility.CreateActionCombBox("autoUpdateCombBox",
                new string[] { Resources.Messages.Text_AU_Cons_Off, Resources.Messages.Text_AU_ON_Startup, Resources.Messages.Text_AU_OFF_Startup },
                new string[] { CommonUtility.ConvertEnumTypeToString(AuMode.AUOFF), CommonUtility.ConvertEnumTypeToString(AuMode.AUONWhenStartup), CommonUtility.ConvertEnumTypeToString(AuMode.AUOFFWhenStartup) });
        }

        public static SSCMenu CreateAutoUpdateTimeCombBox()
        {
            return CommonUtility.CreateActionCombBox("autoUpdateTimeCombBox",
                new string[] { Resources.Messages.Text_AU_Everyday, Resources.Messages.Text_AU_Mon, Resources.Messages.Text_AU_Tue, Resources.Messages.Text_AU_Wed,
                               Resources.Messages.Text_AU_Thu, Resources.Messages.Text_AU_Fri, Resources.Messages.Text_AU_Sat, Resources.Messages.Text_AU_Sun },
                new string[] { Everyday, dayNames[0], dayNames[1], dayNames[2], dayNames[3], dayNames[4], dayNames[5], dayNames[6] });
        }

        public static SSCMenu CreateAuHoursCombBox()
        {
            return CommonUtility.CreateActionCombBox("auHoursCombBox", GetAuHoursArray(), GetAuHoursArrayShort());
        }

        public static SSCMenu CreateAuApplyTimingCombBox()
        {
            return CommonUtility.CreateActionCombBox("auApplayTimingCombBox",
                new string[] { Resources.Messages.Text_AU_Immediately, Resources.Messages.Text_AU_NextStartup, Resources.Messages.Text_AU_ShowConfirm },
                new string[] { CommonUtility.ConvertEnumTypeToString(AuSetupMode.ApplayImmediately), CommonUtility.ConvertEnumTypeToString(AuSetupMode.ApplayNextStart), CommonUtility.ConvertEnumTypeToString(AuSetupMode.ShowConfirmDlg) });
        }

        /// <summary>
        /// Retry counts 0 … 5 (the range the group detail accepts).
        /// </summary>
        public static SSCMenu CreateAuRetryCountCombBox()
        {
            return CreateNumberCombBox("auRetryCountCombBox", 0, 5, 1);
        }

        /// <summary>
        /// Retry intervals 5 … 30 in steps of 5 (the range the group detail accepts).
        /// </summary>
        public static SSCMenu CreateAuRetryIntervalCombBox()
        {
            return CreateNumberCombBox("auRetryIntervalCombBox", 5, 30, 5);
        }

        private static SSCMenu CreateNumberCombBox(string id, int from, int to, int step)
        {
            List<string> values = new List<string>();
            for (int i = from; i <= to; i += step)
            {
                values.Add(i.ToString());
            }
            return CommonUtility.CreateActionCombBox(id, values.ToArray(), values.ToArray());
        }

        private static bool[] GetFlags(WeekDay weekDay)
        {
            return new bool[]
            {
                weekDay.IsMonday, weekDay.IsTuesday, weekDay.IsWednesday, weekDay.IsThursday,
                weekDay.IsFriday, weekDay.IsSaturday, weekDay.IsSunday
            };
        }
    }
}
