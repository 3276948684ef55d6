/*
 * Backs the page that hashes one selected file with one chosen algorithm and compares the result
 * with a hash the user typed in. The check command is enabled once a file and an expected hash are
 * both present. Running the check hashes the file on a worker task through the shared hashing
 * service, fills the result properties and then raises HashMatch. HashMatch is computed on each
 * read from CalculatedHash and HashToCheck, and both are decoded as hex, so letter case does not
 * matter.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ElveRel.Command;
using ElveRel.Controls.FileField;
using ElveRel.Enums;
using ElveRel.Exceptions;
using ElveRel.Mappers;
using ElveRel.Services;
using ElveRel.ViewModel.Base;

namespace ElveRel.ViewModel
{
    public class CheckHashViewModel : BaseViewModel
    {
        #region Services

        /// <summary>
        /// Сервис хеширования
        /// </summary>
        private readonly HashCalculateService hashCalculateService;
        /// <summary>
        /// Сервис, работающий с файловой системой
        /// </summary>
        private readonly FileSystemService fileSystemService = new FileSystemService();

        #endregion

        #region Private fields

        /// <summary>
        /// Выбор файла хеширования
        /// </summary>
        private FileField selectHashCalculateFileField;
        /// <summary>
        /// Путь к файлу хеширования
        /// </summary>
        private string hashCalculatedFilePath;
        /// <summary>
        /// Размер файла хеширования
        /// </summary>
        private string hashCalculatedFileSize;
        /// <summary>
        /// Использованный алгоритм хеширования
        /// </summary>
        private string hashCalculatedAlgorithm;
        /// <summary>
        /// Введенное проверяемое значение хеша
        /// </summary>
        private string hashUsedForCheck;
        /// <summary>
        /// Результат проверки совпадения хешей
        /// </summary>
        private bool hashIsChecked;
        /// <summary>
        /// Введенное проверяемое значение хеша
        /// </summary>
        private string hashToCheck;
        /// <summary>
        /// Вычисленное значение хеша
        /// </summary>
        private string calculatedHash;
        /// <summary>
        /// Индекс выбранного алгоритма хеширования
        /// </summary>
        private int selectedAlgorithmIndex;

        #endregion

        #region Constructor

        /// <summary>
        /// The hashing service is passed in, so its Start and Stop events reach every other holder
        /// of the same instance.
        /// </summary>
        public CheckHashViewModel(HashCalculateService hashCalculateService)
        {
            this.hashCalculateService = hashCalculateService;

            CheckHashCommand =
                new DelegateCommand(
                    CheckHash,
                    CanCheckHash);

            // The file picker's SelectedFileName feeds both CanCheckHash and CheckHash.
            SelectHashCalculateFileField = new FileField(false);
            // Index 0 maps to GostR256 in GetAlgorithmByIndex, so that algorithm is selected at
            // start.
            SelectedAlgorithmIndex = 0;
        }

        #endregion

        #region Commands

        public ICommand CheckHashCommand { get; }

        #endregion

        #region Public properties
        public FileField SelectHashCalculateFileField
        {
            get => selectHashCalculateFileField;
            set { SetProperty(ref selectHashCalculateFileField, value); }
        }

        public string HashCalculatedFilePath
        {
            get => hashCalculatedFilePath;
            set
            {
                SetProperty(ref hashCalculatedFilePath, value);
            }
        }

        public string HashCalculatedFileSize
        {
            get => hashCalculatedFileSize;
            set
            {
                SetProperty(ref hashCalculatedFileSize, value);
            }
        }

        public string HashCalculatedAlgorithm
        {
            get => hashCalculatedAlgorithm;
            set
            {
                SetProperty(ref hashCalculatedAlgorithm, value);
            }
        }

        /// <summary>
        /// A copy of HashToCheck taken when a check finishes, so the result shows the hash it was
        /// compared with even if the input is edited afterwards.
        /// </summary>
        public string HashUsedForCheck
        {
            get => hashUsedForCheck;
            set
            {
                SetProperty(ref hashUsedForCheck, value);
            }
        }

        /// <summary>
        /// Becomes true after the first completed check; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool HashIsChecked
        {
            get => hashIsChecked;
            set
            {
                SetProperty(ref hashIsChecked, value);
            }
        }

        /// <summary>
        /// Computed on each read rather than stored; it has no setter, so CheckHash raises its
        /// change notice.
        /// </summary>
        public bool HashMatch
        {
            get {
                string calculated = CalculatedHash;
                string toCheck = HashToCheck;

                // Unequal lengths fail before any decoding: a SHA-256 result has 64 hex digits, so
                // an input of 63 or 65 characters is a mismatch.
                if (string.IsNullOrEmpty(calculated) || string.IsNullOrEmpty(toCheck) || calculated.Length != toCheck.Length) return false;
                // An odd length cannot hold whole bytes; FromHex would also return null for it, so
                // this only exits early.
                if (calculated.Length % 2 == 1) return false;

                var calculatedArray = FromHex(calculated);
                // A character that is not a hex digit in either string makes FromHex return null,
                // and the result is false.
                if (calculatedArray == null) return false;

                var toCheckArray = FromHex(toCheck);
                if (toCheckArray == null) return false;

                // Comparing decoded bytes lets "AB" and "ab" match, since both decode to 10 * 16 +
                // 11 = 171.
                return calculatedArray.SequenceEqual(toCheckArray);
            }
        }

        public string HashToCheck
        {
            get => hashToCheck;
            set
            {
                SetProperty(ref hashToCheck, value);
            }
        }

        public int SelectedAlgorithmIndex
        {
            get => selectedAlgorithmIndex;
            set { SetProperty(ref selectedAlgorithmIndex, value); }
        }

        public string CalculatedHash
        {
            get => calculatedHash;
            set
            {
                SetProperty(ref calculatedHash, value);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Получение алгоритма хеширования по выбранному индексу
        /// </summary>
        /// <returns>Алгоритм хеширования</returns>
        private VeldetoHashAlgorithm GetAlgorithmByIndex(int index)
        {
            // Positions 0 to 5 of the algorithm list map to these values; any other index throws
            // InvalidHashIndexException, and CheckHash passes it on.
            switch (index)
            {
                case 0: return VeldetoHashAlgorithm.GostR256;
                case 1: return VeldetoHashAlgorithm.GostR512;
                case 2: return VeldetoHashAlgorithm.Sha1;
                case 3: return VeldetoHashAlgorithm.Sha256;
                case 4: return VeldetoHashAlgorithm.Sha384;
                case 5: return VeldetoHashAlgorithm.Sha512;
                default: throw new InvalidHashIndexException(index);
            }
        }

        /// <summary>
        /// Проверка на возможность выполнения команды
        /// CheckHash()
        /// </summary>
        private bool CanCheckHash(object obj)
        {
            // The command is available only when a file is selected and the expected hash is not
            // empty; the algorithm index is not checked here.
            return (
                !string.IsNullOrEmpty(
                    SelectHashCalculateFileField.SelectedFileName) &&
                !string.IsNullOrEmpty(
                    HashToCheck));
        }

        /// <summary>
        /// Проверка совпадения контрольной суммы файла
        /// с введенной контрольной суммой
        /// </summary>
        private async void CheckHash()
        {
            // The path is read once, before the await, so every later step of the check uses the
            // same file even if the selection changes in the meantime.
            string filePath = SelectHashCalculateFileField.SelectedFileName;

            try
            {
                // A one-element array: CalculateFileHash returns one string per requested
                // algorithm, in the order requested.
                VeldetoHashAlgorithm[] alg = new[]
                {
                    GetAlgorithmByIndex(SelectedAlgorithmIndex)
                };

                // CalculateFileHash blocks on the calculator's result and raises Start and Stop
                // through the dispatcher, so it runs on a worker task and the interface thread
                // stays free.
                string[] res = await Task.Run(() => hashCalculateService.CalculateFileHash(filePath, alg));
                // A result count other than one is reported to the trace listeners.
                Trace.Assert(res.Length == 1, "CalculateFileHash yielded incorrect number of hashes");

                CalculatedHash = res[0];
                // The size is read after hashing, as a decimal count of bytes; if it cannot be
                // read, the file system service throws GetFileSizeException.
                HashCalculatedFileSize = fileSystemService.GetFileSize(filePath).ToString();
                HashCalculatedFilePath = filePath;
                HashCalculatedAlgorithm = HashAlgorithmNameMapper.GetLocalizedAlgorithmName(alg[0]);
                HashUsedForCheck = HashToCheck;
                HashIsChecked = true;
                // Bindings to HashMatch are told to read it again only here, after CalculatedHash
                // and HashToCheck hold their final values.
                RaisePropertyChanged(nameof(HashMatch));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Decodes pairs of hex digits into bytes and returns null for an odd length or a character
        /// that is not a hex digit. For example,
        /// "1F" gives (1 &lt;&lt; 4) | 15 = 31.
        /// </summary>
        private byte[] FromHex(string hex)
        {
            int length = hex.Length;
            if (length % 2 == 1) return null;
            var bytes = new byte[length / 2];

            for (int i = 0; i < length; i += 2)
            {
                // Uri.IsHexDigit accepts only 0-9, A-F and a-f, so each character passing this
                // check falls into exactly one of the ranges below.
                if (!Uri.IsHexDigit(hex[i]) || !Uri.IsHexDigit(hex[i + 1])) return null;
                // Hex digits are ASCII, so the cast keeps the character code; for example, 'c'
                // stays 99 until it is converted below.
                byte a = (byte)hex[i];
                byte b = (byte)hex[i + 1];

                // Converted values 0 to 15 lie below '0' (48), so the later range checks never
                // match a value that has already been converted.
                if (a >= 'A' && a <= 'F')
                    a = (byte)(a - 'A' + 10);
                if (a >= 'a' && a <= 'f')
                    a = (byte)(a - 'a' + 10);
                if (a >= '0' && a <= '9')
                    a = (byte)(a - '0');

                if (b >= 'A' && b <= 'F')
                    b = (byte)(b - 'A' + 10);
                if (b >= 'a' && b <= 'f')
                    b = (byte)(b - 'a' + 10);
                if (b >= '0' && b <= '9')
                    b = (byte)(b - '0');

                // The first digit is the high nibble: "c3" gives (12 << 4) | 3 = 195.
                bytes[i / 2] = (byte)((a << 4) | b);
            }

            return bytes;
        }

        #endregion
    }
}
