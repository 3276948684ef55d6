using System.Globalization;
using System.Resources;

namespace ElveRel.Properties
{
    /// <summary>
    /// Строго типизированный доступ к ресурсам Resources.resx на языке интерфейса
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("ElveRel.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Null follows the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string ProgramNameLong => ResourceManager.GetString(nameof(ProgramNameLong), Culture);

        internal static string CsvHeaderFilename => ResourceManager.GetString(nameof(CsvHeaderFilename), Culture);

        internal static string CsvHeaderFilesize => ResourceManager.GetString(nameof(CsvHeaderFilesize), Culture);

        internal static string IntegrityCheckFailedMessage => ResourceManager.GetString(nameof(IntegrityCheckFailedMessage), Culture);

        internal static string IntegrityCheckTitle => ResourceManager.GetString(nameof(IntegrityCheckTitle), Culture);

        internal static byte[] LicenseAgreementRtf => (byte[])ResourceManager.GetObject(nameof(LicenseAgreementRtf), Culture);
    }
}
