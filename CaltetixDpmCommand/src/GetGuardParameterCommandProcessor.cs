/*
 * Asks the server for the alert settings and decodes them into a GuardParameter stored on the
 * command. Pack sends only the base processor's part and the end-of-send serial, because this
 * request carries no fields of its own. UnPack lets the base class read its part of the reply
 * first. It then reads seventeen shorts in a fixed order, one per setting, and hands the finished
 * object to GetGuardParameterCommand.RecGuardParameter. Both methods hold a lock on the connection
 * for the whole exchange.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 警告設定情報取得コマンドプロセッサ
    /// </summary>
    public  class GetGuardParameterCommandProcessor:WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="getguardparameter"></param>
        public GetGuardParameterCommandProcessor(GetGuardParameterCommand getguardparameter)
        {
            // The parameter type is GetGuardParameterCommand, so the cast back to that type in
            // UnPack yields a non-null command.
            Command = getguardparameter;
        }
        /// <summary>
        /// データパック
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // The lock keeps the base part and the closing end serial in one sequence against any
            // other code that locks the same connection object. WriteSerialEnd goes last because
            // it closes the request.
            lock (connect)
            {
                base.Pack(connect);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        /// <summary>
        /// データアンパック
        /// </summary>
        /// <param name="connect"></param>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            var res = false;
            lock (connect)
            {
                // The base class reads its part of the reply first, and the setting values below
                // follow it on the stream.
                res = base.UnPack(connect);
                var guardparameter = new GuardParameter();
                // Each setting is one short, passed to DataAccessHelper.ReadEnum together with
                // typeof(GuardParameterKind) and GuardParameterKind.NONE, and the result is cast
                // back. The values carry no tags, so these seventeen reads must keep exactly this
                // order; moving one would assign every later short to the wrong property.
                guardparameter.AddComputer = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(),GuardParameterKind.NONE);
                guardparameter.DeleteComputer = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.AddGroup = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.DeleteGroup = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.CreateScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.UpdateScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.DeleteScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.AssignmentScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.RelaseScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.ExecutionScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.StopScenario = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.ChangeClientPassword = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.OnOff = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.DIBExec = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.DownloadSetting = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.AuOptionSetting = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                guardparameter.AuTimeSetting = (GuardParameterKind)DataAccessHelper.ReadEnum(typeof(GuardParameterKind), connect.ReadShort(), GuardParameterKind.NONE);
                (Command as GetGuardParameterCommand).RecGuardParameter = guardparameter;
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // res comes only from base.UnPack; decoding the settings does not change it.
            return res;
        }
    }
}
