/*
 * Carries one operation's outcome as an error record, a result kind and a return object.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 処理結果
    /// </summary>
    public class OperateResult
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperateResult()
        {
            // A new result starts as OK with error code 0 and an empty message, so it reports
            // success until a caller overwrites Error and Return.
            errorInfo = new ErrorInfo(0, "");
            operateResultKind = OperateResultKind.OK;
            // Target starts as a plain Object rather than null; the setter can still store null.
            target = new Object();
        }

        private ErrorInfo errorInfo;

        /// <summary>
        /// エラー情報
        /// </summary>
        public ErrorInfo Error
        {
            get { return errorInfo; }
            set { errorInfo = value; }
        }

        private OperateResultKind operateResultKind;

        /// <summary>
        /// 処理結果種別
        /// </summary>
        public OperateResultKind Return
        {
            get { return operateResultKind; }
            set { operateResultKind = value; }
        }

        private Object target;

        /// <summary>
        /// 戻り値Object
        /// </summary>
        /// <remarks>
        /// データが不要の場合は、Object型の空オブジェクトを設定する
        /// </remarks>
        public Object Target
        {
            get { return target; }
            set { target = value; }
        }
    }

}
