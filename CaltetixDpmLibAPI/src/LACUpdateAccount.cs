/*
 * Changes a user's password after checking the old one. Recv reads the user name, the old password
 * and the new password, in that order. Exec loads the stored account and rejects a wrong old
 * password; otherwise it sends an account record carrying the new password to UpdatePassword. Send
 * then writes the result code.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// ユーザパスワード更新時のコンポーネント
    /// </summary>
    public class LACUpdateAccount : LibAPICmd
    {
        private IAccountInfo _user;
        private string _oldPsw;
        private int _webResult;

        /// <summary>
        /// 通信トンネルから引数を取得する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                // The object that receives the name and the new password comes from
                // ResourceFactory. The old password is kept apart in _oldPsw because it is only
                // compared, never put into the record.
                _user = (IAccountInfo)ResourceFactory.CreateObject(typeof(IAccountInfo));
                _user.UserName = ConnTunnel.ReadUTF8();
                _oldPsw = ConnTunnel.ReadUTF8();
                _user.Password = ConnTunnel.ReadUTF8();
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 引数を基に、パラメータチェックを行い、処理を実行する
        /// </summary>
        public override void Exec()
        {
           DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            
            IAccountInfo temp = DpmAPIManager.GetAPI(this.SessionID).Auth.GetAccount(_user.UserName);
            // string.Equals is an ordinal, case-sensitive comparison, so "Abc" against a stored
            // "abc" fails and takes the error path.
            if (!temp.Password.Equals(_oldPsw))
            {
                InternalOperationException ex = new InternalOperationException(DpmWebErrorCode.ERR_PASSWORD_INVALID);
                DpmLog.LibAPI.Error(Convert.ToString(ex.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ex.Error.Message);
                // Throwing here leaves _webResult unset, and UpdatePassword is never called.
                throw ex;
            }
            // Copying these four fields from the stored account means the record passed to
            // UpdatePassword carries the account's authority, description, ID and built-in flag
            // rather than the defaults of a freshly created object.
            _user.Authority = temp.Authority;
            _user.Description = temp.Description;
            _user.ID = temp.ID;
            _user.IsBuiltinUser = temp.IsBuiltinUser;
            DpmAPIManager.GetAPI(this.SessionID).Auth.UpdatePassword(_user);
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 返い値を通信チャンネルに設定する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

    }
}
