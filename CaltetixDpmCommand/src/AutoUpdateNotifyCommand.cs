/*
 * New-API request (APIREQ_AUPackageUpateExecute) that runs automatic package updates.
 * SendgroupSelect flags group-based targeting: SendGroupId with SendReflectSign names the group,
 * and SendComputers lists individual computers. None of the inputs has a default, so the list and
 * group ID start unset.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// フォルダにパケジに関しての自動更新を実行する
    /// </summary>
    public class AutoUpdateNotifyCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public AutoUpdateNotifyCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_AUPackageUpateExecute;
        }
        /// <summary>
        /// 指定グループ
        /// </summary>
        private bool _groupSelect;

        public bool SendgroupSelect
        {
            get { return _groupSelect; }
            set { _groupSelect = value; }
        }
     
        /// <summary>
        /// コンピュータ一覧
        /// </summary>
        private List<ComputerIdentifier> _computers;

        /// <summary>
        /// Holds the caller's list by reference, so editing that list after assigning it changes
        /// what this command carries.
        /// </summary>
        public List<ComputerIdentifier> SendComputers
        {
            get { return _computers; }
            set { _computers = value; }
        }
 
        /// <summary>
        /// 要求対象グループＩＤ
        /// </summary>
        private string _groupId;

        public string SendGroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        /// <summary>
        /// 下位グループへの反映の有無
        /// </summary>
        private ReflectSign _reflectSign;

        public ReflectSign SendReflectSign
        {
            get { return _reflectSign; }
            set { _reflectSign = value; }
        }
    }
}
