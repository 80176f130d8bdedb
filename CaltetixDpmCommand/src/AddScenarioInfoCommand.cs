/*
 * New-API request (APIREQ_AddScenario) that carries one scenario to add. The scenario object is
 * built by ResourceFactory at construction, so callers fill it in place instead of assigning a new
 * one.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{

    /// <summary>
    /// AddScenarioInfoRequest
    /// </summary>
    public class AddScenarioInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// Ins Command
        /// </summary>
        public AddScenarioInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_AddScenario;
        }


        private IScenarioInfo sendScenarioInfo = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));

        public IScenarioInfo SendSceanrioInfo
        {
            get { return sendScenarioInfo; }
            set { sendScenarioInfo = value; }
        }
    }
}
