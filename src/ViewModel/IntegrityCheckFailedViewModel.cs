/*
 * Backs the window shown when the integrity check fails, offering a language choice and a close
 * command. Choosing a culture switches the localization engine at once, and the close command only
 * raises RequestClose for the window's owner to act on.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using ElveRel.Command;
using ElveRel.Properties;
using ElveRel.Services;
using ElveRel.ViewModel.Base;
using WPFLocalizeExtension.Engine;

namespace ElveRel.ViewModel
{
    public class IntegrityCheckFailedViewModel : BaseSetLanguageViewModel
    {
        #region Events

        public event Action RequestClose;

        #endregion

        #region Fields

        private CultureInfo selectedCulture;

        #endregion

        #region Constructor

        public IntegrityCheckFailedViewModel()
        {
            // Assigning through the property rather than the field makes the constructor also
            // switch the localization engine to the default culture.
            SelectedCulture = ApplicationLanguageService.DefaultCulture;
        }

        #endregion

        #region Commands

        public ICommand Close
        {
            // A new command object is built on each read of this property.
            get { return new DelegateCommand(CloseCommand, null); }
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
                // The engine is switched only on a real change, so selecting the current culture
                // again does nothing.
                if (SetProperty(ref selectedCulture, value))
                {
                    LocalizeDictionary.Instance.SetCultureCommand.Execute(value.ToString());
                }
            }
        }

        public string IntegrityCheckFailedMessage => Resources.IntegrityCheckFailedMessage;

        public string IntegrityCheckTitle => Resources.IntegrityCheckTitle;

        #endregion

        #region Private methods

        private void CloseCommand(object parameter)
        {
            RequestClose?.Invoke();
        }

        #endregion
    }
}
