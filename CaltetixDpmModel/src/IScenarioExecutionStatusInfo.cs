using System;

namespace Caltetix.Dpm.Model
{
    ///<summary>シナリオ実行状態情報を定義します。</summary>
    public interface IScenarioExecutionStatusInfo
    {
        ///<summary>ユニークIdを取得または設定します。</summary>
        string UUID { get; set; }

        ///<summary>マックアドレスを取得または設定します。</summary>
        string MacAddress { get; set; }

        ///<summary>エラーコードを取得または設定します。</summary>
        Int32 ErrorCode { get; set; }

        ///<summary>エラーメッセージを取得または設定します。</summary>
        string ErrorMessage { get; set; }

        ///<summary>シナリオ名を取得または設定します。</summary>
        string ScenarioName { get; set; }

        ///<summary>実行状態を取得または設定します。</summary>
        ScenarioOldStatus OldStatus { get; set; }

        ///<summary>状態を取得または設定します。</summary>        
        ScenarioStatus Status { get; set; }

        ///<summary>パッケージフェイズのシナリオカレントファイル番号を取得または設定します。</summary>
        Int32 ScenarioPhaseCur { get; set; }

        ///<summary>ファイル番号情報を取得または設定します。</summary>
        Int32 ScenarioPhaseAll { get; set; }

        ///<summary>パッケージシナリオの現在の場所ファイル番号を取得または設定します。</summary>
        Int32 ScenarioCur { get; set; }

        ///<summary>パッケージシナリオの全部ファイル番号を取得または設定します。</summary>
        Int32 ScenarioAll { get; set; }

        ///<summary>ファイル転送メッセージを取得または設定します。</summary>
        string PackageMessage { get; set; }

        ///<summary>ファイル転送結果を取得または設定します。</summary>        
        Int32 FileResult { get; set; }

        ///<summary>ファイル転送状態を取得または設定します。</summary>        
        Int32 FileStatus { get; set; }

        ///<summary>ファイル転送メッセージを取得または設定します。</summary>        
        string FileResultMessage { get; set; }

        ///<summary>イメージ名を取得または設定します。</summary>       
        string ImageName { get; set; }

        ///<summary>ファイル転送時の実行結果を取得または設定します。</summary>        
        string FileExecuteResult { get; set; }
    }
}
