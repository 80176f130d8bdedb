/*
 * Lists the images that match a filter of image kind, OS id, package type, start and end time
 * strings, and computer name. Do sends these in a GetImageListCommand and keeps two outputs: the
 * image list, returned by Result, and a list of image names, returned by ImageNameList. Each
 * output is replaced by an empty list, with a warning, when the command returns null, so both are
 * non-null after Do.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to get imageList.
    /// </summary>
    internal class GetImageListOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of GetImageListOperation.
        /// </summary>
        /// <param name="imageType">imageType.</param>
        /// <param name="osID">osID.</param>
        /// <param name="packType">packType.</param>
        /// <param name="start">start.</param>
        /// <param name="end">end.</param>
        /// <param name="computerName">computerName.</param>
        public GetImageListOperation(ImageKind imageType, string osID, int packType, string start, string end, string computerName)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._imageType = imageType;
            this._osID = osID;
            // packType is an int and the time bounds are strings. All of them are passed through
            // without parsing or range checks.
            this._packType = packType;
            this._start = start;
            this._end = end;
            this._computerName = computerName;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            // Sends command.
            GetImageListCommand command = new GetImageListCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendImageType = this._imageType;
            command.SendOSID = this._osID;
            command.SendPackageType = this._packType;
            command.SendStartTime = this._start;
            command.SendEndTime = this._end;
            command.SendComputerName = this._computerName;
            ProtocolProcessor.SendCommand(command);

            // Parse command result.
            if (command.RecImages != null)
            {
                this._result = command.RecImages;
            }
            else
            {
                // An empty list replaces null so that callers can enumerate the result without
                // checking.
                this._result = new List<IImageInfo>();
                // Log trace.
                DpmLog.Trace.WarnFormat("Receive RecImages is null. : {0}.Do", this.GetType().Name);
            }
            // The name list is handled independently: a null name list does not affect the image
            // list, and the reverse.
            if (command.RecImageNameList != null)
            {
                this.imageNameList = command.RecImageNameList;
            }
            else
            {
                this.imageNameList = new List<string>();
                DpmLog.Trace.WarnFormat("Receive imageNameList is null. : {0}.Do", this.GetType().Name);
            }
        }

        public List<string> ImageNameList
        {
            // Null until Do runs. The getter returns the field itself, so callers share the same
            // list.
            get { return imageNameList; }
        }

        public override object Result
        {
            get
            {
                return this._result;
            }
        }

        #endregion

        #region Private members.
        /// <summary>
        ///  Describe imageType
        /// </summary>
        private ImageKind _imageType;
        /// <summary>
        ///  Describe OS ID
        /// </summary>
        private string _osID;
        /// <summary>
        ///  Describe Pack Type
        /// </summary>
        private int _packType;
        /// <summary>
        ///  Describe Start Time
        /// </summary>
        private string _start;
        /// <summary>
        ///  Describe End Time
        /// </summary>
        private string _end;
        /// <summary>
        ///  Describe Computer name
        /// </summary>
        private string _computerName;

        /// <summary>
        /// Stays null until Do has run.
        /// </summary>
        private IList<IImageInfo> _result = null;

        private List<string> imageNameList = null;

        #endregion
    }
}
