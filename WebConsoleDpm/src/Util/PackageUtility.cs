/*
 * Builds the cells of package tables and trims backup image paths. The cell builders take a
 * ClientPackageInfo or a status value and return one SSCTableCell each: package ID, summary,
 * install date and applied status. Null input throws in the ID and summary builders but gives a
 * blank cell in the date builder. GetBackupImageName strips a backup root folder from a full image
 * path.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Collections.Generic;

using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;


using log4net;
using System.Globalization;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Summary description for PackageUtility
    /// </summary>
    public class PackageUtility
    {
        private static ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        #region "create column for table"

        /// <summary>
        /// create column for package id
        /// </summary>
        /// <param name="packageInfo">ClientPackageInfo</param>
        /// <returns>SSCTableCell</returns>
        public static SSCTableCell CreatePackageIDCell(
            ClientPackageInfo packageInfo)
        {
            // Null input throws the shared argument error instead of producing a blank cell.
            if (packageInfo == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            string pkgId = packageInfo.PackageID;
            return DPMUtility.CreateTextSortCell(pkgId, pkgId);
        }

        /// <summary>
        /// create column for package summary
        /// </summary>
        /// <param name="packageInfo">ClientPackageInfo</param>
        /// <returns>SSCTableCell</returns>
        public static SSCTableCell CreateSummaryCell(
            ClientPackageInfo packageInfo)
        {
            if (packageInfo == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            //
            // Get summary and make cell
            //
            string summary = packageInfo.PackageInfo;
            // The cell shows PackageInfo, not the ID, and carries no separate sort value here.
            SSCTableCell cell = SSCTableCell.CreateTextCell(summary);

            // If the name is too long, the height of the column may be changed.
            cell.text = summary;

            return cell;
        }

        /// <summary>
        /// Create Install Cell
        /// </summary>
        /// <param name="packageInfo">Pakcage information</param>
        /// <returns>SSCTableCell</returns>
        public static SSCTableCell CreateAppDateCell(
            ClientPackageInfo packageInfo)
        {
            SSCTableCell cell;

            if (packageInfo == null)
            {
                cell = SSCTableCell.CreateTextCell(string.Empty);
            }
            else
            {
                string installedDateString = packageInfo.InstallDate;

                // An empty or null install date means the package is not installed and gives a
                // blank cell.
                if (string.IsNullOrEmpty(installedDateString))
                {
                    // Not installed
                    cell = SSCTableCell.CreateTextCell(string.Empty);
                }
                else
                {
                    DateTime installedDate;
                    // Dates stored as yyyyMMdd are reformatted with the localized Text_DateFormat
                    // pattern; if formatting throws, the raw string is shown.
                    if (DateTime.TryParseExact(installedDateString, "yyyyMMdd", null, System.Globalization.DateTimeStyles.AssumeLocal, out installedDate))
                    {
                        try
                        {
                            installedDateString = installedDate.ToString(Resources.Messages.Text_DateFormat);
                        }
                        catch { }
                    }
                    else
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.WarnFormat("Fail to parse string(yyyyMMdd) to DateTime. InstallDate: {0}", installedDateString);
                        }
                        // Other formats are logged, then tried with DateTime.Parse under the
                        // thread's culture; if that also fails, the raw string is shown unchanged.
                        try
                        {
                            installedDate = DateTime.Parse(installedDateString);
                            installedDateString = installedDate.ToString(Resources.Messages.Text_DateFormat);
                        }
                        catch { }
                    }

                    cell = SSCTableCell.CreateTextCell(installedDateString);
                }
            }

            return cell;
        }

        public static SSCTableCell CreateAppStatusCell(PackageInstalledStatusKind pkgInstalledStatusKind)
        {
            string strCell = string.Empty;

            // Applied, NotApplied and NotFit get their own localized text; any other value shows
            // the unknown text.
            switch (pkgInstalledStatusKind)
            {
                case PackageInstalledStatusKind.Applied:
                    strCell = Resources.Messages.Text_PkgStatus_Apply;//"Applied"
                    break;

                case PackageInstalledStatusKind.NotApplied:
                    strCell = Resources.Messages.Text_PkgStatus_NotApply;// "Not Applied"
                    break;

                case PackageInstalledStatusKind.NotFit:
                    strCell = Resources.Messages.Text_PkgStatus_NotFit;// "Not fit to applied environment"
                    break;

                default:
                    strCell = Resources.Messages.Text_PkgStatus_Unkown;//"unknown"
                    break;

            }

            SSCTableCell cell = SSCTableCell.CreateTextCell(strCell);
            cell.text = strCell;
            // Sorting uses the localized label, so rows sort by the text shown in the user's
            // language.
            cell.SetSortValue(strCell);

            return cell;
        }

        #endregion

        #region public method

        /// <summary>
        /// Get backup image name excepted root path.
        /// </summary>
        /// <param name="backupFolder">Root path, ex. "\\server\D$\Image"</param>
        /// <param name="fullPath">Backup image full path. ex. \\server\D$\Image\BackupImage\TEST_20091202_001.bkp</param>
        /// <returns>Image name, ex. BackupImage\TEST_20091228_001.bkp</returns>
        public static String GetBackupImageName(String backupFolder, String fullPath)
        {
            String result = fullPath;

            // A null or empty path or folder returns fullPath unchanged.
            if (string.IsNullOrEmpty(result) == false && string.IsNullOrEmpty(backupFolder) == false)
            {
                // Add separator at last of folder string.
                if (backupFolder.EndsWith(@"\") == false)
                {
                    // The added separator keeps a folder like D:\Image from matching D:\Image2\x.
                    backupFolder += @"\";
                }

                // The match ignores case, so for D:\Image and d:\image\Sub\A.bkp the result is
                // Sub\A.bkp; a path outside the folder is returned unchanged.
                if (result.StartsWith(backupFolder, StringComparison.OrdinalIgnoreCase))
                {
                    // Remove folder string.
                    result = result.Remove(0, backupFolder.Length);
                }
            }

            return result;

        }
        #endregion
    }
}
