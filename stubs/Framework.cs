// Stand-in for the host's framework: settings kept in an XML file, and the log.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PRIRONOR.Framework.Configuration;

namespace PRIRONOR.Framework.Configuration
{
    /// <summary>
    /// The section of the config file that holds the settings class's element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigSectionNameAttribute : Attribute
    {
        public ConfigSectionNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigElementNameAttribute : Attribute
    {
        public ConfigElementNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A property kept in the config file, as an attribute of the settings element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigPropertyAttribute : Attribute
    {
    }
}

namespace MT.Framework.Configuration
{
    /// <summary>
    /// Keeps settings as &lt;configuration&gt;&lt;Section&gt;&lt;Element Property="value" /&gt;.
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>
        /// A file or element that isn't there gives a new T with its defaults.
        /// </summary>
        public static T ReadConfig<T>(string file) where T : new()
        {
            T settings = new T();
            XElement element = File.Exists(file) ? FindElement(XDocument.Load(file), typeof(T), false) : null;
            if (element == null)
                return settings;
            foreach (PropertyInfo property in ConfigProperties(typeof(T)))
            {
                XAttribute value = element.Attribute(property.Name);
                if (value != null)
                    property.SetValue(settings, Convert.ChangeType(value.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
            }
            return settings;
        }

        /// <summary>
        /// Writes what the object's own type declares, so a subclass passed as T keeps its properties.
        /// </summary>
        public static void WriteConfig<T>(string file, T settings)
        {
            Type type = settings.GetType();
            XDocument document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("configuration"));
            XElement element = FindElement(document, type, true);
            foreach (PropertyInfo property in ConfigProperties(type))
                element.SetAttributeValue(property.Name, Convert.ToString(property.GetValue(settings, null), CultureInfo.InvariantCulture));
            document.Save(file);
        }

        private static PropertyInfo[] ConfigProperties(Type type)
        {
            return type.GetProperties().Where(p => p.IsDefined(typeof(ConfigPropertyAttribute), true)).ToArray();
        }

        private static XElement FindElement(XDocument document, Type type, bool create)
        {
            string sectionName = ((ConfigSectionNameAttribute)Attribute.GetCustomAttribute(type, typeof(ConfigSectionNameAttribute))).Name;
            string elementName = ((ConfigElementNameAttribute)Attribute.GetCustomAttribute(type, typeof(ConfigElementNameAttribute))).Name;
            XElement section = document.Root.Element(sectionName);
            if (section == null && create)
                document.Root.Add(section = new XElement(sectionName));
            XElement element = section == null ? null : section.Element(elementName);
            if (element == null && create)
                section.Add(element = new XElement(elementName));
            return element;
        }
    }
}

namespace MT.Framework.LogManager
{
    public enum LogLevel
    {
        Error
    }

    public static class DorvaRio
    {
        /// <summary>
        /// Writes the line to standard error.
        /// </summary>
        public static void WriteLog(string message, Exception exception, LogLevel level)
        {
            Console.Error.WriteLine("{0}: {1} ({2})", level, message, exception == null ? "" : exception.GetType().Name);
        }
    }
}
