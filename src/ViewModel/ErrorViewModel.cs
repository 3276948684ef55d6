using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// Модель отображения окна ошибки
    /// </summary>
    public class ErrorViewModel : BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Holds the text shown in the error window. The message is stored exactly as given, with
        /// no formatting or localisation applied here.
        /// </summary>
        public ErrorViewModel(string error)
        {
            ErrorMessage = error;
        }

        #endregion

        #region Public properties

        // ReSharper disable once ConvertToAutoProperty
        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string ErrorMessage
        {
            get => errorMessage;
            set => SetProperty(ref errorMessage, value);
        }

        #endregion

        #region Fields

        private string errorMessage;

        #endregion
    }
}
