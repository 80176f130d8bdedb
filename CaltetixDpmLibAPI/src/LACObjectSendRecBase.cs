/*
 * Writes and reads a few model types on the tunnel, choosing the format from the object's runtime
 * type name. ObjectSend supports WeekDay and ExecutionTime, and ObjectRec fills in an existing
 * instance of those two types or of ComputerAttachInfo. Each Send/Rec pair writes and reads the
 * same fields in the same order, and that order is the wire format. None of these methods lock the
 * tunnel themselves.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    internal sealed class LACObjectSendRecBase {
        /// <summary>
        /// These names are compared with GetType().FullName, so only the exact type matches; a
        /// subclass falls to the default branch.
        /// </summary>
        private const string WEEKDAY = "Caltetix.Dpm.Model.WeekDay";
        private const string EXECUTIONTIME = "Caltetix.Dpm.Model.ExecutionTime";
        private const string COMPUTERATTACHINFO = "Caltetix.Dpm.Model.ComputerAttachInfo";

        /// <summary>
        /// The private constructor means the class is never instantiated, and every member is
        /// static.
        /// </summary>
        private LACObjectSendRecBase() {
        }

        /// <summary>
        /// A null obj throws NullReferenceException at GetType, before anything is written.
        /// </summary>
        public static void ObjectSend(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            String strName = obj.GetType().FullName;
            switch (strName) {
                case WEEKDAY:
                    WeekDaySend(obj, ConnTunnel);
                    break;
                case EXECUTIONTIME:
                    ExecutionTimeSend(obj, ConnTunnel);
                    break;
                default:
                    // For an unsupported type only a warning is logged and nothing is written, so
                    // the peer gets no bytes for this object.
                    DpmLog.LibAPI.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.TYPE_NOTSUPPORT));
                    break;
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private static void ExecutionTimeSend(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Order: power-on time, shutdown time, force flag; ExecutionTimeRec reads them in the
            // same order.
            ConnTunnel.WriteUTF8((obj as ExecutionTime).PoweronTime);
            ConnTunnel.WriteUTF8((obj as ExecutionTime).ShutDownTime);
            ConnTunnel.WriteBoolean((obj as ExecutionTime).ForceShutdown);
        
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private static void WeekDaySend(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Seven day booleans from Monday to Sunday, then two time strings and a force flag:
            // ten values in all, in the same order WeekDayRec reads them.
            ConnTunnel.WriteBoolean((obj as WeekDay).IsMonday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsTuesday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsWednesday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsThursday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsFriday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsSaturday);
            ConnTunnel.WriteBoolean((obj as WeekDay).IsSunday);

            ConnTunnel.WriteUTF8((obj as WeekDay).PoweronTime);
            ConnTunnel.WriteUTF8((obj as WeekDay).ShutdownTime);
            ConnTunnel.WriteBoolean((obj as WeekDay).ForceShutdown);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Nothing is created here: the caller passes an instance of the target type, and this
        /// method overwrites its fields in place.
        /// </summary>
        public static void ObjectRec(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            String strName = obj.GetType().FullName;
            switch (strName) {
                case WEEKDAY:
                    WeekDayRec(obj, ConnTunnel);
                    break;
                case EXECUTIONTIME:
                    ExecutionTimeRec(obj, ConnTunnel);
                    break;
                case COMPUTERATTACHINFO:
                    ComputerAttachInfoRec(obj, ConnTunnel);
                    break;
                default:
                    // For an unsupported type nothing is read, so any bytes the peer sent for it
                    // stay in the stream.
                    DpmLog.LibAPI.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.TYPE_NOTSUPPORT));
                    break;
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private static void ExecutionTimeRec(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            ExecutionTime executionTime = obj as ExecutionTime;
            executionTime.PoweronTime = ConnTunnel.ReadUTF8();
            executionTime.ShutDownTime = ConnTunnel.ReadUTF8();
            executionTime.ForceShutdown = ConnTunnel.ReadBoolean();

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private static void WeekDayRec(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            WeekDay weekday = obj as WeekDay;
            weekday.IsMonday = ConnTunnel.ReadBoolean();
            weekday.IsTuesday = ConnTunnel.ReadBoolean();
            weekday.IsWednesday = ConnTunnel.ReadBoolean();
            weekday.IsThursday = ConnTunnel.ReadBoolean();
            weekday.IsFriday = ConnTunnel.ReadBoolean();
            weekday.IsSaturday = ConnTunnel.ReadBoolean();
            weekday.IsSunday = ConnTunnel.ReadBoolean();

            weekday.PoweronTime = ConnTunnel.ReadUTF8();
            weekday.ShutdownTime = ConnTunnel.ReadUTF8();
            weekday.ForceShutdown = ConnTunnel.ReadBoolean();

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 取得コマンド.コンピュータアタッチ情報を返す
        /// </summary>
        /// <param name="obj">コンピュータアタッチ情報</param>
        /// <param name="ConnTunnel">使用ソケット</param>
        private static void ComputerAttachInfoRec(Object obj, LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            ComputerAttachInfo info = obj as ComputerAttachInfo;
            // 強制作成
            info.ForceCreate = ConnTunnel.ReadBoolean();

            // The three values below are on the wire only when ForceCreate is true; when it is
            // false, exactly one boolean is read and the other fields keep their current values.
            if (info.ForceCreate == true) {
                // ネットワーク
                info.Network = ConnTunnel.ReadBoolean();
                // ゲートウェイ
                info.DefaultGateway = ConnTunnel.ReadUTF8();
                // サブネットマスク
                info.SubnetMask = ConnTunnel.ReadUTF8();
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
