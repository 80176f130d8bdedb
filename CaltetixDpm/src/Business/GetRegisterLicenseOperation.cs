/*
 * Fetches the registered licenses together with a license count and a computer count. It exposes
 * the licenses as Result and the counts as properties. It needs no update lock ID and accepts
 * callers whose permission bits fit within 28.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// Has no access modifier, so the class is internal by default like the others.
    /// </summary>
    class GetRegisterLicenseOperation : Operation
    {
        private LicenseInfo[] _result;
        private int licenseCount;
        private int computerCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetRegisterLicenseOperation()
        {
            this.ExecutePermissions = 28;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetRegisterLicenseCommand cmd = new GetRegisterLicenseCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            this.ProtocolProcessor.SendCommand(cmd);

            if (cmd.RecLicenseInfo != null)
            {
                _result = cmd.RecLicenseInfo;
                // The counts are updated only when licenses came back. Otherwise they keep their
                // earlier values, which are 0 on a new instance.
                licenseCount = cmd.LicenseCount;
                computerCount = cmd.ComputerCount;
            }
            else
            {
                // An empty array rather than null, so callers can iterate without a null check.
                _result = new LicenseInfo[0];
                DpmLog.Trace.WarnFormat("Receive RecLicenseInfo is null. : {0}.Do", this.GetType().Name);
            }
        }

        /// <summary>
        /// ライセンス数
        /// </summary>
        public int LicenseCount
        {
            get { return licenseCount; }
            // Public setters let callers overwrite the counts, and Do replaces them on its next
            // reply that contains licenses.
            set { licenseCount = value; }
        }

        /// <summary>
        /// コンピュータ数
        /// </summary>
        public int ComputerCount
        {
            get { return computerCount; }
            set { computerCount = value; }
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            get { return _result; }
        }
    }
}
