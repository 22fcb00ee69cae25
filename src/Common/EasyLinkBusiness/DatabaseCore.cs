using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace EasyLinkBusiness
{
    /// <summary>
    /// The database connection strings of the business layer, read from the &lt;connectionStrings&gt;
    /// section of its own config file (EasyLinkBusiness.dll.config, next to the assembly):
    /// names EasyBuild, EasyLinkConnectionString, CRMConnectionString and EasyLinkDocsConnectionString.
    /// A missing name gives null, which UnitOfWorkMC reports as not configured.
    /// </summary>
    public static class DatabaseCore
    {
        public const string EasyBuildName = "EasyBuild";
        public const string EasyLinkConnectionStringName = "EasyLinkConnectionString";
        public const string CRMConnectionStringName = "CRMConnectionString";
        public const string EasyLinkDocsConnectionStringName = "EasyLinkDocsConnectionString";

        private static readonly Lazy<Dictionary<string, string>> mConnectionStrings =
            new Lazy<Dictionary<string, string>>(LoadConnectionStrings);

        /// <summary>
        /// EasyBuild core database (EasyBuildDev), used by the ADO.NET classes
        /// </summary>
        public static string EasyBuild
        {
            get { return GetConnectionString(EasyBuildName); }
        }

        /// <summary>
        /// EasyLink (EHA job) database
        /// </summary>
        public static string EasyLinkConnectionString
        {
            get { return GetConnectionString(EasyLinkConnectionStringName); }
        }

        /// <summary>
        /// CRM database (EasyBuildClientDev)
        /// </summary>
        public static string CRMConnectionString
        {
            get { return GetConnectionString(CRMConnectionStringName); }
        }

        /// <summary>
        /// Documents database (EasyBuildDevDocument)
        /// </summary>
        public static string EasyLinkDocsConnectionString
        {
            get { return GetConnectionString(EasyLinkDocsConnectionStringName); }
        }

        /// <summary>
        /// Full path of the config file the connection strings are read from
        /// </summary>
        public static string ConfigFilePath
        {
            get
            {
                Assembly assembly = typeof(DatabaseCore).Assembly;
                string location = assembly.Location;
                if (!string.IsNullOrEmpty(location)) return location + ".config";

                return Path.Combine(AppContext.BaseDirectory, assembly.GetName().Name + ".dll.config");
            }
        }

        private static string GetConnectionString(string name)
        {
            string value;
            return mConnectionStrings.Value.TryGetValue(name, out value) ? value : null;
        }

        private static Dictionary<string, string> LoadConnectionStrings()
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string path = ConfigFilePath;
            if (!File.Exists(path)) return result;

            var document = new XmlDocument { XmlResolver = null };
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                document.Load(reader);
            }

            XmlNode section = document.SelectSingleNode("/configuration/connectionStrings");
            if (section == null) return result;

            foreach (XmlNode node in section.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;

                string name = node.Attributes?["name"]?.Value;
                switch (node.Name)
                {
                    case "clear":
                        result.Clear();
                        break;
                    case "remove":
                        if (name != null) result.Remove(name);
                        break;
                    case "add":
                        if (!string.IsNullOrEmpty(name)) result[name] = node.Attributes["connectionString"]?.Value;
                        break;
                }
            }

            return result;
        }
    }
}
