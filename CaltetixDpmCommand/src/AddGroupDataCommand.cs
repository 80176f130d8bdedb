/*
 * Old-API request (AddGroupData) that registers one computer group described by SendGroupInfo.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータグループを新規登録する
    /// </summary>
    public class AddGroupDataCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public AddGroupDataCommand()
        {
            SendRequestID = AddGroupData;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// グループデータ
        /// </summary>
        private IGroupInfo sendGroupInfo = (IGroupInfo)ResourceFactory.CreateObject(typeof(IGroupInfo));

        /// <summary>
        /// The group object is built by ResourceFactory when the command is constructed, so callers
        /// can fill its fields in place instead of assigning a new object.
        /// </summary>
        public IGroupInfo SendGroupInfo
        {
            get { return sendGroupInfo; }
            set { sendGroupInfo = value; }
        }
    }
}
