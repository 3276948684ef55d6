/*
 * Backs the first-run prompt to accept the license agreement. Picking a language switches the
 * localization engine and reloads the agreement text from resources. Accepting records the choice
 * in the registry, opens the main window and asks the prompt to close. The registry write comes
 * first, so if it fails, an exception is thrown before the main window is created.
 */
using System;
using System.Globalization;
using System.Windows.Documents;
using System.Windows.Input;
using ElveRel.Command;
using ElveRel.Services;
using ElveRel.View;
using ElveRel.ViewModel.Base;
using WPFLocalizeExtension.Engine;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// Модель отображения приглашения принять лицензионное соглашение
    /// </summary>
    public class LicenseAgreementAcceptViewModel : BaseSetLanguageViewModel
    {
        #region Events

        public event Action RequestClose;

        #endregion

        #region Private fields

        /// <summary>
        /// Лицензионное соглашение
        /// </summary>
        private FlowDocument licenseDocument;

        private CultureInfo selectedCulture;

        #endregion

        #region Constructor

        public LicenseAgreementAcceptViewModel()
        {
            // Setting the property rather than the field also loads LicenseDocument, because the
            // load happens only inside the change branch of the setter.
            SelectedCulture = ApplicationLanguageService.DefaultCulture;
        }

        #endregion
        #region Commands

        public ICommand AcceptLicenseAgreementCommand
        {
            get { return new DelegateCommand(AcceptLicenseAgreement, null); }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Выбранная культура интерфейса
        /// </summary>
        public CultureInfo SelectedCulture
        {
            get => selectedCulture;
            set
            {
                if (SetProperty(ref selectedCulture, value))
                {
                    LocalizeDictionary.Instance.SetCultureCommand.Execute(value.ToString());
                    // The agreement is loaded again on every culture change, after the
                    // localization switch.
                    LicenseDocument = LicenseAgreementService.LoadLicenseAgreementFromRtf(Properties.Resources.LicenseAgreementRtf);
                }
            }
        }

        /// <summary>
        /// Лицензионное соглашение
        /// </summary>
        public FlowDocument LicenseDocument
        {
            get => licenseDocument;
            set
            {
                SetProperty(ref licenseDocument, value);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Отметка о принятии лицензионного соглашения
        /// </summary>
        /// <param name="parameter"></param>
        private void AcceptLicenseAgreement(object parameter)
        {
            LicenseAgreementService.SetLicenseAgreementAcceptance(SelectedCulture);
            // Topmost is set at creation and cleared after Show and Focus, which brings the new
            // window to the front once without keeping it above other windows.
            MainView window = new MainView { Topmost = true };
            window.Show();
            window.Focus();
            window.Topmost = false;
            RequestClose?.Invoke();
        }

        #endregion
    }
}
