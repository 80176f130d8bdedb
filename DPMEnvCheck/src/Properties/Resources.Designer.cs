/*
 * Resource class of the embedded DPMEnvCheck.Properties.Resources (Resources.resx).
 * Program.GetMessageString opens those resources through this class's assembly and reads
 * every text by key, so the class exposes no members of its own.
 */
namespace DPMEnvCheck.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        internal Resources()
        {
        }
    }
}
