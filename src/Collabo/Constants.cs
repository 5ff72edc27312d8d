using ObtaVio.Licensing;

namespace Collabo
{
    /// <summary>
    /// Stores constants that are used throughout the codebase.
    /// </summary>
    class Constants
    {
        // Identification
        public static readonly string ClientName = "moreViz";

        // Licensing
        public static readonly string LicenseCompany = CompanyNames.ObtaVio;
        /// <summary>
        /// Used when no port or server address is given on the command line.
        /// </summary>
        public static readonly int DefaultPort = 22029;
        public static readonly string DefaultIP = "203.0.113.10";
    }
}
