/*
 * Loads the license agreement, for display, in the language recorded when it was accepted, using
 * the Russian or English text only.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Documents;
using ElveRel.Properties;
using ElveRel.Services;
using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// Модель отображения лицензионного соглашения
    /// </summary>
    public class LicenseAgreementViewModel : BaseViewModel
    {
        /// <summary>
        /// Содержит лицензионное соглашение
        /// </summary>
        public FlowDocument LicenseDocument { get; private set; }
        public LicenseAgreementViewModel()
        {
            // Throws LicenseAcceptanceAccessRegistryException unless acceptance was recorded, or
            // read from the registry, earlier in this run.
            CultureInfo resourceCulture = LicenseAgreementService.GetLicenseAgreementAcceptedLanguage();
            string cultureName = resourceCulture.ToString() ;
            // Any culture other than ru-RU and en-US falls back to en-US.
            if (!cultureName.Equals("ru-RU") && !cultureName.Equals("en-US"))
            {
                resourceCulture = new CultureInfo("en-US");
            }

            // The resource set is fetched for that culture explicitly, so the text follows the
            // accepted language rather than the current interface language.
            var rtfBytes = Resources.ResourceManager.GetResourceSet(resourceCulture, true, true)
                .GetObject(nameof(Resources.LicenseAgreementRtf)) as byte[];

            if (rtfBytes == null)
                throw new InvalidDataException("EULA resource is missing");

            LicenseDocument = LicenseAgreementService.LoadLicenseAgreementFromRtf(rtfBytes);
        }
    }
}
