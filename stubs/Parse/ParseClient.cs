// Stand-in for the Parse client SDK: keeps the configuration that ParseQuery sends to the server.
using System;

namespace Parse
{
    public static class ParseClient
    {
        public class Configuration
        {
            public class VersionInformation
            {
                public static VersionInformation Inferred { get; } = new VersionInformation();
            }

            public string ApplicationID { get; set; }
            public string Key { get; set; }
            public string ServerURI { get; set; }
            public VersionInformation VersionInfo { get; set; }
        }

        internal static Configuration CurrentConfiguration { get; private set; }

        public static void Initialize(Configuration configuration)
        {
            CurrentConfiguration = configuration;
        }

        /// <summary>
        /// The setting PARSE_SERVER_URI, when set, replaces the configured address.
        /// </summary>
        internal static string ServerUri =>
            (Environment.GetEnvironmentVariable("PARSE_SERVER_URI") ?? CurrentConfiguration.ServerURI).TrimEnd('/');
    }
}
