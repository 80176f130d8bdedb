/*
 * Builds the option lists for the day-of-month, week-of-month and day-of-week selectors of a
 * scenario schedule. Each selector is a pair of equal-length arrays, display texts and action
 * values, matched by index and handed to CommonUtility.CreateActionCombBox with a fixed control
 * name. The last entry of the month and week lists is a special choice, end of month or last week,
 * whose action value is "99" or "9" rather than a number in range. The methods are static and keep
 * no state besides the logger.
 */
using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// シナリオのスケジュール情報に関連するUtilityクラスクラスです。
    /// </summary>
    public static class ScenarioScheduleUtility
    {
        /// <summary>
        /// ログクラスクラスです。
        /// </summary>
        private static readonly log4net.ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// 日付文字列配列を取得します。
        /// </summary>
        /// <returns>日付文字列配列</returns>
        public static string[] GetDayOfMonthArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfMonthArray");

            // Thirty-two slots: indexes 0 to 30 hold days 1 to 31 and index 31 holds the
            // end-of-month text.
            string[] dayOfMonthArray = new string[32];
            for (int i = 0; i < 31; i++)
            {
                int day = i + 1;
                // Days below 10 get a leading zero, e.g. i = 4 gives "05", the same padding the
                // action list uses.
                if (day < 10)
                {
                    dayOfMonthArray[i] = "0" + day.ToString();
                }
                else
                {
                    dayOfMonthArray[i] = day.ToString();
                }
            }
            // The final display entry is localized text, paired with the action "99".
            dayOfMonthArray[31] = Resources.Messages.Text_EndOfMonth;

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfMonthArray");
            return dayOfMonthArray;
        }

        /// <summary>
        /// 日付アクション文字列配列を取得します。
        /// </summary>
        /// <returns>日付アクション文字列配列</returns>
        public static string[] GetDayOfMonthActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfMonthActionArray");

            // Built in the same order and padding as the display list, so index n names the same
            // choice in both; only the last slot differs.
            string[] dayOfMonthActionArray = new string[32];
            for (int i = 0; i < 31; i++)
            {
                int day = i + 1;
                if (day < 10)
                {
                    dayOfMonthActionArray[i] = "0" + day.ToString();
                }
                else
                {
                    dayOfMonthActionArray[i] = day.ToString();
                }
            }
            // "99" is the action value paired with the end-of-month text.
            dayOfMonthActionArray[31] = "99";

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfMonthActionArray");
            return dayOfMonthActionArray;
        }

        /// <summary>
        /// 週の１～５配列を取得します。
        /// </summary>
        /// <returns>週の１～５配列</returns>
        public static string[] GetNumThWeekArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetNumThWeekArray");

            // Weeks 1 to 4 are plain numbers; index 4 holds the localized last-week text instead
            // of "5".
            string[] numThWeekArray = new string[5];
            for (int i = 0; i < 4; i++)
            {
                numThWeekArray[i] = (i + 1).ToString();
            }
            numThWeekArray[4] = Resources.Messages.Text_LastWeek;

            logger.Debug("Exit : ScenarioScheduleUtility.GetNumThWeekArray");
            return numThWeekArray;
        }

        /// <summary>
        /// 週の１～５アクション配列を取得します。
        /// </summary>
        /// <returns>週の１～５アクション配列</returns>
        public static string[] GetNumThWeekActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetNumThWeekActionArray");

            string[] numThWeekArray = new string[5];
            for (int i = 0; i < 4; i++)
            {
                numThWeekArray[i] = (i + 1).ToString();
            }
            // "9" is the action value paired with the last-week text.
            numThWeekArray[4] = "9";

            logger.Debug("Exit : ScenarioScheduleUtility.GetNumThWeekActionArray");
            return numThWeekArray;
        }

        /// <summary>
        /// 曜日文字列配列を取得します。
        /// </summary>
        /// <returns>曜日文字列配列</returns>
        public static string[] GetDayOfWeekArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfWeekArray");

            string[] dayOfWeekArray = new string[7];
            // The order runs Monday to Sunday, so with the action list Monday maps to "1" and
            // Sunday to "7".
            dayOfWeekArray[0] = Resources.Messages.Text_AU_Mon;
            dayOfWeekArray[1] = Resources.Messages.Text_AU_Tue;
            dayOfWeekArray[2] = Resources.Messages.Text_AU_Wed;
            dayOfWeekArray[3] = Resources.Messages.Text_AU_Thu;
            dayOfWeekArray[4] = Resources.Messages.Text_AU_Fri;
            dayOfWeekArray[5] = Resources.Messages.Text_AU_Sat;
            dayOfWeekArray[6] = Resources.Messages.Text_AU_Sun;

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfWeekArray");
            return dayOfWeekArray;
        }

        /// <summary>
        /// 曜日アクション文字列配列を取得します。
        /// </summary>
        /// <returns>曜日アクション文字列配列</returns>
        public static string[] GetDayOfWeekActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfWeekActionArray");

            string[] dayOfWeekActionArray = new string[7];
            // Index i gets action i + 1, giving "1" to "7".
            for (int i = 0; i < 7; i++)
            {
                dayOfWeekActionArray[i] = (i + 1).ToString();
            }

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfWeekActionArray");
            return dayOfWeekActionArray;
        }

        /// <summary>
        /// 曜日コンボボックスを作成します。
        /// </summary>
        /// <returns>曜日コンボボックス</returns>
        public static SSCMenu CreateDayOfWeekCombBox()
        {
            // Seven texts and seven actions; both arrays must keep the same length and order for
            // each choice to send its own value.
            SSCMenu DayOfWeekCombBox 
                = CommonUtility.CreateActionCombBox("DayOfWeekCombBox", GetDayOfWeekArray(), GetDayOfWeekActionArray());
            return DayOfWeekCombBox;
        }

        /// <summary>
        /// 週の１～５コンボボックスを作成します。
        /// </summary>
        /// <returns>週の１～５コンボボックス</returns>
        public static SSCMenu CreateNumThWeekCombBox()
        {
            // Five entries each, the fifth being last week with action "9".
            SSCMenu NumThWeekCombBox 
                = CommonUtility.CreateActionCombBox("NumThWeekCombBox", GetNumThWeekArray(), GetNumThWeekActionArray());
            return NumThWeekCombBox;
        }

        /// <summary>
        /// 日付コンボボックスを作成します。
        /// </summary>
        /// <returns>日付コンボボックス</returns>
        public static SSCMenu CreateDayOfMonthCombBox()
        {
            // Thirty-two entries each, the last being end of month with action "99".
            SSCMenu DayOfMonthCombBox
                = CommonUtility.CreateActionCombBox("DayOfMonthCombBox", GetDayOfMonthArray(), GetDayOfMonthActionArray());
            return DayOfMonthCombBox;
        }


    }
}
