using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ElveRel.Command;
using ElveRel.Enums;
using ElveRel.Mappers;
using ElveRel.Services;
using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    /// <summary>
    /// View model of the file page. It hashes one chosen file with each chosen algorithm.
    /// </summary>
    public class CalculateFileHashViewModel : BaseHashCalculateViewModel
    {
        /// <summary>
        /// Сервис, работающий с файловой системой
        /// </summary>
        private readonly FileSystemService fileSystemService = new FileSystemService();

        private string hashCalculatedFilePath;
        private string hashCalculatedFileSize;
        private KeyValuePair<string, string>[] calculatedHashes;

        public CalculateFileHashViewModel(HashCalculateService hashCalculateService)
            : base(hashCalculateService, false)
        {
            CalculateFileHashCommand = new DelegateCommand(CalculateFileHash, CanCalculate);
        }

        public ICommand CalculateFileHashCommand { get; }

        public string HashCalculatedFilePath
        {
            get => hashCalculatedFilePath;
            set { SetProperty(ref hashCalculatedFilePath, value); }
        }

        public string HashCalculatedFileSize
        {
            get => hashCalculatedFileSize;
            set { SetProperty(ref hashCalculatedFileSize, value); }
        }

        /// <summary>
        /// Название алгоритма и вычисленный хеш
        /// </summary>
        public KeyValuePair<string, string>[] CalculatedHashes
        {
            get => calculatedHashes;
            set { SetProperty(ref calculatedHashes, value); }
        }

        /// <summary>
        /// Hashing runs on the thread pool; the results are set back on the UI thread.
        /// </summary>
        private async void CalculateFileHash()
        {
            string filePath = SelectPathField.SelectedFileName;
            VeldetoHashAlgorithm[] algs = SelectedAlgorithms();

            string[] res = await Task.Run(() => hashCalculateService.CalculateFileHash(filePath, algs));

            HashCalculatedFileSize = fileSystemService.GetFileSize(filePath).ToString();
            HashCalculatedFilePath = filePath;
            CalculatedHashes = algs.Zip(res, (alg, hash) =>
                new KeyValuePair<string, string>(HashAlgorithmNameMapper.GetLocalizedAlgorithmName(alg), hash)).ToArray();
        }
    }
}
