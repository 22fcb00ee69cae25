using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EasyLinkBusiness
{
    /// <summary>
    /// The database connection strings of the business layer, read from the &lt;connectionStrings&gt; section of its own
    /// config file (EasyLinkBusiness.dll.config, next to the assembly). A missing name gives null, which UnitOfWorkMC
    /// reports as not configured.
    /// </summary>
    public static class DatabaseCore
    {
        private static readonly Dictionary<string, string> mConnectionStrings = XDocument.Load(typeof(DatabaseCore).Assembly.Location + ".config")
            .Root.Elements("connectionStrings").Elements("add").ToDictionary(a => (string)a.Attribute("name"), a => (string)a.Attribute("connectionString"));

        public static string EasyBuild { get { return Get("EasyBuild"); } }

        public static string EasyLinkConnectionString { get { return Get("EasyLinkConnectionString"); } }

        public static string CRMConnectionString { get { return Get("CRMConnectionString"); } }

        public static string EasyLinkDocsConnectionString { get { return Get("EasyLinkDocsConnectionString"); } }

        private static string Get(string name)
        {
            string value;
            return mConnectionStrings.TryGetValue(name, out value) ? value : null;
        }
    }
}
