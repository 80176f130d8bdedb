/*
 * Identifies a client computer by a UUID and MAC address, combined into an ID of the form
 * "uuid:mac", and also carries parameter lists, an image name and a callback ID. One constructor
 * splits an ID at the colon and the other joins the two parts, and both turn null into empty text.
 * ID, UUID and MACAddress are read-only after construction, while the parameter lists start empty
 * and can be replaced.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータ識別子
    /// </summary>
    [System.Serializable]
    public class ComputerIdentifier
    {
        private string id;
        private string macAddress;
        private string uuid;
        private List<String> para;
        private List<String> paraname;
        /// <summary>
        /// No constructor sets imagename or callBackID, so they start as null and 0.
        /// </summary>
        private string imagename;
        private int callBackID;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ID">id</param>
        public ComputerIdentifier(String ID)
        {
            if (ID == null)
            {
                // A null ID becomes ":", the same ID the two-part constructor builds from two
                // nulls, with UUID and MAC address left empty.
                this.id = ":";
                this.uuid = "";
                this.macAddress = "";
            }
            else
            {
                this.id = ID;
                string[] spl = ID.Split(':');
                // Only a split into exactly two pieces fills UUID and MAC. "U1:M1" gives "U1" and
                // "M1". "U1" alone gives one piece and "U1:AA:BB" gives three, so in both cases
                // UUID and MAC stay empty while ID keeps the whole input string.
                if (2 == spl.Length)
                {
                    this.uuid = spl[0];
                    this.macAddress = spl[1];
                }
                else
                {
                    this.uuid = "";
                    this.macAddress = "";
                }
            }
            this.para = new List<String>();
            this.paraname = new List<String>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="UUID">UUID</param>
        /// <param name="macAddr">macアドレス</param>
        public ComputerIdentifier(String UUID, String macAddr)
        {
            if (UUID == null)
            {
                this.uuid = "";
            }
            else
            {
                this.uuid = UUID;
            }
            if (macAddr == null)
            {
                this.macAddress = "";
            }
            else
            {
                this.macAddress = macAddr;
            }
            this.para = new List<String>();
            this.paraname = new List<String>();
            // The ID is built after the null checks, so a null part appears as empty text; for
            // example, (null, "M1") gives ID ":M1".
            this.id = string.Format("{0}:{1}", uuid, macAddress);
        }

        /// <summary>
        ///  ID
        /// </summary>
        public string ID
        {
            get { return this.id; }
        }

        /// <summary>
        ///  MACアドレス
        /// </summary>
        public string MACAddress
        {
            get { return this.macAddress; }
        }

        /// <summary>
        ///  UUID
        /// </summary>
        public string UUID
        {
            get { return this.uuid; }
        }

        /// <summary>
        /// パラメータ。
        /// この変数はSetDpmServerServiceのみで使用される。
        /// COMPUTERコマンドで引数分の配列が生成される。
        /// 引き渡したい情報の種類は、使用側で任意に設定することができるが、設定の順序と参照する順序を一致させること。
        /// 格納順の固定値は無いが、使用する順序によって配列の格納順を固定することを推奨する。
        /// 例えばCOMPUTER=A,B,Cの場合、変数paraには、2次元配列として、[0],[1],[2]が割り当てられる。
        /// </summary>
        public List<String> Para
        {
            get { return this.para; }
            set { this.para = value; }
        }

        /// <summary>
        /// パラメータ名。
        /// この変数はSetDpmServerServiceのみで使用する。
        /// 格納順は固定値である。
        /// 第1引数にUUID、第2引数にMACアドレスを格納する。
        /// e.x.)
        /// ParaName { "UUID", "NIC" }
        /// </summary>
        public List<String> ParaName
        {
            get
            {
                return this.paraname;
            }
            set
            {
                this.paraname = value;
            }
        }

        /// <summary>
        /// 取得対象のDIB情報
        /// </summary>
        public string ImageName
        {
            get { return this.imagename; }
            set { this.imagename = value; }
        }
        /// <summary>
        /// コールバックコマンドに対する受信したためのID
        /// </summary>
        public int CallBackID
        {
            get { return this.callBackID; }
            set { this.callBackID = value; }
        }
    }
}
