/*
 * Old-API request (GetAllComputerProperty) that sends no parameters and receives every computer's
 * properties as a list of IComputerInfo, held by reference.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータのプロパティを全て取得する
    /// </summary>
    public class GetAllComputerPropertyCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAllComputerPropertyCommand()
        {
            SendRequestID = GetAllComputerProperty;
            IsOldApi = true;
            SendRequestType = 0;
        }
        /// <summary>
        /// コンピュータのリスト
        /// </summary>
        private IList<Caltetix.Dpm.Model.IComputerInfo> recComputerInfoList;

        /// <summary>
        /// Null until a result is assigned, so check it before iterating.
        /// </summary>
        public IList<Caltetix.Dpm.Model.IComputerInfo> RecComputerInfoList
        {
            get { return recComputerInfoList; }
            set { recComputerInfoList = value; }
        }

    }
}
