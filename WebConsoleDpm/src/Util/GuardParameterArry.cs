/*
 * Lists the names of console actions that are guarded against repeated submission and renders them
 * as a JavaScript array expression for page script. Each name is a public string field.
 * ParameterNames collects them all, and ConvertToJSArray writes them out in that array's order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// 防止多次操作的挡板列表。
    /// </summary>
    public static class GuardParameterArry
    {
        //Computer
        public static readonly string AddComputer = "AddComputer";
        public static readonly string DeleteComputer = "DeleteComputer";
        //ComputerGroup
        public static readonly string AddGroup = "AddGroup";
        public static readonly string DeleteGroup = "DeleteGroup";
        //Scenario
        public static readonly string CreateScenario = "CreateScenario";
        public static readonly string UpdateScenario = "UpdateScenario";
        public static readonly string DeleteScenario = "DeleteScenario";

        //Manage-Package
        public static readonly string ApplyScenario = "ApplyScenario";
        public static readonly string ReleaseScenario = "ReleaseScenario";
        public static readonly string ExecuteScenario = "ExecuteScenario";
        public static readonly string StopScenario = "StopScenario";
        //Manage-PowerOnShutdown
        public static readonly string PowerOnShutdown = "PowerOnShutdown";
        //Manage-ServerSetting
        public static readonly string PackageDownloadSetting = "PackageDownloadSetting";
        public static readonly string AuOptionSetting = "AuOptionSetting";
        /// <summary>
        /// Static initializers run in textual order, so these fields must stay above
        /// ParameterNames; if they were moved below it, the array would capture null entries.
        /// </summary>
        public static readonly string AuTimeSetting = "AuTimeSetting";


        /// <summary>
        /// 挡板参数集合
        /// </summary>
        public static readonly string[] ParameterNames = new string[]{    
            AddComputer,DeleteComputer,
            AddGroup,DeleteGroup,
            CreateScenario,UpdateScenario,DeleteScenario,
            ApplyScenario,ReleaseScenario,ExecuteScenario,StopScenario,
            PowerOnShutdown,
            PackageDownloadSetting,AuOptionSetting,AuTimeSetting
        };

        /// <summary>
        /// 阻挡页面重复提交
        /// </summary>
        /// <returns>防止重复提交Js挡板函数</returns>
        public static string ConvertToJSArray()
        {
            // Each name is written as "Name" followed by a comma, and the last comma is removed
            // afterwards, so two names A and B give new Array("A","B");. This relies on the list
            // being non-empty; with no names, the Remove would delete the opening parenthesis
            // instead.
            StringBuilder stringBuilder = new StringBuilder("new Array(");

            for (int i = 0; i < ParameterNames.Length; i++)
            {
                stringBuilder.Append("\"" + ParameterNames[i] + "\",");
            }
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Append(");");
            return stringBuilder.ToString();
        }
    }
}
