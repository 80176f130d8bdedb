/*
 * Gathers everything the console needs into one DpmServerAllInfo by running nested operations in a
 * fixed order: trial check, names, each scenario, all computers, newly registered computers,
 * images and detail settings. The trial check runs first, so a failed check aborts before any
 * other request. Every list-producing step replaces a null result with an empty list and a
 * warning, so the lists set on the result are never null. Guard and Manager come from
 * DataManager.Data rather than from a server request.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    internal class GetAllInfoOperation : Operation
    {
        private DpmServerAllInfo _result = new DpmServerAllInfo();

        public GetAllInfoOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            // The direct cast needs the nested result to be a boxed int, which
            // CheckTrialOperation's Result always is.
            _result.TrialPeriod = (int)Batch(new CheckTrialOperation());
            // A received day count of -2 ends the whole operation with the CheckTrial error; any
            // other value, including 0, carries on.
            if (_result.TrialPeriod == -2)
            {
                throw new InternalOperationException(OperationError.CheckTrial);
            }

            List<IGroupInfo> allGroups = new List<IGroupInfo>();
            List<IScenarioInfo> allScenarios = new List<IScenarioInfo>();

            // Only this one default GroupInfo goes into AllGroups; the group names fetched below
            // are not used to fill it.
            allGroups.Add((IGroupInfo)new GroupInfo());

            GroupAndScenarioNames names = Batch(new GetAllGroupAndScenarioNamesOperation()) as GroupAndScenarioNames;
            if (names != null)
            {
                if (names.ScenarioNames != null)
                {
                    foreach (string scenarioName in names.ScenarioNames)
                    {
                        // Each scenario costs one more nested operation with "0" as its second
                        // argument; scenarios that yield no IScenarioInfo are left out.
                        IScenarioInfo scenProp = Batch(new GetScenarioInfoOperation(scenarioName, "0")) as IScenarioInfo;
                        if (scenProp != null)
                        {
                            allScenarios.Add(scenProp);
                        }
                    }
                }
                else
                {
                    DpmLog.Trace.WarnFormat("Receive all scenario is null. {0}.Do", OperationName);
                }
            }

            _result.AllGroups = allGroups;
            _result.AllScenarios = allScenarios;

            IList<IComputerInfo> computerList = Batch(new GetAllComputerPropertyOperation()) as IList<IComputerInfo>;
            if (computerList == null)
            {
                computerList = new List<IComputerInfo>();
                DpmLog.Trace.WarnFormat("Receive all computers is null. {0}.Do", OperationName);
            }
            _result.AllComputers = computerList;

            // 新規登録マシンの一覧を設定（ロジック変更2016R1）
            IList<IComputerInfo> newComputerList = Batch(new GetComputerFromNewGroupOperation(1, 3, 100000)) as IList<IComputerInfo>;
            // The request above asks for up to 100000 records from start record 1 with sort key 3;
            // a null result becomes an empty list.
            if (newComputerList == null)
            {
                newComputerList = new List<IComputerInfo>();
                DpmLog.Trace.WarnFormat("Receive all new computers is null. {0}.Do", OperationName);
            }
            _result.AllNewComputers = newComputerList;

            IList<IImageInfo> images = Batch(new GetImageListOperation(ImageKind.All, "_ALLOS_", 0, string.Empty, string.Empty, string.Empty)) as IList<IImageInfo>;
            if (images == null)
            {
                images = new List<IImageInfo>();
                DpmLog.Trace.WarnFormat("Receive all new images is null. {0}.Do", OperationName);
            }
            _result.AllImages = images;

            _result.Guard = DataManager.Data.Guard;

            IDetailSetInfo detail = Batch(new GetDetailSetInfoOperation()) as IDetailSetInfo;
            // Without detail settings DpmServerInfo keeps the value DpmServerAllInfo starts with;
            // Manager is set either way.
            if (detail != null)
            {
                _result.DpmServerInfo = detail.ServerInfo;
            }
            _result.Manager = DataManager.Data.Manager;
        }

        public override object Result
        {
            get
            {
                return _result;
            }
        }
    }
}
