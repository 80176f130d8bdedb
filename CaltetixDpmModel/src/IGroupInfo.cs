using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>グループ情報インタフェイスを定義します。</summary>
    public interface IGroupInfo : IComparable
    {
        /// <summary>通知時間変更情報を取得または設定します。</summary>
        AutoUpdateTimeSetting AUTimeSettingInfo { get; set; }
        /// <summary>直下のサブグループ数を取得または設定します。</summary>
        Int32 DirectSubGrpCount { get; set; }
        /// <summary>全てのサブグループ数を取得または設定します。</summary>
        Int32 AllSubGrpCount { get; set; }
        /// <summary>直下のコンピュータ数を取得または設定します。</summary>
        Int32 DirectCMPCount { get; set; }
        /// <summary>全てのコンピュータ数を取得または設定します。</summary>
        Int32 AllCMPCount { get; set; }
        /// <summary>デフォルトゲートウェイIPアドレスを取得または設定します。</summary>
        string DefaultGateway { get; set; }
        /// <summary>グループ名を取得または設定します。</summary>
        string Name { get; set; }

        /// <summary>グループIDを取得または設定します。</summary>
        string Id { get; set; }
        /// <summary>親グループ名を取得または設定します。</summary>
        string ParentGroupName { get; set; }
        /// <summary>親グループIDを取得または設定します。</summary>
        string ParentGroupId { get; set; }
        /// <summary>電源管理対象 グループ設定:Power On/Off を行う の場合は True ,行わない の場合は False を取得または設定します。</summary>
        bool Network { get; set; }
        /// <summary>サブネットマスクを取得または設定します。</summary>
        string SubnetMask { get; set; }
    }
}
