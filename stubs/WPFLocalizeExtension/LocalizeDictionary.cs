// Stands in for WPFLocalizeExtension's LocalizeDictionary: the members that ElveRel calls.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Input;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>
        /// The invariant culture, then the program's neutral language and each culture that
        /// has a satellite assembly beside it.
        /// </summary>
        public ObservableCollection<CultureInfo> MergedAvailableCultures { get; } =
            new ObservableCollection<CultureInfo> { CultureInfo.InvariantCulture };

        /// <summary>
        /// Executed with a culture name; sets the UI culture and refreshes every Loc value.
        /// </summary>
        public ICommand SetCultureCommand { get; }

        internal event Action CultureChanged;

        private LocalizeDictionary()
        {
            SetCultureCommand = new SetCulture(this);
            Assembly program = Assembly.GetEntryAssembly();
            if (program == null)
                return;

            var neutral = program.GetCustomAttribute<NeutralResourcesLanguageAttribute>();
            if (neutral != null)
                MergedAvailableCultures.Add(new CultureInfo(neutral.CultureName));

            string folder = Path.GetDirectoryName(program.Location);
            string satellite = program.GetName().Name + ".resources.dll";
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                if (culture.Name != "" && File.Exists(Path.Combine(folder, culture.Name, satellite)))
                    MergedAvailableCultures.Add(culture);
            }
        }

        private class SetCulture : ICommand
        {
            private readonly LocalizeDictionary dictionary;

            public SetCulture(LocalizeDictionary dictionary)
            {
                this.dictionary = dictionary;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            /// <summary>
            /// This stub only sets the thread and default UI cultures and raises its own event. The
            /// library's command sets LocalizeDictionary.Culture instead, a property this stub
            /// lacks.
            /// </summary>
            public void Execute(object parameter)
            {
                var culture = new CultureInfo((string)parameter);
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                dictionary.CultureChanged?.Invoke();
            }
        }
    }
}
