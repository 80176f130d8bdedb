/*
 * Asks the server for the client packages installed on one computer, which is identified by UUID
 * and MAC address. Pack first checks the identifier and passes any problem to CheckParamWarnLog.
 * It then writes the request while holding a lock on the connection. UnPack holds the same lock
 * and lets the base read the reply status. Only on success does it read a package count and that
 * many package records, which it stores as an array on the command.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Command
{
    public class GetClientPackageListCommandProcessor : WinlinuxCommandProcessor
    {
        public GetClientPackageListCommandProcessor(GetClientPackageListCommand getclientpackagelist)
        {
            Command=getclientpackagelist;
        }

        protected override void Pack(Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			if((null==((GetClientPackageListCommand)Command).SendComputerIdentifier))
			{
				CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
			}
			string sendUUID = ((GetClientPackageListCommand)Command).SendComputerIdentifier.UUID;
			string sendMAC = ((GetClientPackageListCommand)Command).SendComputerIdentifier.MACAddress;
			if((null==sendUUID)||(null==sendMAC))
			{
				CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
			}
			// The warning fires only when both values are empty, so an empty UUID with a non-empty
			// MAC passes, and so does the reverse.
			if((string.Empty==sendUUID)&&(string.Empty==sendMAC))
			{
				CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
			}			
            // Locking the connection object keeps this request's fields together against any other
            // code that locks the same connection.
            lock (connect)
            {
                base.Pack(connect);//'ｺﾓﾝﾄﾞによってはﾌｯｸSIDを送信しないのでここで
                // The field order is the base header, the search method value, the UUID, the MAC
                // and then the end marker. The reading side depends on these positions.
                connect.WriteInt(2);//検索方法
				// IsOldApi goes to every string write and read, so both directions of this command
				// use the same string form.
				connect.WriteString(sendUUID, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),sendUUID));
				connect.WriteString(sendMAC, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), sendMAC));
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
                    // The count sets the size of the array, so a count of 0 gives an empty array,
                    // not null.
                    int intPackageNum = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGECOUNT),intPackageNum));
					ClientPackageInfo[] recClientPackageInfo = new ClientPackageInfo[intPackageNum];
                    for (int i = 0; i < recClientPackageInfo.Length; i++)
                    {
						ClientPackageInfo clientPackageInfo = new ClientPackageInfo();
						// Each record has four fields in a fixed order: package ID, package info,
						// install date as a string, and an int status.
						clientPackageInfo.PackageID = connect.ReadString(Command.IsOldApi);
						clientPackageInfo.PackageInfo = connect.ReadString(Command.IsOldApi);
						clientPackageInfo.InstallDate = connect.ReadString(Command.IsOldApi);
						// ReadEnum is given PackageInstalledStatusKind.Unknown as its fallback
						// value for the status int.
						clientPackageInfo.Installed = (PackageInstalledStatusKind)DataAccessHelper.ReadEnum(typeof(PackageInstalledStatusKind), connect.ReadInt(), PackageInstalledStatusKind.Unknown);
						recClientPackageInfo[i] = clientPackageInfo;
                    }
					((GetClientPackageListCommand)Command).RecClientPackageInfo = recClientPackageInfo;
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }    

    }
}
