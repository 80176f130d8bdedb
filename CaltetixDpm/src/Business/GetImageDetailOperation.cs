/*
 * Fetches the details of one image, chosen by image kind and name, with a flag that asks for disk
 * information. Do sends a GetImageDetailCommand and keeps the IImageInfo it returns. A null reply
 * is raised as an InternalOperationException with NotFoundObject, rather than falling back to an
 * empty object.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to get image info for display.
    /// </summary>
    internal class GetImageDetailOperation : Operation
    {
        #region Constructor

        /// <summary>
        ///  Constructor of GetImageDetailOperation.
        /// </summary>
        /// <param name="imageType">imageType.</param>
        /// <param name="imageName">imageName.</param>
        /// <param name="forDiskInfo">forDiskInfo.</param>
        public GetImageDetailOperation(ImageKind imageType, string imageName, bool forDiskInfo)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._imageType = imageType;
            this._imageName = imageName;
            this._forDiskInfo = forDiskInfo;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            // Sends command.
            GetImageDetailCommand command = new GetImageDetailCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendImageType = this._imageType;
            command.SendImageName = this._imageName;
            // forDiskInfo is forwarded as is, so this one class serves requests both with and
            // without disk information.
            command.SendForDiskInfo = this._forDiskInfo;
            ProtocolProcessor.SendCommand(command);

            // Parse command result.
            if (command.RecImage != null)
            {
                this._result = command.RecImage;
            }
            else
            {
                // Log trace.
                DpmLog.Trace.WarnFormat("Receive RecImage is null. : {0}.Do", this.GetType().Name);
                // Throwing leaves _result null, so Result returns null to a caller that catches
                // this.
                throw new InternalOperationException((int)ErrorCode.NotFoundObject);
            }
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

        private ImageKind _imageType;
        private string _imageName;
        private bool _forDiskInfo;
        private IImageInfo _result = null;

        #endregion
    }
}
