/*
 * Holds the fixed string names of tree nodes in the console's resource, management and monitor
 * trees. They are grouped by prefix: Resource_ for computer, scenario and image nodes, Management_
 * for user, license and manager server nodes, Monitor_ for the execution and result lists.
 * Management_Root and Monitor_Root share the value "Root", so only the tree they are used in tells
 * them apart.
 */
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.Business
{
    public class TreeNodeName
    {
        #region public const value
        // Resource    
        public const string Resource_ComputerGroupRoot = "ComputerGroupRoot";
        public const string Resource_ScenarioGroupRoot = "ScenarioGroupRoot";
        public const string Resource_Image = "Image";
        public const string Resource_ComputerGroup = "ComputerGroup";
        public const string Resource_ScenarioGroup = "ScenarioGroup";
        public const string Resource_NewComputerGroup = "NewComputerGroup";

        // Management
        public const string Management_Root = "Root";
        public const string Management_User = "User";
        public const string Management_License = "License";
        public const string Management_ManagerServer = "ManagerServer";

        //Monitor
        public const string Monitor_Root = "Root";
        public const string Monitor_ScenarioExecuteList = "ScenarioExecuteList";
        public const string Monitor_ScenarioExecuteResultList = "ScenarioExecuteResultList";
        public const string Monitor_AutoUpdateResultList = "AutoUpdateResultList";
        public const string Monitor_FileOperationExecuteResultList = "FileOperationExecuteResultList";
        public const string Monitor_PackageExecuteResultList = "PackageExecuteResultList";
        #endregion
    }
}
