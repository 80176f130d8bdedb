using System;

namespace Caltetix.Dpm.Model
{
    ///<summary>集計数値情報を定義します。</summary>
    public interface ISummaryCountInfo
    {
        ///<summary>コンピュータ数を取得または設定します。</summary>
        Int32 ComputerCount { get; set; }

        ///<summary>シナリオ数を取得または設定します。</summary>
        Int32 ScenarioCount { get; set; }

        ///<summary>イメージ数を取得または設定します。</summary>
        Int32 ImageCount { get; set; }

        ///<summary>実行中コンピュータ数を取得または設定します。</summary>
        Int32 ExecutingComputerCount { get; set; }

        ///<summary>エラーコンピュータ数を取得または設定します。</summary>
        Int32 ErrorComputerCount { get; set; }

        ///<summary>中断コンピュータを取得または設定します。</summary>
        Int32 InterruptComputerCount { get; set; }

        ///<summary>パッケージイメージ数を取得または設定します。</summary>
        Int32 PackageImageCount { get; set; }

        ///<summary>バックアップイメージ数を取得または設定します。</summary>
        Int32 BackupImageCount { get; set; }

        ///<summary>HWイメージ数を取得または設定します。</summary>
        Int32 HWImageCount { get; set; }

        ///<summary>OSイメージ数を取得または設定します。</summary>
        Int32 OSImageCount { get; set; }
    }
}
