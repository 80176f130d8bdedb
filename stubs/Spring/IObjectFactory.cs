/*
 * Stand-in for Spring.NET's Spring.Objects.Factory.IObjectFactory (Spring.Core), reduced to the
 * one member the web console calls: looking an object up by its id.
 */
namespace Spring.Objects.Factory
{
    /// <summary>Gives out the objects a container defines, by id.</summary>
    public interface IObjectFactory
    {
        /// <summary>The object defined under <paramref name="name"/>; throws when none is.</summary>
        object GetObject(string name);
    }
}
