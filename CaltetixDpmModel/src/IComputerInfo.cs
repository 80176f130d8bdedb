using System;


namespace Caltetix.Dpm.Model
{
    ///<summary>コンピュータ情報インタフェイスを定義します。</summary>
    public interface IComputerInfo
    {
        ///<summary>コンピュータ情報を取得または設定します。</summary>        
        IMachineInfo MachineInfo { get; set; }

        ///<summary>シナリオ番号を取得または設定します。</summary>
        Int32 ScenarioSchedule { get; set; }

        ///<summary>予約時間を取得または設定します。</summary>
        String ScheduleTime { get; set; }

        ///<summary>シナリオ進行表記を取得または設定します。</summary>
        ScenarioProgressInfo ScenarioProgress { get; set; }

        ///<summary>シナリオ配布マシともに反映するを取得または設定します。</summary>
        Boolean ComputerSchedule { get; set; }

        ///<summary>予約いっぱいか設定を取得または設定します。</summary>        
        Boolean Timing { get; set; }

        ///<summary>実行時間を取得または設定します。</summary>
        ExecutionTime ExecutionTime { get; set; }

        /// <summary>実行曜日を取得または設定します。 </summary>
        WeekDay WeekDay { get; set; }

        /// <summary>コンピュータファイルインフォを取得または設定します。 </summary>
        IComputerFileInfo ComputerFileInfo { get; set; }
    }
}
