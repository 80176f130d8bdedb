/*
 * Supplies the schedule dropdowns for day of month, nth week and day of week. Each dropdown is
 * built from two arrays of equal length, localized labels and submitted values, filled in matching
 * order so position i of one belongs with position i of the other, and CreateActionCombBox
 * receives both with a menu name. Every call builds new arrays, so callers may change a result
 * freely.
 */
using log4net;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public static class ScenarioScheduleUtility
    {
        private static readonly ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Returns 32 labels: indexes 0 to 30 hold "01" to "31", zero-padded below 10, and index 31
        /// holds the localized end-of-month text. Example: index 4 gives numberNum 5 and label
        /// "05".
        /// </summary>
        public static string[] GetDayOfMonthArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfMonthArray");

            // The loop fills 31 slots; the 32nd is left for the end-of-month entry set after it.
            string[] daysOfMonthArray = new string[32];
            for (int index = 0; index < 31; index++)
            {
                int numberNum = index + 1;
                if (numberNum < 10)
                {
                    daysOfMonthArray[index] = "0" + numberNum;
                }
                else
                {
                    daysOfMonthArray[index] = numberNum.ToString();
                }
            }
            daysOfMonthArray[31] = Resources.Messages.Text_EndOfMonth;

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfMonthArray");
            return daysOfMonthArray;
        }

        /// <summary>
        /// Values mirror the labels position by position, with "99" at index 31 where the labels
        /// have the end-of-month text.
        /// </summary>
        public static string[] GetDayOfMonthActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfMonthActionArray");

            string[] daysOfMonthArray = new string[32];
            for (int index = 0; index < 31; index++)
            {
                int numberNum = index + 1;
                if (numberNum < 10)
                {
                    daysOfMonthArray[index] = "0" + numberNum;
                }
                else
                {
                    daysOfMonthArray[index] = numberNum.ToString();
                }
            }
            daysOfMonthArray[31] = "99";

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfMonthActionArray");
            return daysOfMonthArray;
        }

        /// <summary>
        /// Labels "1" to "4" without padding, then the localized last-week text at index 4.
        /// </summary>
        public static string[] GetNumThWeekArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetNumThWeekArray");

            string[] numThWeekArray = new string[5];
            for (int index = 0; index < 4; index++)
            {
                numThWeekArray[index] = (index+1).ToString();
            }
            numThWeekArray[4] = Resources.Messages.Text_LastWeek;

            logger.Debug("Exit : ScenarioScheduleUtility.GetNumThWeekArray");
            return numThWeekArray;
        }

        /// <summary>
        /// Values match the week labels by position, with "9" paired with the last-week label.
        /// </summary>
        public static string[] GetNumThWeekActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetNumThWeekActionArray");

            string[] numThWeekActionArray = new string[5];
            for (int index = 0; index < 4; index++)
            {
                numThWeekActionArray[index] = (index + 1).ToString();
            }
            numThWeekActionArray[4] = "9";

            logger.Debug("Exit : ScenarioScheduleUtility.GetNumThWeekActionArray");
            return numThWeekActionArray;
        }

        /// <summary>
        /// Labels run Monday first: index 0 is the Mon text and index 6 the Sun text.
        /// </summary>
        public static string[] GetDayOfWeekArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfWeekArray");

            string[] numThWeekArray = new string[7];
            numThWeekArray[0] = Resources.Messages.Text_AU_Mon;
            numThWeekArray[1] = Resources.Messages.Text_AU_Tue;
            numThWeekArray[2] = Resources.Messages.Text_AU_Wed;
            numThWeekArray[3] = Resources.Messages.Text_AU_Thu;
            numThWeekArray[4] = Resources.Messages.Text_AU_Fri;
            numThWeekArray[5] = Resources.Messages.Text_AU_Sat;
            numThWeekArray[6] = Resources.Messages.Text_AU_Sun;

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfWeekArray");
            return numThWeekArray;
        }

        /// <summary>
        /// Values "1" to "7" by position, so Monday pairs with "1" and Sunday with "7".
        /// </summary>
        public static string[] GetDayOfWeekActionArray()
        {
            logger.Debug("Enter : ScenarioScheduleUtility.GetDayOfWeekActionArray");

            string[] numThWeekActionArray = new string[7];
            for (int index = 0; index < 7; index++)
            {
                numThWeekActionArray[index] = (index + 1).ToString();
            }

            logger.Debug("Exit : ScenarioScheduleUtility.GetDayOfWeekActionArray");
            return numThWeekActionArray;
        }

        /// <summary>
        /// Each dropdown gets its own menu name, such as DayOfWeekCombBox; its label and value
        /// arrays come from the matching pair of methods above.
        /// </summary>
        public static SSCMenu CreateDayOfWeekCombBox()
        {
            return CommonUtility.CreateActionCombBox("DayOfWeekCombBox", ScenarioScheduleUtility.GetDayOfWeekArray(),
                                                         ScenarioScheduleUtility.GetDayOfWeekActionArray());
        }

        public static SSCMenu CreateNumThWeekCombBox()
        {
            return CommonUtility.CreateActionCombBox("NumThWeekCombBox", ScenarioScheduleUtility.GetNumThWeekArray(),
                                                         ScenarioScheduleUtility.GetNumThWeekActionArray());
        }

        public static SSCMenu CreateDayOfMonthCombBox()
        {
            return CommonUtility.CreateActionCombBox("DayOfMonthCombBox", ScenarioScheduleUtility.GetDayOfMonthArray(),
                                                         ScenarioScheduleUtility.GetDayOfMonthActionArray());
        }        
    }
}
