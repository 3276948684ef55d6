using System.Linq;
using ElveRel.Controls.FileField;
using ElveRel.Enums;
using ElveRel.Services;

namespace ElveRel.ViewModel.Base
{
    /// <summary>
    /// Base of the file and folder pages: the shared hashing service, the path field and the six
    /// algorithms, of which one or more are chosen.
    /// </summary>
    public class BaseHashCalculateViewModel : BaseViewModel
    {
        /// <summary>
        /// Сервис хеширования
        /// </summary>
        protected readonly HashCalculateService hashCalculateService;

        public BaseHashCalculateViewModel(HashCalculateService hashCalculateService, bool selectFolder)
        {
            this.hashCalculateService = hashCalculateService;
            SelectPathField = new FileField(selectFolder);
            // GostR256 to Sha512, the order of the algorithm list shown to the user.
            Algorithms = Enumerable.Range(0, 6).Select(i => new AlgorithmSelection((VeldetoHashAlgorithm)i)).ToArray();
        }

        public FileField SelectPathField { get; }

        public AlgorithmSelection[] Algorithms { get; }

        /// <summary>
        /// Выбранные алгоритмы хеширования
        /// </summary>
        protected VeldetoHashAlgorithm[] SelectedAlgorithms()
        {
            return Algorithms.Where(a => a.IsSelected).Select(a => a.Algorithm).ToArray();
        }

        /// <summary>
        /// The command is enabled only when a path and at least one algorithm are chosen.
        /// </summary>
        protected bool CanCalculate(object obj)
        {
            return !string.IsNullOrEmpty(SelectPathField.SelectedFileName) && Algorithms.Any(a => a.IsSelected);
        }
    }
}
