/*
 * Declares a parameterless callback type that returns nothing.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    public delegate void ExportErrorDetailDelegate();
}
