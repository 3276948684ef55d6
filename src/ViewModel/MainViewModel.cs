using System.Globalization;
using ElveRel.Events;
using ElveRel.View;
using ElveRel.ViewModel.Base;
using ElveRel.Enums;
using ElveRel.Services;
using WPFLocalizeExtension.Engine;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// Основная модель отображения главного окна
    /// </summary>
    public class MainViewModel : BaseSetLanguageViewModel
    {
        /// <summary>
        /// Вычисление хеш-суммы файла
        /// </summary>
        private object calculateFileHashPage;

        /// <summary>
        /// Вычисление хеш-суммы папки.
        /// По очереди вычисляются хеш-суммы всех файлов в папке
        /// и сохраняются в файле checksum.csv в этой же папке.  
        /// </summary>
        private object calculateFolderHashPage;

        /// <summary>
        /// Вычисление хеш-суммы файла и
        /// сравнение полученного значения с
        /// переданным значением контрольной суммы.
        /// </summary>
        private object checkHashPage;

        /// <summary>
        /// True between a Start event and the following Stop event of the shared service, so the
        /// window can reflect that a calculation is running.
        /// </summary>
        private bool isCalculatingInProgress;

        /// <summary>
        /// Сервис расчетов контрольных сумм
        /// </summary>
        private readonly HashCalculateService hashCalculateService = new HashCalculateService();

        /// <summary>
        /// Выбранная культура интерфейса
        /// </summary>
        private CultureInfo selectedCulture;

        /// <summary>
        /// The culture is set before the pages are built. All three pages receive the same service
        /// instance, so the state events of any page reach the handler subscribed below.
        /// </summary>
        public MainViewModel()
        {
            this.SelectedCulture = ApplicationLanguageService.DefaultCulture;
            this.calculateFileHashPage = new CalculateFileHashView(this.hashCalculateService);
            this.calculateFolderHashPage = new CalculateFolderHashView(this.hashCalculateService);
            this.checkHashPage = new CheckHashView(this.hashCalculateService);
            // Subscribing once to the shared service is enough to follow calculations started from
            // any page.
            this.hashCalculateService.HashCalculatingStateChanged += this.HashCalculatingStateChangedHandler;
        }

        #region Public properties

        public CultureInfo SelectedCulture
        {
            get => selectedCulture;
            set
            {
                if (SetProperty(ref selectedCulture, value))
                {
                    LocalizeDictionary.Instance.SetCultureCommand.Execute(value.ToString());
                }
            }
        }

        public bool IsCalculatingInProgress
        {
            get => isCalculatingInProgress;
            set
            {
                SetProperty(ref isCalculatingInProgress, value);
            }
        }

        public object CalculateFileHashPage
        {
            get => calculateFileHashPage;
            set { SetProperty(ref calculateFileHashPage, value); }
        }

        public object CalculateFolderHashPage
        {
            get => calculateFolderHashPage;
            set { SetProperty(ref calculateFolderHashPage, value); }
        }

        public object CheckHashPage
        {
            get => checkHashPage;
            set { SetProperty(ref checkHashPage, value); }
        }

        #endregion

        #region Handlers

        private void HashCalculatingStateChangedHandler(object sender, HashCalculatingStateChangedEventArgs e)
        {
            // Any state other than Start clears the flag.
            IsCalculatingInProgress = (e.State == HashCalculatingState.Start);
        }

        #endregion
    }
}
