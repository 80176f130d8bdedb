/*
 * Stand-in for Spring.NET's Spring.Context.IApplicationContext (Spring.Core): the web console
 * keeps one in application state and asks it for objects by id.
 */
using Spring.Objects.Factory;

namespace Spring.Context
{
    /// <summary>An object container built from configuration.</summary>
    public interface IApplicationContext : IObjectFactory
    {
    }
}
