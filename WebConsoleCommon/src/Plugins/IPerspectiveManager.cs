/*
 * Contract for holding perspectives by name, tracking the current and default ones, and switching
 * between them by name.
 */
using System.Collections.Generic;

namespace WebConsole.Common.Plugins
{
    public interface IPerspectiveManager
    {
        IDictionary<string, IPerspective> Perspectives { get; }
        string DefaultPerspectiveName { get; set; }

        IPerspective CurrentPerspective { get; set; }

        IPerspective GetPerspective(string name);
        void ChangePerspective(string name);
    }
}
