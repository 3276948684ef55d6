using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using WPFLocalizeExtension.Engine;

namespace ElveRel.ViewModel.Base
{
    /// <summary>
    /// Базовый класс для моделей отображения,
    /// поддерживающих установку нужного языка интерфейса
    /// </summary>
    public class BaseSetLanguageViewModel : BaseViewModel
    {
        public BaseSetLanguageViewModel()
        {
            // The invariant culture is left out of the language list. The list is taken once, when
            // the model is created.
            FilteredCultures = new ObservableCollection<CultureInfo>(LocalizeDictionary.Instance.MergedAvailableCultures.Where(c => !object.Equals(c, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Список поддерживаемых языков
        /// </summary>
        public ObservableCollection<CultureInfo> FilteredCultures { get; private set; }
    }
}
