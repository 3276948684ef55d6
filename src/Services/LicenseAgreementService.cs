using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using Microsoft.Win32;
using ElveRel.Exceptions;
using ElveRel.ProgramVersionNumber;

namespace ElveRel.Services
{
    /// <summary>
    /// Сервис принятия лицензионного соглашения
    /// </summary>
    public class LicenseAgreementService : BaseSetVariableRegistry
    {
        /// <summary>
        /// Имя значения реестра о принятии лицензионного соглашения
        /// </summary>
        private static readonly string acceptanceLicenseAgreement = "eula-accepted";

        /// <summary>
        /// Версия программы
        /// </summary>
        private static Version version = VersionNumber.GetVersion();

        /// <summary>
        /// Флаг - факт принятия лицензионного соглашения
        /// </summary>
        private static bool isEulaSet;

        /// <summary>
        /// Язык лицензионного соглашения
        /// </summary>
        private static CultureInfo acceptCulture;

        /// <summary>
        /// Внесение факта принятия
        /// лицензионного соглашения в ветку реестра
        /// HKEY_CURRENT_USER\SOFTWARE\LanteVan\WelraLia HashCalc
        /// </summary>
        public static void SetLicenseAgreementAcceptance(CultureInfo culture)
        {
            // Cleared first so that a failed write does not leave an earlier acceptance flagged
            // for this process.
            isEulaSet = false;

            try
            {
                // Внесение в реестр факта принятия лицензионного соглашения
                SetVariableToRegistry(acceptanceLicenseAgreement, culture, version);
                isEulaSet = true;
                acceptCulture = culture;
            }
            catch (Exception)
            {
                // Any failure, including a key that cannot be created, becomes
                // LicenseAcceptanceAccessRegistryException, and the cause is not kept.
                throw new LicenseAcceptanceAccessRegistryException();
            }
        }

        /// <summary>
        /// Проверка внесения в реестр факта принятия
        /// лицензионного соглашения
        /// </summary>
        public static bool CheckLicenseAgreementIsAccepted()
        {
            // Returns false on a missing key or value, a version mismatch, or any registry error,
            // and never throws.
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        // Проверяем, внесен ли факт принятия лицензионного соглашения в реестр
                        var value = key.GetValue(acceptanceLicenseAgreement);
                        
                        if (value != null)
                        {
                            // Соглашение должно быть принято для текущей версии программы
                            if (!value.ToString().Contains(version.ToString())) return false;

                            isEulaSet = true;

                            // Any stored text without "ru-RU" maps to en-US.
                            if (value.ToString().Contains("ru-RU"))
                            {
                                acceptCulture = new CultureInfo("ru-RU");
                            }
                            else
                            {
                                acceptCulture = new CultureInfo("en-US");
                            }
                        }
                        else
                            return false;

                        // все окей - флаг внесения принятия лицензионного соглашения получен
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public static CultureInfo GetLicenseAgreementAcceptedLanguage()
        {
            try {
                // Valid only after a successful set or check in this process, otherwise it throws.
                if (isEulaSet)
                    return acceptCulture;
                else
                    throw new LicenseAcceptanceAccessRegistryException();

            }
            catch (Exception ex){
                throw ex;
            }
        }

        /// <summary>
        /// Any load failure, including malformed RTF, becomes LicenseLoadFromRtfException.
        /// </summary>
        public static FlowDocument LoadLicenseAgreementFromRtf(byte[] licenseRtf)
        {
            try
            {
                var licenseDocument = new FlowDocument();
                var memoryStream = new MemoryStream(licenseRtf);
                var range = new TextRange(licenseDocument.ContentStart, licenseDocument.ContentEnd);
                range.Load(memoryStream, DataFormats.Rtf);
                return licenseDocument;
            }
            catch (Exception)
            {
                throw new LicenseLoadFromRtfException();
            }
        }
    }
}
