/*
 * Fetches one detail entry of auto-update information for a computer identified by MAC address.
 * Pack warns if the MAC is null or empty. It then writes the MAC, the detail index, an empty
 * string and the end marker under the connection lock. On success, UnPack reads a MAC, an index
 * and the detail text into a new AutoUpdateDetailInfo, which it stores on the command.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetDetailCommandProcessor : WinlinuxCommandProcessor
    {
        public GetDetailCommandProcessor(GetDetailCommand getdetail)
        {
            Command=getdetail;
        }

        protected override void Pack(Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			if(string.IsNullOrEmpty(((GetDetailCommand)Command).SendMacAddress))
			{
				CheckParamWarnLog(ResourceMessages.MAC_NULLOREMPTY);
			}
            lock (connect)
            {
                base.Pack(connect);//'ｺﾓﾝﾄﾞによってはﾌｯｸSIDを送信しないのでここで

				connect.WriteString(((GetDetailCommand)Command).SendMacAddress, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),((GetDetailCommand)Command).SendMacAddress));
				connect.WriteInt(((GetDetailCommand)Command).SendDetailIndex);
				// The third request field is always written as an empty string.
				connect.WriteString("",Command.IsOldApi);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                if (isSucceed)
                {
					// The reply fields are read as a MAC string, an int index and then the detail
					// text. They are stored as received, with no check against the values sent in
					// the request.
					AutoUpdateDetailInfo recAutoUpdateDetailInfo = new AutoUpdateDetailInfo();
					recAutoUpdateDetailInfo.MacAddress = connect.ReadString(Command.IsOldApi);
					recAutoUpdateDetailInfo.DetailIndex = connect.ReadInt();
					recAutoUpdateDetailInfo.DetailInfo = connect.ReadString(Command.IsOldApi);
					((GetDetailCommand)Command).RecAutoUpdateDetailInfo = recAutoUpdateDetailInfo;
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }
    }
}
