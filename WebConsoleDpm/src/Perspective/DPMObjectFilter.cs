using WebConsole.Common.Plugins;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// DPM object filter
    /// </summary>
    public class DPMObjectFilter : IObjectFilter
    {
        #region IObjectFilter メンバ

        /// <summary>
        /// do filter
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns></returns>
        public bool IsFiltered(object obj)
        {
            return false;
        }

        #endregion
    }
}
