/*
 * Pairs one hashing algorithm with a selected flag that a checkbox can bind. The flag is stored
 * through BaseViewModel's SetProperty, and the page reads it back to build its list of chosen
 * algorithms.
 */
using ElveRel.Enums;
using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// Алгоритм хеширования и признак его выбора
    /// </summary>
    public class AlgorithmSelection : BaseViewModel
    {
        private bool isSelected;

        public AlgorithmSelection(VeldetoHashAlgorithm algorithm)
        {
            Algorithm = algorithm;
        }

        public VeldetoHashAlgorithm Algorithm { get; }

        public bool IsSelected
        {
            get => isSelected;
            set { SetProperty(ref isSelected, value); }
        }
    }
}
