/*
 * Asks the manager to create an image from a creation type and an untyped data object. It is a
 * mutating request that needs the update lock ID and permission bits within 12.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///CreateImageOperationクラス
    /// </summary>
    internal class CreateImageOperation : Operation
    {
        CreateType _CreateType;
        object _data;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="CreateType">作成タイプ</param>
        /// <param name="Data">データ</param>
        public CreateImageOperation(CreateType CreateType, object Data)
        {
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = Permissions.Administrator | Permissions.PowerUser;
            this._CreateType = CreateType;
            // Kept as object with no type check here; what it must hold depends on CreateType.
            this._data = Data;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            CreateImageCommand cmd = new CreateImageCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.CreateType = _CreateType;
            cmd.Data = _data;
            this.ProtocolProcessor.SendCommand(cmd);
        }
    }
}
