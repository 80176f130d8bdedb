/*
 * Groups two int switches, MagicPacket and WakeOnLan, with ExecCount, the number of automatic
 * delivery runs, in a mutable serializable struct. The switches are ints rather than bools and
 * nothing here limits their values, so the code that fills them decides which numbers stand for on
 * and off.
 */
using System;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// wakeonlanパケットの強制送信の構造体
    /// </summary>
    [Serializable]
    public struct WakeOnLanInfo
    {
        private int magicPacket;
        private int wakeOnLan;
        private int execCount;

        /// <summary>
        /// マジックパケットを使用するか
        /// </summary>
        public int MagicPacket
        {
            get { return this.magicPacket; }
            set { this.magicPacket = value; }
        }

        /// <summary>
        /// wake on lanを使用するか
        /// </summary>
        public int WakeOnLan
        {
            get { return this.wakeOnLan; }
            set { this.wakeOnLan = value; }
        }

        /// <summary>
        /// 自動配信処理の自動実行の回数
        /// </summary>
        public int ExecCount
        {
            get { return this.execCount; }
            set { this.execCount = value; }
        }
    }
}
