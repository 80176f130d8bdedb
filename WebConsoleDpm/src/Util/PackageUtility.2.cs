/*
 * Builds SSCTableCell values for package tables from ClientPackageInfo: id, summary, install date
 * and install status cells. A further helper turns a full backup path into a name relative to its
 * backup folder.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;
using log4net;
using System.Globalization;

namespace WebConsole.Dpm.Util
{
	public class PackageUtility
	{
		static ILog logger = DpmLog.WebConsole;

		/// <summary>
		/// The id serves as both the cell text and its sort value. A null package throws
		/// InternalOperationException.ArgumentError, as in CreateSummaryCell, whereas
		/// CreateAppDateCell returns an empty cell instead.
		/// </summary>
		public static SSCTableCell CreatePackageIDCell(ClientPackageInfo packageInfo)
		{
			if (packageInfo == null)
			{
				throw InternalOperationException.ArgumentError;
			}


			string id = packageInfo.PackageID;
			SSCTableCell cell = DPMUtility.CreateTextSortCell(id, id);
			return cell;
		}

		public static SSCTableCell CreateSummaryCell(ClientPackageInfo packageInfo)
		{
			if (packageInfo == null)
			{
				throw InternalOperationException.ArgumentError;
			}
			string text = packageInfo.PackageInfo;
			SSCTableCell cell = SSCTableCell.CreateTextCell(text);
            cell.text = text;

			return cell;
		}

		public static SSCTableCell CreateAppDateCell(ClientPackageInfo packageInfo)
		{
			SSCTableCell cell;
			if (packageInfo == null)
			{
				cell = SSCTableCell.CreateTextCell(string.Empty);
				return cell;
			}

			string installDate = packageInfo.InstallDate;
			if (string.IsNullOrEmpty(installDate))
			{
				cell = SSCTableCell.CreateTextCell(string.Empty);
				return cell;
			}

			DateTime dt;
			// The stored date is first read as exactly yyyyMMdd, then with a general parse. When
			// both fail, or formatting with Text_DateFormat throws, the raw string is shown
			// unchanged.
			if (DateTime.TryParseExact(installDate, "yyyyMMdd", null, DateTimeStyles.AssumeLocal, out dt))
			{
				try
				{
					installDate = dt.ToString(Resources.Messages.Text_DateFormat);
				}
				catch
				{
				}
			}
			else
			{
				logger.WarnFormat("Fail to parse string(yyyyMMdd) to DateTime. InstallDate: {0}", installDate);
				try
				{
					dt = DateTime.Parse(installDate);
					installDate = dt.ToString(Resources.Messages.Text_DateFormat);
				}
				catch
				{
				}
			}

            cell = SSCTableCell.CreateTextCell(installDate);
			
			return cell;
		}

		public static SSCTableCell CreateAppStatusCell(PackageInstalledStatusKind pkgInstalledStatusKind)
		{
			string text = string.Empty;
			switch (pkgInstalledStatusKind)
			{
				case PackageInstalledStatusKind.Applied:
					text = Resources.Messages.Text_PkgStatus_Apply;
					break;
				case PackageInstalledStatusKind.NotApply:
					text = Resources.Messages.Text_PkgStatus_NotApply;
					break;
				case PackageInstalledStatusKind.NotFit:
					text = Resources.Messages.Text_PkgStatus_NotFit;
					break;
				default:
					text = Resources.Messages.Text_PkgStatus_Unkown;
					break;
			}

			SSCTableCell cell = SSCTableCell.CreateTextCell(text);
            cell.text = text;
			// Sorting uses the localized label, so row order follows the displayed text; enum
			// values not listed above show as Text_PkgStatus_Unkown.
			cell.SetSortValue(text);

			return cell;
		}

        public static string GetBackupImageName(string backupFolder, string fullPath)
        {
            // Example: folder C:\Backup with path c:\backup\img\a.img gives img\a.img, because a
            // trailing backslash is added and the prefix match ignores case. A path outside the
            // folder, or an empty argument, comes back unchanged.
            string name = fullPath;
            // 文件夹放置路径最后加上"\"
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(backupFolder))
            {
                if (!backupFolder.EndsWith(@"\"))
                {
                    backupFolder += @"\";
                }
                if (name.StartsWith(backupFolder, StringComparison.OrdinalIgnoreCase))
                {
                    name = name.Remove(0, backupFolder.Length);
                }
            }
            return name;
        }
	}
}
