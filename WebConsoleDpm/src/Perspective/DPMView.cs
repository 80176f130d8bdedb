using WebConsole.Common.Plugins;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// DPM console specific <see cref=" DefaultView "/> implementation.
    /// </summary>
    public class DPMView : DefaultView
    {
    }
}
