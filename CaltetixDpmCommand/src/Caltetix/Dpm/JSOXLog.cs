/*
 * Turns each console action into one audit event object. Every public static method creates a new
 * DpmJSOXEvent and sets ActionType to one of four categories: authentication, access control,
 * management action or content access. It then sets ObjectAction to the specific operation and
 * fills the target, location and change-detail text from its arguments. Nothing is stored between
 * calls, and the caller gets the event back through the JSOXEvent return type. Lists are flattened
 * into delimited strings with StringBuilder, per-item values pass through the event's own
 * GetStringValue, and group builders mark child-group reach through OperationID.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Caltetix.Dpm.Model;
namespace Caltetix.Dpm
{
    /// <summary>
    /// Log class for DPM
    /// </summary>
    public sealed class JSOXLog
    {
        /// <summary>
        /// The only constructor is private and the class is sealed, so no instance can exist. Every
        /// builder is static and gets its whole result from its arguments plus the fresh event's
        /// own members.
        /// </summary>
        private JSOXLog()
        {
        }

        #region for Authentication

        /// <summary>
        /// Logon DpmWeb.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent LogOn(string user)
        {
            // Sign-on records the same name as both ObjectInfo and UserName, so actor and target
            // read identically. The object initializer assigns these after the DpmJSOXEvent
            // constructor has run, so they replace any defaults it set.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.Authentication,
                ObjectAction = ObjectActionKind.LogOn,
                ObjectInfo = user,
                UserName = user
            };
        }

        /// <summary>
        /// Logoff DpmWeb.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent LogOff(string user)
        {
            // Same shape as LogOn with only ObjectAction changed, so a sign-on and its sign-off
            // carry identical UserName and ObjectInfo values and can be paired on either.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.Authentication,
                ObjectAction = ObjectActionKind.LogOff,
                ObjectInfo = user,
                UserName = user
            };
        }
        /// <summary>
        /// Add Account  information.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <param name="account">Add Account</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddAccount(string user, IAccountInfo account)
        {
            // The event is created first because LocalHostName and GetStringValue are members of
            // the event itself, and the later steps need them.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.Authentication;
            log.ObjectAction = ObjectActionKind.AddAccount;
            // The target is the host reported by the event, not the account being added. The
            // account details go into AfterChgInfo instead.
            log.ObjectInfo = log.LocalHostName;
            // A null account still yields a returned event. It simply has no AfterChgInfo, so the
            // action and actor are recorded even without details.
            if (account != null)
            {
                // Only the user name goes through GetStringValue, while Authority is formatted by
                // its own ToString. The result takes the form "UserName:<name>,
                // Authority:<authority>".
                log.AfterChgInfo = string.Format("UserName:{0}, Authority:{1}",
                log.GetStringValue(account.UserName), account.Authority.ToString());
            }
            // UserName is the acting user and is kept separate from the account being created. The
            // two fields can therefore differ when one administrator creates another account.
            log.UserName = user;

            return log;
        }
        /// <summary>
        /// Update Account  information.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <param name="account">Updated Account</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateAccount(string user, IAccountInfo account)
        {
            // Follows the same steps as AddAccount with a different ObjectAction. Only the state
            // after the update is recorded, and BeforeChgInfo stays unset.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.Authentication;
            log.ObjectAction = ObjectActionKind.UpdateAccount;
            // As with AddAccount, the target is the local host name, and the changed account
            // appears only inside AfterChgInfo.
            log.ObjectInfo = log.LocalHostName;
            if (account != null)
            {
                // The text has the same layout as AddAccount's, so added and updated accounts can
                // be read with one pattern.
                log.AfterChgInfo = string.Format("UserName:{0}, Authority:{1}",
                log.GetStringValue(account.UserName), account.Authority.ToString());
            }
            log.UserName = user;

            return log;
        }
        /// <summary>
        /// Delete Account  information.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <param name="accounts">deleted user name list</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteAccount(string user, string[] accounts)
        {
            // The deleted names go into ObjectInfo as the target rather than into a change field,
            // because a deletion has no after-state.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.Authentication;
            log.ObjectAction = ObjectActionKind.DeleteAccount;
            // A null array leaves ObjectInfo unset. An empty array sets it to an empty string, so
            // the two cases stay distinguishable in the record.
            if (accounts != null)
            {
                StringBuilder sb = new StringBuilder();
                // Names keep the array's order. Each name is followed by a semicolon, so two names
                // give two semicolon-terminated entries, including a trailing one.
                foreach (string s in accounts)
                {
                    sb.Append(log.GetStringValue(s)).Append(";");
                }

                log.ObjectInfo = sb.ToString();
            }
            // The acting user is recorded separately from the deleted names, as in the other
            // account builders.
            log.UserName = user;

            return log;
        }
        /// <summary>
        /// Update Password.
        /// </summary>
        /// <param name="user">User Name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdatePassword(string user)
        {
            // Only the user name is recorded, for both target and actor. No password value is
            // passed in or written to the event.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.Authentication,
                ObjectAction = ObjectActionKind.UpdatePassword,
                ObjectInfo = user,
                UserName = user
            };
        }

        #endregion

        #region for AccessControl

        /// <summary>
        /// Get Access Privilege.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAccessPrivilege()
        {
            // Access-control events carry only the category, the action and the local host name.
            // Who gained the privilege is not set here.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.AccessControl;
            log.ObjectAction = ObjectActionKind.GetAccessPrivilege;
            // The local host name stands in as the target because the method takes no arguments.
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
         /// <summary>
        /// Release Access Privilege.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent ReleaseAccessPrivilege()
        {
            // Pairs with GetAccessPrivilege and sets exactly the same fields, differing only in
            // ObjectAction.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.AccessControl;
            log.ObjectAction = ObjectActionKind.ReleaseAccessPrivilege;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }

        #endregion

        #region for Management Action
        /// <summary>
        /// Change Paramerter File Information.
        /// </summary>
        /// <param name="paraFile">New one.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent ChangeParameterFile(ParafileInfo paraFile)
        {
            // No management-action builder sets UserName. Only the authentication builders fill
            // it.
            DpmJSOXEvent log = new DpmJSOXEvent();
                log.ActionType = ActionKind.ManagementAction;
                log.ObjectAction = ObjectActionKind.ChangeParameterFile;
                // The target is a fixed label rather than a file path, so every parameter-file
                // change shows the same ObjectInfo.
                log.ObjectInfo = "Windows Parameter File";
                // A null paraFile leaves AfterChgInfo unset but still returns the event.
                if (paraFile != null)
                {
                    // These members are formatted directly, not through GetStringValue.
                    // string.Format prints any null argument as empty text, so a missing IP gives
                    // "IP:," in the result.
                    log.AfterChgInfo = string.Format("Scenario:{0}, HostName:{1}, IP:{2}, BootDir:{3}",
                           paraFile.ScenarioName, paraFile.HostName, paraFile.IP, paraFile.BootDir);
                }
                return log;
         }
        /// <summary>
        /// Set Prepare Computer information of Windows.
        /// </summary>
        /// <param name="prepInfo">Prepare Information</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetWindowsPrepInfo(PrepCompInfo prepInfo)
        {
            // ObjectInfo is never set here, so all identifying detail lives in AfterChgInfo.
            DpmJSOXEvent log = new DpmJSOXEvent();
                log.ActionType = ActionKind.ManagementAction;
                log.ObjectAction = ObjectActionKind.SetWindowsPrepInfo;
                if (prepInfo != null)
                {
                    // Scenario, server name, UUID and MAC go into one line in that fixed order,
                    // each formatted directly by string.Format.
                    log.AfterChgInfo = string.Format("Scenario:{0}, ServerName:{1}, UUID:{2}, MAC:{3}",
                           prepInfo.ScenarioName, prepInfo.ServerName, prepInfo.UUID, prepInfo.MacAddress);
                }
                return log;
        }
        /// <summary>
        /// Set Prepare Computer information of Linux.
        /// </summary>
        /// <param name="repInfo">Prepare Information</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetLinuxPrepInfo(LinuxRepInfo repInfo)
        {
            // Produces the same text layout as SetWindowsPrepInfo. The two are told apart only by
            // ObjectAction.
            DpmJSOXEvent log = new DpmJSOXEvent();
                log.ActionType = ActionKind.ManagementAction;
                log.ObjectAction = ObjectActionKind.SetLinuxPrepInfo;
                if (repInfo != null)
                {
                    log.AfterChgInfo = string.Format("Scenario:{0}, ServerName:{1}, UUID:{2}, MAC:{3}",
                           repInfo.ScenarioName, repInfo.ServerName, repInfo.UUID, repInfo.MacAddress);
                }
                return log;
        }
        /// <summary>
        /// Add License.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddLicense()
        {
            // Records only the category and the action. No license details are taken as arguments,
            // so the event identifies the action but not which license.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.AddLicense
            };
        }
        /// <summary>
        /// Delete License.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteLicense()
        {
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.DeleteLicense
            };
        }
        /// <summary>
        /// Add Computer.
        /// </summary>
        /// <param name="computers">computer list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddComputer(IList<IComputerInfo> computers)
        {
            // Added computers are written as after-state text, one segment per computer, and
            // ObjectInfo stays unset.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.AddComputer;
            // A null list leaves AfterChgInfo unset, and an empty list gives an empty string.
            if (computers != null)
            {
                StringBuilder sb = new StringBuilder();
                // Each element, its MachineInfo and its PrimaryMACAddress are dereferenced without
                // checks, so all must be non-null or the loop throws before the event is returned.
                foreach (IComputerInfo client in computers)
                {
                    // Each computer adds "UUID:…,MAC:…,Group:…,Scenario:…;" with no space after
                    // the commas. Three computers give three such segments joined end to end.
                    sb.AppendFormat("UUID:{0},MAC:{1},Group:{2},Scenario:{3};"
                    , log.GetStringValue(client.MachineInfo.UUID), log.GetStringValue(client.MachineInfo.PrimaryMACAddress.MacValue)
                    , log.GetStringValue(client.MachineInfo.GroupName), log.GetStringValue(client.MachineInfo.Scenario));
                }

                log.AfterChgInfo = sb.ToString();
            }

            return log;
        }
        /// <summary>
        /// Add Computer  Schedule.
        /// </summary>
        /// <param name="clientList">client list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddComputerSchedule(IList<IComputerInfo> clientList)
        {
            // Scheduled additions are written to ObjectLocation, unlike AddComputer, which uses
            // AfterChgInfo.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.AddComputerSchedule;

            StringBuilder sb = new StringBuilder();
            // clientList must not be null, because the foreach enumerates it directly. Each
            // element's MachineInfo is also dereferenced.
            foreach (IComputerInfo client in clientList)
            {
                // Identifies computers by name rather than by MAC and UUID. Each entry ends in a
                // semicolon, so one computer gives "Name:…, Group:…, Scenario:…;".
                sb.AppendFormat("Name:{0}, Group:{1}, Scenario:{2};",
                    log.GetStringValue(client.MachineInfo.ComputerName),
                    log.GetStringValue(client.MachineInfo.GroupName),
                    log.GetStringValue(client.MachineInfo.Scenario));
            }

            log.ObjectLocation = sb.ToString();

            return log;
        }
        /// <summary>
        /// Update computer Name.
        /// </summary>
        /// <param name="computer">computer ID.</param>
        /// <param name="computerName">new computer name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateComputerName(ComputerIdentifier computer, string computerName)
        {
            // The computer is identified by MAC and UUID in ObjectInfo, and the new name is the
            // after-state. The old name is not recorded.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateComputerName;
            if (computer != null)
            {
                // MAC comes first, then a slash, then UUID. This layout is shared by every
                // single-computer builder here except ClearStatusInfo(ComputerIdentifier).
                log.ObjectInfo = string.Format("{0}/{1}",
                    log.GetStringValue(computer.MACAddress), log.GetStringValue(computer.UUID));
            }
            // Assigned whether or not computer is null, so a null identifier still yields an event
            // that carries the new name.
            log.AfterChgInfo = computerName;

            return log;
        }
        /// <summary>
        /// Update computer NetWork.
        /// </summary>
        /// <param name="computer">computer ID.</param>
        /// <param name="netInfo">network information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateComputerNetWork(ComputerIdentifier computer, NetworkInfo netInfo)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateComputerNetWork;
            // Both arguments are checked on their own, so either part of the record can be missing
            // while the other is kept.
            if (computer != null)
            {
                log.ObjectInfo = string.Format("{0}/{1}",
                    log.GetStringValue(computer.MACAddress), log.GetStringValue(computer.UUID));
            }
            if (netInfo != null)
            {
                // The three network values are formatted raw without GetStringValue. There is no
                // space after the second comma, which gives "…, SubNet:…,GW:…".
                log.AfterChgInfo = string.Format("NetFlag:{0}, SubNet:{1},GW:{2}",
                    netInfo.NetworkSign, netInfo.SubnetMask, netInfo.DefaultGateway);
            }

            return log;
        }
        /// <summary>
        /// Move Computer to Group
        /// </summary>
        /// <param name="groupId">target group id.</param>
        /// <param name="computers">computer list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent MoveComputer(string groupId, IList<ComputerIdentifier> computers)
        {
            // The destination group id is the target, and the moved computers are listed in
            // ObjectLocation. The source group is not recorded.
            DpmJSOXEvent log = new DpmJSOXEvent();
            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.MoveComputer;
            log.ObjectInfo = groupId;
            if (computers != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ComputerIdentifier computer in computers)
                {
                    // Each computer adds "MAC/UUID;". Two computers give two such segments, each
                    // ending in a semicolon.
                    sb.AppendFormat("{0}/{1};",
                                log.GetStringValue(computer.MACAddress), log.GetStringValue(computer.UUID));
                }
                // Set only when computers is non-null. An empty list gives an empty string.
                log.ObjectLocation = sb.ToString();
            }

            return log;
        }
        /// <summary>
        /// Delete computer.
        /// </summary>
        /// <param name="computer">computer</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteComputer(ComputerIdentifier computer)
        {
            // Records only the identity of the removed computer. There are no before or after
            // details.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.DeleteComputer;
            if (computer != null)
            {
                log.ObjectInfo = string.Format("{0}/{1}",
                log.GetStringValue(computer.MACAddress), log.GetStringValue(computer.UUID));
            }

            return log;
        }

        /// <summary>
        /// Delete Tgt Spec information.
        /// </summary>
        /// <param name="computer">computer</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteTgtSpecInfo(ComputerIdentifier computer)
        {
            // Same target format as DeleteComputer, told apart only by ObjectAction.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.DeleteTgtSpecInfo;
            if (computer != null)
            {
                log.ObjectInfo = string.Format("{0}/{1}",
                log.GetStringValue(computer.MACAddress), log.GetStringValue(computer.UUID));
            }

            return log;
        }

        /// <summary>
        /// Add Group.
        /// </summary>
        /// <param name="group">group information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddGroup(IGroupInfo group)
        {
            // The group name is the target, and the parent and network settings form the
            // after-state. A null group leaves both unset.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.AddGroup;
            if (group != null)
            {
                log.ObjectInfo = group.Name;
                // Network is formatted by its own ToString, while the other three values pass
                // through GetStringValue. The field order is ParentGroup, NetFlag, SubNet, GW.
                log.AfterChgInfo = string.Format("ParentGroup:{0}, NetFlag:{1}, SubNet:{2}, GW:{3}",
                log.GetStringValue(group.ParentGroupName), group.Network,
                log.GetStringValue(group.SubnetMask), log.GetStringValue(group.DefaultGateway));
            }

            return log;
        }
        /// <summary>
        /// Update Group.
        /// </summary>
        /// <param name="group">group information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateGroup(IGroupInfo group)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateGroup;
            if (group != null)
            {
                log.ObjectInfo = group.Name;
                // Produces the same layout as AddGroup, so an added group and an updated group
                // compare directly.
                log.AfterChgInfo = string.Format("ParentGroup:{0}, NetFlag:{1}, SubNet:{2}, GW:{3}",
                log.GetStringValue(group.ParentGroupName), group.Network,
                log.GetStringValue(group.SubnetMask), log.GetStringValue(group.DefaultGateway));
            }

            return log;
        }
        /// <summary>
        /// Update Group NetWork.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <param name="netInfo">network information.</param>
        /// <param name="sign">reflect sign.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateNetWorkForGroup(string groupId, NetworkInfo netInfo, ReflectSign sign)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateNetWorkForGroup;
            // The group id is recorded even when netInfo is null, so the target is always present.
            log.ObjectInfo = groupId;
            if (netInfo != null)
            {
                // This format string ends in a trailing space, unlike the otherwise identical text
                // in UpdateComputerNetWork.
                log.AfterChgInfo = string.Format("NetFlag:{0}, SubNet:{1},GW:{2} ",
                    netInfo.NetworkSign,
                    log.GetStringValue(netInfo.SubnetMask),
                    log.GetStringValue(netInfo.DefaultGateway));
            }

            // Only ReflectSign.Children sets OP_ALL. Any other sign leaves OperationID at whatever
            // value DpmJSOXEvent starts with, which marks the change as applying to this group
            // alone.
            if (sign == ReflectSign.Children)
            {
                log.OperationID = OpeartionKind.OP_ALL;
            }

            return log;
        }
        /// <summary>
        /// Delete Group.
        /// </summary>
        /// <param name="groupId">group Id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteGroup(string groupId)
        {
            // Only the group id is recorded. A null groupId simply leaves ObjectInfo null.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.DeleteGroup,
                ObjectInfo = groupId
            };
        }
        /// <summary>
        /// Add Scenario Group.
        /// </summary>
        /// <param name="group">group information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddScenarioGroup(IScenarioGroupInfo group)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.AddScenarioGroup;
            if (group != null)
            {
                // The new group's name is the target, and its parent id is the only after-state
                // recorded.
                log.ObjectInfo = group.GroupName;
                log.AfterChgInfo = string.Format("ParentGroupId:{0}",
                log.GetStringValue(group.ParentGroupId));
            }

            return log;
        }
        /// <summary>
        /// Update Scenario Group.
        /// </summary>
        /// <param name="name">group name.</param>
        /// <param name="oldGroupId">old group id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateScenarioGroup(string name, string oldGroupId)
        {
            // The old group id goes into BeforeChgInfo while AfterChgInfo stays unset, so the
            // record shows the name and the previous grouping.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.UpdateScenarioGroup,
                ObjectInfo = name,
                BeforeChgInfo = oldGroupId
            };
        }
        /// <summary>
        /// Delete Scenario Group.
        /// </summary>
        /// <param name="groupId">group Id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteScenarioGroup(string groupId)
        {
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.DeleteScenarioGroup,
                ObjectInfo = groupId
            };
        }
        /// <summary>
        /// Add Scenario.
        /// </summary>
        /// <param name="scenario">scenario information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent AddScenario(IScenarioInfo scenario)
        {
            // A null scenario leaves both ObjectInfo and AfterChgInfo unset.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.AddScenario;
            if (scenario != null)
            {
                log.ObjectInfo = scenario.ScenarioName;
                // The tag is printed in hexadecimal after a literal "0x". An integer tag of 26
                // gives "Tag:0x1A".
                log.AfterChgInfo = string.Format("Group:{0}, Tag:0x{1:X}",
                log.GetStringValue(scenario.ScenarioGroupName), scenario.ScenarioTagInfo);
            }

            return log;
        }
        /// <summary>
        /// Update Scenario.
        /// </summary>
        /// <param name="scenario">scenario information.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateScenario(IScenarioInfo scenario)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateScenario;
            if (scenario != null)
            {
                log.ObjectInfo = scenario.ScenarioName;
                // Produces the same text as AddScenario, so successive updates of one scenario can
                // be compared field by field.
                log.AfterChgInfo = string.Format("Group:{0}, Tag:0x{1:X}",
                log.GetStringValue(scenario.ScenarioGroupName), scenario.ScenarioTagInfo);
            }

            return log;
        }
        /// <summary>
        /// Move Scenario.
        /// </summary>
        /// <param name="groupId">target group id.</param>
        /// <param name="oldGroupId">old group id.</param>
        /// <param name="scenarioNames">scenario names.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent MoveScenario(string groupId, string oldGroupId,
            IList<string> scenarioNames)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.MoveScenario;
            // The destination group id is the target, and the moved scenario names go to
            // ObjectLocation.
            log.ObjectInfo = groupId;
            if (scenarioNames != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in scenarioNames)
                {
                    // Each name ends in a semicolon. Moving two scenarios gives two
                    // semicolon-terminated names in list order.
                    sb.AppendFormat("{0};", log.GetStringValue(s));
                }

                log.ObjectLocation = sb.ToString();
            }
            // The source group is kept as the before-state, and it is set even when scenarioNames
            // is null.
            log.BeforeChgInfo = oldGroupId;

            return log;
        }
        /// <summary>
        /// Delete Scenario.
        /// </summary>
        /// <param name="groupId">the group Id of scenario</param>
        /// <param name="scenarioName">scenario name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteScenario(string scenarioName, string groupId)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.DeleteScenario;
            // Note the parameter order: the scenario name comes first and becomes the target, and
            // the group id follows.
            log.ObjectInfo = scenarioName;
            // The "Group:" prefix is always written, so the location is present even when groupId
            // is null.
            log.ObjectLocation = string.Format("Group:{0}", log.GetStringValue(groupId));

            return log;
        }
        /// <summary>
        /// Update AssignScenario.
        /// </summary>
        /// <param name="computerlist">computer list</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateAssignScenario(IList<IComputerInfo> computerlist)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateAssignScenario;
            // A null list leaves AfterChgInfo unset. Each element's MachineInfo and
            // PrimaryMACAddress must be non-null, since they are read without checks.
            if (computerlist != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (IComputerInfo computer in computerlist)
                {
                    // The order is MAC, UUID, Scenario, which differs from AddComputer's
                    // UUID-first order. Each computer's entry ends in a semicolon.
                    sb.AppendFormat("MAC:{0}, UUID:{1}, Scenario:{2};",
                     log.GetStringValue(computer.MachineInfo.PrimaryMACAddress.MacValue),
                     log.GetStringValue(computer.MachineInfo.UUID),
                     log.GetStringValue(computer.MachineInfo.Scenario));
                }
                log.AfterChgInfo = sb.ToString();
            }

            return log;
        }
        /// <summary>
        /// Update Assign Scenario for Group.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateAssignScenarioForGroup(string groupId, string scenarioName,
            int scheduleFlag, string scheduleTime, ReflectSign sign)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateAssignScheduleForGroup;
            // The group id is always the target, whatever the other arguments are.
            log.ObjectInfo = groupId;
            // scheduleFlag is an int and prints in decimal, so a flag of 1 gives "Schedule:1". The
            // time string passes through GetStringValue unchanged in position.
            log.AfterChgInfo = string.Format("Scenario:{0}, Schedule:{1}, ScheduleTime:{2}",
                log.GetStringValue(scenarioName), scheduleFlag,log.GetStringValue(scheduleTime));
            // The same Children rule as the other group builders applies: only that sign marks the
            // change as reaching child groups through OperationID.
            if (sign == ReflectSign.Children)
            {
                log.OperationID = OpeartionKind.OP_ALL;
            }

            return log;
        }
        /// <summary>
        /// Power on for group.
        /// </summary>
        /// <param name="groupId">group</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent PowerOnForGroup(string groupId, ReflectSign sign)
        {
            // Both group power builders share PowerControlForGroup and pass in only a different
            // ObjectAction.
            return PowerControlForGroup(groupId, sign, ObjectActionKind.ComputerPowerOnForGroup);          
        }

        /// <summary>
        /// Power off for group.
        /// </summary>
        /// <param name="groupName">group</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent PowerOffForGroup(string groupName, ReflectSign sign)
        {
            return PowerControlForGroup(groupName, sign,ObjectActionKind.ComputerPowerOffForGroup);
        }

        /// <summary>
        /// The sign is recorded as text in ObjectLocation rather than through OperationID.
        /// ReflectSign.Children therefore gives ObjectLocation "Children", and OperationID keeps
        /// its starting value.
        /// </summary>
        private static JSOXEvent PowerControlForGroup(string groupId, ReflectSign sign, ObjectActionKind action)
        {
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = action,
                ObjectInfo = groupId,
                ObjectLocation = sign.ToString()
            };
        }
        /// <summary>
        /// PowerOn.
        /// </summary>
        /// <param name="list">client list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent PowerOn(IList<ComputerIdentifier> list)
        {
            // On and off share PowerControl, so their records differ only in ObjectAction.
            return PowerControl(list, ObjectActionKind.ComputerPowerOn);
        }

        /// <summary>
        /// PowerOff.
        /// </summary>
        /// <param name="list">client list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent PowerOff(IList<ComputerIdentifier> list)
        {
            return PowerControl(list, ObjectActionKind.ComputerPowerOff);
        }

        /// <summary>
        /// Reboot the client.
        /// </summary>
        /// <param name="computer">computer</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent Reboot(ComputerIdentifier computer)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ComputerReboot;
            if (computer != null)
            {
                // A single computer is written as "MAC/UUID" with no trailing semicolon, formatted
                // directly. The list builders end every entry in a semicolon.
                log.ObjectInfo = string.Format("{0}/{1}", computer.MACAddress,computer.UUID);
            }

            return log;

        }
     
        /// <summary>
        /// PowerOn or PowerOff.
        /// </summary>
        /// <param name="list">client list.</param>
        /// <returns>Log Object.</returns>
        private static JSOXEvent PowerControl(IList<ComputerIdentifier> list,ObjectActionKind action)
        {
            // Shared by PowerOn and PowerOff. The computers go into ObjectInfo as the target list,
            // with no before or after text.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = action;
            // A null list leaves ObjectInfo unset, and an empty list gives an empty string.
            if (list != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ComputerIdentifier id in list)
                {
                    // Each identifier adds "MAC/UUID;". Every element must be non-null because its
                    // members are read directly.
                    sb.AppendFormat("{0}/{1};",
                                log.GetStringValue(id.MACAddress), log.GetStringValue(id.UUID));
                }
                log.ObjectInfo = sb.ToString();
            }

            return log;
        }
        /// <summary>
        /// Start Scenario.
        /// </summary>
        /// <param name="list">client list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StartScenario(IList<ComputerIdentifier> list)
        {
            // Starting a scenario records the affected computers as the target list in the same
            // "MAC/UUID;" form as PowerControl.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ScenarioExecutionStart;
            if (list != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ComputerIdentifier id in list)
                {
                    sb.AppendFormat("{0}/{1};",
                                log.GetStringValue(id.MACAddress), log.GetStringValue(id.UUID));
                }
                log.ObjectInfo = sb.ToString();
            }


            return log;
        }
        /// <summary>
        /// Stop Scenario.
        /// </summary>
        /// <param name="list">client list.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StopScenario(IList<ComputerIdentifier> list)
        {
            // Mirrors StartScenario with the stop action, so a start and a stop over the same
            // computers produce identical ObjectInfo text.
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ScenarioExecutionStop;
            if (list != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ComputerIdentifier id in list)
                {
                    sb.AppendFormat("{0}/{1};",
                                log.GetStringValue(id.MACAddress), log.GetStringValue(id.UUID));
                }
                log.ObjectInfo = sb.ToString();
            }

            return log;
        }
        /// <summary>
        /// Start Scenario.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StartScenarioForGroup(string groupId, ReflectSign sign)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ScenarioExecutionStartForGroup;
            // The group id is the target, and reach into child groups is carried by OperationID
            // below rather than by text.
            log.ObjectInfo = groupId;
            if (sign == ReflectSign.Children)
            {
                log.OperationID = OpeartionKind.OP_ALL;
            }

            return log;
        }
        /// <summary>
        /// Stop Scenario.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StopScenarioForGroup(string groupId, ReflectSign sign)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ScenarioExecutionStopForGroup;
            // Same rule as StartScenarioForGroup: only ReflectSign.Children changes OperationID.
            log.ObjectInfo = groupId;
            if (sign == ReflectSign.Children)
            {
                log.OperationID = OpeartionKind.OP_ALL;
            }

            return log;
        }
        /// <summary>
        /// Start Scenario For Backup Restore.
        /// </summary>
        /// <param name="scenarioName">scenario name.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StartScenarioForBackupRestore(string scenarioName)
        {
            // Shares ObjectAction with the per-computer StartScenario. The fixed ObjectLocation
            // label is what distinguishes a backup/restore run, and ObjectInfo holds a scenario
            // name rather than computer identifiers.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.ScenarioExecutionStart,
                ObjectInfo = scenarioName,
                ObjectLocation = "Backup/Restore Scenario Execution"
            };
        }
        /// <summary>
        /// Stop Scenario For Backup Restore.
        /// </summary>
        /// <param name="scenarioName">scenario name.</param>
        /// <param name="mac">mac address.</param>
        /// <param name="uuid">uuid.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent StopScenarioForBackupRestore(string scenarioName, string mac, string uuid)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ScenarioExecutionStop;
            log.ObjectInfo = scenarioName;
            log.ObjectLocation = "Backup/Restore Scenario Execution";
            // The stopped computer's MAC and UUID go into AfterChgInfo here, while the start
            // builder records no computer.
            log.AfterChgInfo = string.Format("MAC:{0}, UUID:{1}",
                  log.GetStringValue(mac), log.GetStringValue(uuid));

            return log;
        }

        /// <summary>
        /// Clear All Status Information.
        /// </summary>
        /// <param name="finish">whether include finish</param>
        /// <param name="error">whether include error</param>
        /// <param name="stop">whether include stop</param>
        /// <param name="wol">whether include wol</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent ClearStatusInfo(bool finish, bool error, bool stop, bool wol)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ClearAllStatus;
            // Each selected status category appends one word and a space. Whatever is appended
            // forms the target text.
            StringBuilder sb = new StringBuilder();
            // With finish and wol true, the text becomes "Finish WOL_Err ", trailing space
            // included. With all four false, ObjectInfo becomes an empty string rather than
            // staying unset.
            if (finish)
            {
                sb.Append("Finish ");
            }
            if (error)
            {
                sb.Append("Snr_Exec_Err ");
            }
            if (stop)
            {
                sb.Append("Interruption ");
            }
            if (wol)
            {
                sb.Append("WOL_Err ");
            }
            log.ObjectInfo = sb.ToString();
            // Always OP_ALL, because this form clears the chosen statuses across all computers
            // rather than one.
            log.OperationID = OpeartionKind.OP_ALL;

            return log;
        }
        /// <summary>
        /// Clear  client  Status Information.
        /// </summary>
        /// <param name="client">client.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent ClearStatusInfo(ComputerIdentifier client)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ClearClientStatus;
            if (client != null)
            {
                // Unlike the other single-computer builders, this uses labelled "MAC:…, UUID:…;"
                // text with a trailing semicolon. A null client leaves ObjectInfo unset.
                log.ObjectInfo = string.Format("MAC:{0}, UUID:{1};",
                    log.GetStringValue(client.MACAddress), log.GetStringValue(client.UUID));
            }


            return log;
        }

        /// <summary>
        /// Update DetailSet Information.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateDetailSet()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateDetailSet;
            // Settings builders without arguments record only the local host name as the target,
            // so the event shows where the change was made but not its content.
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Update Dowload Option.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateDowloadOption()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateDowloadOption;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Update Guard Parameter.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent UpdateGuardParameter(GuardParameter parameter)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.UpdateGuardParameter;
            // Only the local host name is recorded, and no detail from the guard parameters is
            // written to the event.
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Set AU Option.
        /// </summary>
        /// <param name="option">auto update option</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetAUOption(AutoUpdateOption option)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.SetAutoUpdateOption;
            log.ObjectInfo = log.LocalHostName;
            if (option != null)
            {
                // Uses the option's ToString. If AutoUpdateOption does not override it, this is
                // only the type name rather than the option values.
                log.ObjectLocation = option.ToString();
            }

            return log;
        }
        /// <summary>
        /// Set AU Result Max Num.
        /// </summary>
        /// <param name="maxNum">max number of result logs</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetAUResultMaxNum(int maxNum)
        {
            // The new maximum is the target, printed with int.ToString, so 500 gives "500".
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ManagementAction,
                ObjectAction = ObjectActionKind.SetMaxNumberOfAutoUpdateResultLog,
                ObjectInfo = maxNum.ToString()
            };
        }
        /// <summary>
        /// Delete Au ResultLog.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteAuResultLog()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.DeleteAutoUpdateResultLog;
            // Deleting result logs records only the host, so the event does not say how many logs
            // were removed.
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Delete Admin Server ResultLog.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent DeleteAdmServerLog()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.DeleteScenarioExecutionResultLog;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }

        /// <summary>
        /// Change Place DHCP.
        /// </summary>
        /// <param name="kind">DHCP place kind</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent ChangePlaceDHCP(DHCPPlaceKind kind)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.ChangePlaceDHCP;
            log.ObjectInfo = log.LocalHostName;
            // An enum's ToString gives the member name, so the chosen DHCP placement reads as a
            // word rather than a number.
            log.ObjectLocation = kind.ToString();

            return log;
        }

        /// <summary>
        /// Set Auto Update Time.
        /// </summary>
        /// <param name="auSetting">auto update time setting</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetAutoUpdateTime(AutoUpdateTimeSetting auSetting)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.SetAutoUpdateTime;
            log.ObjectInfo = log.LocalHostName;
            // Both auSetting and WeekDay must be non-null before WeekDay.ToString is called. If
            // either is null, the event is returned without AfterChgInfo.
            if (auSetting != null && auSetting.WeekDay != null)
            {
                // A RetryCount of 3 prints as "RetryCount:3". There are no spaces after the commas
                // in this layout.
                log.AfterChgInfo = string.Format("SetupMode:{0},WeekDay:{1},RetryCount:{2}",
                    auSetting.SetupMode.ToString(), auSetting.WeekDay.ToString(), auSetting.RetryCount);
            }

            return log;
        }
        /// <summary>
        /// Set Auto Update Time For Group.
        /// </summary>
        /// <param name="auSetting">auto update time setting</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent SetAutoUpdateTimeForGroup(AutoUpdateTimeSetting auSetting,
            string groupId, ReflectSign sign)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ManagementAction;
            log.ObjectAction = ObjectActionKind.SetAutoUpdateTimeForGroup;
            log.ObjectInfo = groupId;
            if (auSetting != null && auSetting.WeekDay != null)
            {
                log.AfterChgInfo = string.Format("SetupMode:{0},WeekDay:{1},RetryCount:{2}",
                     auSetting.SetupMode.ToString(), auSetting.WeekDay.ToString(), auSetting.RetryCount);
            }

            // The setting reaches child groups only when sign is Children, which the event marks
            // by setting OperationID to OP_ALL.
            if (sign == ReflectSign.Children)
            {
                log.OperationID = OpeartionKind.OP_ALL;
            }

            return log;
        }


        #endregion for Management Action

        #region for ContentAccess
        /// <summary>
        /// Get All Accounts.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAllAccounts()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            // Read-only lookups use the ContentAccess category and put the looked-up data in
            // ObjectLocation rather than in the change fields.
            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetAllAccounts;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }

        /// <summary>
        /// Get Account Information.
        /// </summary>
        /// <param name="userName">user Name.</param>
        /// <param name="account">account</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAccount(string userName, IAccountInfo account)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetAccount;
            // The requested user name is recorded even when the lookup found no account.
            log.ObjectInfo = userName;
            if (account != null)
            {
                // Only the account's authority is logged from the fetched account. No other
                // account field is copied into the event.
                log.ObjectLocation = string.Format("Authority:{0}",
                    account.Authority.ToString());
            }

            return log;
        }
        /// <summary>
        /// Get All Group Summary Information.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAllGroupSummaryInfo()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetAllGroupSummaryInformation;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Get All Group Names.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAllGroupNames()
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetAllGroupNames;
            log.ObjectInfo = log.LocalHostName;

            return log;
        }
        /// <summary>
        /// Get Group Information.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <param name="group">group</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetGroupInformaton(string groupId, IGroupInfo group)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetGroupInformation;
            log.ObjectInfo = groupId;
            if (group != null)
            {
                // The field order here is ParentGroup, NetFlag, GW, Sub, which puts the gateway
                // before the mask, unlike the order in AddGroup and UpdateGroup.
                log.ObjectLocation = string.Format("ParentGroup:{0}, NetFlag:{1}, GW:{2}, Sub:{3}",
                log.GetStringValue(group.ParentGroupName), group.Network,
                log.GetStringValue(group.DefaultGateway), log.GetStringValue(group.SubnetMask));
            }

            return log;
        }
        /// <summary>
        /// Get Scenario Group Information.
        /// </summary>
        /// <param name="groupId">group Name.</param>
        /// <param name="groupInfo">group Info</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetScenarioGroupInformaton(string groupId, ScenarioGroupListInfo groupInfo)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetScenarioGroupInformation;
            log.ObjectInfo = groupId;
            if (groupInfo != null)
            {
                // Only the parent group name is taken from the fetched information, and only when
                // it was found.
                log.ObjectLocation = string.Format("ParentGroup:{0}",
                    log.GetStringValue(groupInfo.ParentGroupName));
            }

            return log;
        }
        /// <summary>
        /// Get All Computer Property.
        /// </summary>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetAllComputerProperty()
        {
            // Records only the category and the action, with no target, since the lookup covers
            // every computer.
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ContentAccess,
                ObjectAction = ObjectActionKind.GetAllComputerProperty
            };
        }
        /// <summary>
        /// Get Scenario Information.
        /// </summary>
        /// <param name="scenarioName">scenario Name.</param>
        /// <param name="groupId">group id.</param>
        /// <param name="scenario">scenario.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetScenarioInformation(string scenarioName,string groupId, IScenarioInfo scenario)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();

            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetScenarioInformation;
            log.ObjectInfo = scenarioName;

            StringBuilder sb = new StringBuilder();
            // The group id is always written first, so ObjectLocation is set even when the
            // scenario lookup returned null.
            sb.AppendFormat("GroupId:{0}", log.GetStringValue(groupId));
            if (scenario != null)
            {
                // Appended only for a found scenario. With a tag of 26, the location becomes
                // "GroupId:…, Tag:0x1A".
                sb.AppendFormat(", Tag:0x{0:X}", scenario.ScenarioTagInfo);
            }
            log.ObjectLocation = sb.ToString();

            return log;
        }
        /// <summary>
        /// Get Target Information.
        /// </summary>
        /// <param name="groupId">group id.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetTargetInformatonOfGroup(string groupId)
        {
            return new DpmJSOXEvent()
            {
                ActionType = ActionKind.ContentAccess,
                ObjectAction = ObjectActionKind.GetTargetInformationOfGroup,
                ObjectInfo = groupId
            };
        }
        /// <summary>
        /// Get Target Information.
        /// </summary>
        /// <param name="clients">computer search list.</param>
        /// <param name="targets">found computers.</param>
        /// <returns>Log Object.</returns>
        public static JSOXEvent GetTargetInformaton(IList<ComputerSearchInfo> clients,
            IList<IComputerInfo> targets)
        {
            DpmJSOXEvent log = new DpmJSOXEvent();
            log.ActionType = ActionKind.ContentAccess;
            log.ObjectAction = ObjectActionKind.GetTargetInformation;

            // Both null and empty lists are skipped, so ObjectInfo stays unset rather than
            // becoming an empty string.
            if (clients != null && clients.Count > 0)
            {
                // The count is only the builder's starting capacity. It grows as entries are
                // appended and does not limit the text length.
                StringBuilder sb = new StringBuilder(clients.Count);

                foreach (ComputerSearchInfo client in clients)
                {
                    // An entry with no ID still writes a placeholder, so the number of " &&
                    // "-terminated entries always equals the number of search items.
                    if (client.ID != null)
                    {
                        // Each search item ends in " && ", including the last one. Two items give
                        // "MAC:…, UUID:… && MAC:…, UUID:… && ".
                        sb.AppendFormat("MAC:{0}, UUID:{1} && ",
                        log.GetStringValue(client.ID.MACAddress), log.GetStringValue(client.ID.UUID));
                    }
                    else
                    {
                        sb.Append("MAC:, UUID: && ");
                    }
                }

                log.ObjectInfo = sb.ToString();
            }

            // The found computers are logged separately into ObjectLocation, so the requested
            // items and the results can differ in count.
            if ( targets != null && targets.Count > 0)
            {
                StringBuilder sb = new StringBuilder(targets.Count);
                foreach (IComputerInfo computer in targets)
                {
                    // A missing MachineInfo still writes an empty labelled entry, which keeps the
                    // result entries aligned with the targets list.
                    if (computer.MachineInfo != null)
                    {
                        sb.AppendFormat("Group:{0}, Sceanario:{1} && ",
                        log.GetStringValue(computer.MachineInfo.GroupName),
                        log.GetStringValue(computer.MachineInfo.Scenario));
                    }
                    else
                    {
                        sb.Append("Group:, Sceanario: && ");
                    }
                }

                log.ObjectLocation = sb.ToString();
            }

            return log;
        }

        #endregion
    }
}
