namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Registration state of a machine, compared with ComputerStatus values.
    /// </summary>
    public enum MachineStatus
    {
        /// <summary>
        /// Not registered (a newly found computer, ComputerStatus.ComNew)
        /// </summary>
        Unregistered = (int)ComputerStatus.ComNew
    }
}
