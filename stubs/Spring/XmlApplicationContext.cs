/*
 * Stand-in for Spring.NET's Spring.Context.Support.XmlApplicationContext (Spring.Core).
 * Reads Spring "objects" XML files and builds the objects they define, by id, on first request:
 *
 *   <objects xmlns="http://www.springframework.net">
 *     <object id="Name" type="Namespace.Class, Assembly" singleton="true|false">
 *       <property name="P" value="text"/>            string, number, bool or enum value
 *       <property name="P" ref="OtherId"/>           another object of this file
 *       <property name="P"><object type=".."/></property>   an inner object
 *       <property name="P"><list><value>a</value><ref object="Id"/></list></property>
 *       <property name="P"><dictionary>
 *           <entry key="k" value="v"/> <entry key="k" value-ref="Id"/> <entry key="k"><ref object="Id"/></entry>
 *       </dictionary></property>
 *     </object>
 *   </objects>
 *
 * A list or dictionary property without a setter is filled through the collection its getter
 * returns. Locations: a file path, "file://path", or "~/path" (relative to the application's
 * base directory, which under ASP.NET is the web application's root). No constructor arguments,
 * factories, AOP or config-section locations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Spring.Context.Support
{
    /// <summary>An object container read from Spring objects XML files.</summary>
    public class XmlApplicationContext : IApplicationContext
    {
        private readonly Dictionary<string, XmlElement> definitions = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, object> singletons = new Dictionary<string, object>();
        private readonly object sync = new object();

        /// <summary>Reads the object definitions of every location.</summary>
        public XmlApplicationContext(params string[] configurationLocations)
        {
            // Only the definitions are read here, and objects are built on the first GetObject for
            // their id; Spring.NET's own context also creates every non-lazy singleton while it is
            // constructed, so there a faulty definition fails at start-up rather than at first
            // use.
            foreach (string location in configurationLocations)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ResolvePath(location));
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.LocalName == "object")
                    {
                        string id = element.GetAttribute("id");
                        if (id.Length == 0)
                        {
                            id = element.GetAttribute("name");
                        }
                        definitions[id] = element;
                    }
                }
            }
        }

        /// <summary>The object defined under <paramref name="name"/>; singletons are built once.</summary>
        public object GetObject(string name)
        {
            lock (sync)
            {
                object result;
                if (singletons.TryGetValue(name, out result))
                {
                    return result;
                }
                XmlElement definition;
                if (name == null || !definitions.TryGetValue(name, out definition))
                {
                    // An unknown or null id gives an InvalidOperationException here, where
                    // Spring.NET throws its own NoSuchObjectDefinitionException.
                    throw new InvalidOperationException("No object named '" + name + "' is defined : Cannot find definition for object [" + name + "]");
                }
                result = Create(definition);
                if (definition.GetAttribute("singleton") != "false" && definition.GetAttribute("scope") != "prototype")
                {
                    singletons[name] = result;
                }
                return result;
            }
        }

        private static string ResolvePath(string location)
        {
            if (location.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                location = location.Substring("file://".Length);
            }
            if (location.StartsWith("~/"))
            {
                location = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, location.Substring(2));
            }
            else if (!Path.IsPathRooted(location))
            {
                location = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, location);
            }
            return location;
        }

        private object Create(XmlElement definition)
        {
            Type type = ResolveType(definition.GetAttribute("type"));
            object instance = Activator.CreateInstance(type);
            foreach (XmlNode node in definition.ChildNodes)
            {
                XmlElement property = node as XmlElement;
                if (property == null || property.LocalName != "property")
                {
                    continue;
                }
                string propertyName = property.GetAttribute("name");
                PropertyInfo info = type.GetProperty(propertyName);
                if (info == null)
                {
                    throw new InvalidOperationException("Type " + type.FullName + " has no property '" + propertyName + "'");
                }
                SetProperty(instance, info, property);
            }
            return instance;
        }

        private void SetProperty(object instance, PropertyInfo info, XmlElement property)
        {
            XmlElement inner = FirstElement(property);
            if (inner != null && (inner.LocalName == "list" || inner.LocalName == "dictionary") && !info.CanWrite)
            {
                // Read-only collection property: fill the collection the object already holds.
                Fill(info.GetValue(instance, null), info.PropertyType, inner);
                return;
            }
            object value = ValueOf(property, info.PropertyType);
            info.SetValue(instance, value, null);
        }

        /// <summary>Value of a property or entry element: value/ref attributes or one child element.</summary>
        private object ValueOf(XmlElement element, Type targetType)
        {
            if (element.HasAttribute("value"))
            {
                return Convert(element.GetAttribute("value"), targetType);
            }
            if (element.HasAttribute("ref"))
            {
                return GetObject(element.GetAttribute("ref"));
            }
            if (element.HasAttribute("value-ref"))
            {
                return GetObject(element.GetAttribute("value-ref"));
            }
            XmlElement child = FirstElement(element);
            if (child == null)
            {
                return Convert(element.InnerText, targetType);
            }
            if (child.LocalName == "list" || child.LocalName == "dictionary")
            {
                object collection = Activator.CreateInstance(ConcreteCollectionType(targetType, child.LocalName));
                Fill(collection, targetType, child);
                return collection;
            }
            return ItemValue(child, targetType);
        }

        private void Fill(object collection, Type declaredType, XmlElement element)
        {
            Type[] args = GenericArguments(collection.GetType(), declaredType);
            if (element.LocalName == "list")
            {
                IList list = (IList)collection;
                Type elementType = args.Length == 1 ? args[0] : typeof(object);
                foreach (XmlNode node in element.ChildNodes)
                {
                    XmlElement item = node as XmlElement;
                    if (item != null)
                    {
                        list.Add(ItemValue(item, elementType));
                    }
                }
            }
            else
            {
                IDictionary dictionary = (IDictionary)collection;
                Type keyType = args.Length == 2 ? args[0] : typeof(object);
                Type valueType = args.Length == 2 ? args[1] : typeof(object);
                foreach (XmlNode node in element.ChildNodes)
                {
                    XmlElement entry = node as XmlElement;
                    if (entry != null && entry.LocalName == "entry")
                    {
                        dictionary[Convert(entry.GetAttribute("key"), keyType)] = ValueOf(entry, valueType);
                    }
                }
            }
        }

        /// <summary>Value of one element (&lt;value&gt;, &lt;ref&gt;, &lt;object&gt;, &lt;null/&gt;) in a list or property.</summary>
        private object ItemValue(XmlElement item, Type elementType)
        {
            switch (item.LocalName)
            {
                case "value":
                    return Convert(item.InnerText, elementType);
                case "ref":
                    return GetObject(item.HasAttribute("object") ? item.GetAttribute("object") : item.GetAttribute("local"));
                case "object":
                    return Create(item);
                case "null":
                    return null;
                default:
                    throw new InvalidOperationException("Unsupported element <" + item.LocalName + ">");
            }
        }

        private static Type[] GenericArguments(Type concrete, Type declared)
        {
            foreach (Type t in new Type[] { declared, concrete })
            {
                if (t.IsGenericType)
                {
                    return t.GetGenericArguments();
                }
                foreach (Type i in t.GetInterfaces())
                {
                    if (i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IDictionary<,>) || i.GetGenericTypeDefinition() == typeof(IList<>)))
                    {
                        return i.GetGenericArguments();
                    }
                }
            }
            return Type.EmptyTypes;
        }

        private static Type ConcreteCollectionType(Type declared, string kind)
        {
            if (!declared.IsInterface && !declared.IsAbstract)
            {
                return declared;
            }
            if (declared.IsGenericType)
            {
                Type[] args = declared.GetGenericArguments();
                return kind == "list" ? typeof(List<>).MakeGenericType(args) : typeof(Dictionary<,>).MakeGenericType(args);
            }
            return kind == "list" ? typeof(ArrayList) : typeof(Hashtable);
        }

        private static object Convert(string text, Type targetType)
        {
            if (targetType == typeof(string) || targetType == typeof(object))
            {
                return text;
            }
            if (targetType.IsEnum)
            {
                return Enum.Parse(targetType, text.Trim(), true);
            }
            return TypeDescriptor.GetConverter(targetType).ConvertFromString(null, CultureInfo.InvariantCulture, text.Trim());
        }

        private static XmlElement FirstElement(XmlElement parent)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>"Namespace.Class, Assembly" or a plain class name found in a loaded assembly.</summary>
        private static Type ResolveType(string typeName)
        {
            // Type aliases that Spring.NET resolves itself, such as int or string, are not known
            // here: they resolve only when Type.GetType or a loaded assembly finds a type under
            // that exact name.
            Type type = Type.GetType(typeName, false);
            if (type != null)
            {
                return type;
            }
            string plainName = typeName.Split(',')[0].Trim();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(plainName, false);
                if (type != null)
                {
                    return type;
                }
            }
            throw new InvalidOperationException("Cannot resolve type [" + typeName + "]");
        }
    }
}
