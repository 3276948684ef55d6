/*
 * Tests the licence acceptance stored under HKEY_CURRENT_USER. An acceptance written through the
 * service reads back as accepted, with its language. One written for version 0.9 reads as not
 * accepted.
 */
using System;
using System.Globalization;
using ElveRel.Services;
using Microsoft.Win32;
using Xunit;

namespace ElveRel.Tests
{
    public class LicenseAgreementServiceTests : IDisposable
    {
        private const string KeyPath = @"SOFTWARE\LanteVan\WelraLia HashCalc\";
        private const string ValueName = "eula-accepted";

        /// <summary>
        /// xUnit disposes the test class after each test, so the stored value is removed between
        /// tests. A missing key or value raises no error here.
        /// </summary>
        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath, true))
                key?.DeleteValue(ValueName, false);
        }

        [Fact]
        public void AcceptanceIsReadBackWithItsLanguage()
        {
            LicenseAgreementService.SetLicenseAgreementAcceptance(new CultureInfo("ru-RU"));

            Assert.True(LicenseAgreementService.CheckLicenseAgreementIsAccepted());
            Assert.Equal("ru-RU", LicenseAgreementService.GetLicenseAgreementAcceptedLanguage().Name);
        }

        [Fact]
        public void AcceptanceOfAnotherVersionReadsAsNotAccepted()
        {
            BaseSetVariableRegistry.SetVariableToRegistry(ValueName, new CultureInfo("en-US"), new Version(0, 9));

            Assert.False(LicenseAgreementService.CheckLicenseAgreementIsAccepted());
        }
    }
}
