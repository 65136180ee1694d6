// Stand-in for the .NET Framework's System.Management (WMI), which Mono leaves unimplemented.
// Instances come from the XML file that the WMI_XML environment variable names: each child
// element of the root is one instance of the class it is named after, each attribute one
// property ("True"/"False" become bool, everything else stays a string).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementScope
    {
        public ManagementScope(string path) { }

        /// <summary>
        /// Connect does nothing here, while WMI's Connect binds the scope to its namespace and
        /// throws when it cannot.
        /// </summary>
        public void Connect() { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }

        public string QueryString { get; }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query) { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(string query) : this(new ObjectQuery(query)) { }

        public ManagementObjectSearcher(ObjectQuery query) { this.query = query; }

        /// <summary>
        /// The scope is ignored, so every searcher reads the one machine that WMI_XML names.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(query) { }

        public ManagementObjectCollection Get()
        {
            // Only the class name after FROM is used, and any WHERE clause is ignored, so every
            // instance of that class comes back, while WMI returns only the instances that meet
            // the condition. A query with no FROM gives an empty class name.
            Match m = Regex.Match(query.QueryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            return Machine.Instances(m.Success ? m.Groups[1].Value : "");
        }

        public void Dispose() { }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string className) { this.className = className; }

        public ManagementObjectCollection GetInstances() { return Machine.Instances(className); }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }

        // Current is typed ManagementBaseObject, as in the real enumerator, so that
        // `foreach (var o in coll)` gives ManagementBaseObject.
        public ManagementObjectEnumerator GetEnumerator() { return new ManagementObjectEnumerator(items); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void Dispose() { }

        public class ManagementObjectEnumerator : IEnumerator
        {
            private readonly List<ManagementObject> items;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items) { this.items = items; }

            public ManagementBaseObject Current { get { return items[index]; } }

            object IEnumerator.Current { get { return Current; } }

            public bool MoveNext() { return ++index < items.Count; }

            public void Reset() { index = -1; }
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        private readonly PropertyDataCollection properties;

        internal ManagementBaseObject(List<PropertyData> properties)
        {
            this.properties = new PropertyDataCollection(properties);
        }

        // Property names match without regard to case, as in WMI; an unknown name throws.
        public object this[string propertyName]
        {
            get
            {
                foreach (PropertyData p in properties)
                    if (string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase))
                        return p.Value;
                throw new ManagementException("Not found: " + propertyName);
            }
        }

        public object GetPropertyValue(string propertyName) { return this[propertyName]; }

        public PropertyDataCollection Properties { get { return properties; } }

        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(List<PropertyData> properties) : base(properties) { }

        public object InvokeMethod(string methodName, object[] args)
        {
            // This always throws, while WMI runs the named method on the instance and returns its
            // result.
            throw new NotSupportedException("WMI methods are not available off Windows: " + methodName);
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value) { Name = name; Value = value; }

        public string Name { get; }

        public object Value { get; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> items;

        internal PropertyDataCollection(List<PropertyData> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class ManagementDateTimeConverter
    {
        // DMTF "yyyyMMddHHmmss.ffffff+UUU" (UUU: minutes from UTC) to local time.
        public static DateTime ToDateTime(string dmtfDate)
        {
            DateTime clock = DateTime.ParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff",
                CultureInfo.InvariantCulture);
            int offset = int.Parse(dmtfDate.Substring(21), NumberStyles.AllowLeadingSign,
                CultureInfo.InvariantCulture);
            DateTime utc = DateTime.SpecifyKind(clock.AddMinutes(-offset), DateTimeKind.Utc);
            return utc.ToLocalTime();
        }
    }

    // The machine that the WMI_XML file describes, read anew at each query.
    internal static class Machine
    {
        internal static ManagementObjectCollection Instances(string className)
        {
            var found = new List<ManagementObject>();
            string path = Environment.GetEnvironmentVariable("WMI_XML");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                var doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element
                        || !string.Equals(node.Name, className, StringComparison.OrdinalIgnoreCase))
                        continue;
                    var props = new List<PropertyData>();
                    foreach (XmlAttribute a in node.Attributes)
                    {
                        // Every value here is a bool or a string, while WMI gives typed values,
                        // such as an unsigned 64-bit number for Win32_DiskDrive.Size.
                        object value = a.Value == "True" ? true : a.Value == "False" ? (object)false : a.Value;
                        props.Add(new PropertyData(a.Name, value));
                    }
                    found.Add(new ManagementObject(props));
                }
            }
            return new ManagementObjectCollection(found);
        }
    }
}
