/*
 * Holds the guard parameter names as string constants and renders them as JavaScript
 * array-constructor text for a page script.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WebConsole.Dpm.Util
{
    public static class GuardParameterArry
    {
        public static readonly string AddComputer = "AddComputer";
        public static readonly string DeleteComputer = "DeleteComputer";

        public static readonly string AddGroup = "AddGroup";
        public static readonly string DeleteGroup = "DeleteGroup";

        public static readonly string CreateScenario = "CreateScenario";
        public static readonly string UpdateScenario = "UpdateScenario";
        public static readonly string DeleteScenario = "DeleteScenario";
        public static readonly string ApplyScenario = "ApplyScenario";
        public static readonly string ReleaseScenario = "ReleaseScenario";
        public static readonly string ExecuteScenario = "ExecuteScenario";
        public static readonly string StopScenario = "StopScenario";
        public static readonly string PowerOnShutdown = "PowerOnShutdown";

        public static readonly string PackageDownloadSetting = "PackageDownloadSetting";
        public static readonly string AuOptionSetting = "AuOptionSetting";
        public static readonly string AuTimeSetting = "AuTimeSetting";

        /// <summary>
        /// Static fields initialize in textual order, so the names above must stay declared before
        /// this array, or it would hold nulls.
        /// </summary>
        public static readonly string[] ParameterNames = new string[] { AddComputer, DeleteComputer, AddGroup, DeleteGroup,
            CreateScenario, UpdateScenario, DeleteScenario, ApplyScenario, ReleaseScenario
            , ExecuteScenario, StopScenario, PowerOnShutdown
            ,PackageDownloadSetting ,AuOptionSetting,AuTimeSetting
        };

        /// <summary>
        /// Produces text like new Array("AddComputer","DeleteComputer",...,"AuTimeSetting");
        /// listing all 15 names in array order.
        /// </summary>
        public static string ConvertToJSArray()
        {
            StringBuilder scstb = new StringBuilder("new Array(");

            for (int i = 0; i < ParameterNames.Length; i++)
            {
                // Each name is wrapped in double quotes without escaping, which works because the
                // names contain only letters.
                scstb.Append("\"" + ParameterNames[i] + "\",");
            }
            // Removes the trailing comma; with 15 names, the last character here is always a
            // comma.
            scstb.Remove(scstb.Length - 1, 1); //remove last ","
            scstb.Append(");");
            return scstb.ToString();
        }
    }
}
