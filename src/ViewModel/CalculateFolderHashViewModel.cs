/*
 * Runs the folder page. Its command is enabled by the base CanCalculate. It passes the chosen
 * folder and algorithms to HashCalculateService.CalculateFolderHash on the thread pool, then shows
 * the folder path.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ElveRel.Command;
using ElveRel.Enums;
using ElveRel.Services;
using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// View model of the folder page. It writes checksum.csv into the chosen folder and each
    /// folder below it.
    /// </summary>
    public class CalculateFolderHashViewModel : BaseHashCalculateViewModel
    {
        private string hashCalculatedFolderPath;

        public CalculateFolderHashViewModel(HashCalculateService hashCalculateService)
            : base(hashCalculateService, true)
        {
            CalculateFolderHashCommand = new DelegateCommand(CalculateFolderHash, CanCalculate);
        }

        public ICommand CalculateFolderHashCommand { get; }

        public string HashCalculatedFolderPath
        {
            get => hashCalculatedFolderPath;
            set { SetProperty(ref hashCalculatedFolderPath, value); }
        }

        private async void CalculateFolderHash()
        {
            // The path and algorithms are read on the UI thread before Task.Run, so later edits on
            // the page do not change the job that is already running.
            string folderPath = SelectPathField.SelectedFileName;
            VeldetoHashAlgorithm[] algs = SelectedAlgorithms();

            await Task.Run(() => hashCalculateService.CalculateFolderHash(folderPath, algs));

            // This line runs after the await resumes on the UI thread, so the path appears only
            // after the walk has finished. If the walk throws, this line is skipped and the
            // exception goes to the application's unhandled-exception handler.
            HashCalculatedFolderPath = folderPath;
        }
    }
}
