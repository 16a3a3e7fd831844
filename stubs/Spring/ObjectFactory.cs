// Stand-in for Spring.NET (Spring.Core), which no registry serves: only what the program calls.
// The object definitions come from the application's configuration section "spring/objects":
//   <object id="X" type="Namespace.Type, Assembly" singleton="true|false">
//     <constructor-arg ref="OtherObject"/> <constructor-arg value="text"/>
//   </object>
// Objects are created by reflection, their constructor arguments in the order written.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Spring.Objects.Factory
{
    public interface IObjectFactory
    {
        object GetObject(string name);
    }
}

namespace Spring.Context
{
    public interface IApplicationContext : Spring.Objects.Factory.IObjectFactory
    {
    }
}

namespace Spring.Context.Support
{
    /// <summary>Hands the "spring/objects" section of the configuration file to the context as XML.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    public static class ContextRegistry
    {
        private static readonly object _lock = new object();
        private static IApplicationContext _context;

        public static IApplicationContext GetContext()
        {
            lock (_lock)
            {
                if (_context == null)
                {
                    // Spring.NET's ContextRegistry builds its context from the spring/context
                    // section, which names resources to load; this stub reads the object
                    // definitions straight from spring/objects.
                    XmlNode section = ConfigurationManager.GetSection("spring/objects") as XmlNode;
                    if (section == null)
                        throw new ConfigurationErrorsException("No se encontró la sección de configuración spring/objects.");
                    _context = new XmlApplicationContext(section);
                }
                return _context;
            }
        }
    }

    public class XmlApplicationContext : IApplicationContext
    {
        private readonly Dictionary<string, XmlElement> _definitions = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();

        public XmlApplicationContext(XmlNode objects)
        {
            foreach (XmlElement definition in objects.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "object"))
                _definitions[definition.GetAttribute("id")] = definition;
        }

        public object GetObject(string name)
        {
            XmlElement definition;
            if (!_definitions.TryGetValue(name, out definition))
                throw new ConfigurationErrorsException("No hay un objeto '" + name + "' definido en spring/objects.");
            bool singleton = definition.GetAttribute("singleton") != "false";
            lock (_singletons)
            {
                object instance;
                if (singleton && _singletons.TryGetValue(name, out instance))
                    return instance;
                instance = Create(definition);
                if (singleton)
                    _singletons[name] = instance;
                return instance;
            }
        }

        private object Create(XmlElement definition)
        {
            Type type = Type.GetType(definition.GetAttribute("type"), true);
            object[] args = definition.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "constructor-arg")
                .Select(e => e.HasAttribute("ref") ? GetObject(e.GetAttribute("ref")) : (object)e.GetAttribute("value"))
                .ToArray();
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                ParameterInfo[] parameters = ctor.GetParameters();
                // A constructor is chosen only if each parameter type accepts its argument exactly
                // as given, so text from a value attribute fits only a string parameter;
                // Spring.NET converts value text to the parameter type.
                if (parameters.Length == args.Length &&
                    parameters.Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok))
                    return ctor.Invoke(args);
            }
            throw new ConfigurationErrorsException("El tipo " + type.FullName + " no tiene un constructor para los argumentos de '" + definition.GetAttribute("id") + "'.");
        }
    }
}
