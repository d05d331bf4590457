// Stand-in for Microsoft Enterprise Library Data: DatabaseFactory, built from the connectionStrings section.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// There is no parameterless overload for the configured default database, unlike the real
        /// factory.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[name];
            if (cs == null)
                throw new ConfigurationErrorsException("No connection string named '" + name + "' in the configuration.");
            string provider = string.IsNullOrEmpty(cs.ProviderName) ? "System.Data.SqlClient" : cs.ProviderName;
            return new Database(cs.ConnectionString, DbProviderFactories.GetFactory(provider));
        }
    }
}
