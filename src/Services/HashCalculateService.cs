using System;
using System.IO;
using System.Text;
using System.Windows;
using ElveRel.Events;
using ElveRel.Enums;
using ElveRel.Mappers;
using ElveRel.ProgramVersionNumber;
using ElveRel.Properties;

namespace ElveRel.Services
{
    /// <summary>
    /// Сервис расчетов контрольных сумм
    /// </summary>
    public class HashCalculateService
    {
        /// <summary>
        /// Событие об изменении состояния вычисления
        /// значения контрольной суммы файла
        /// </summary>
        public event EventHandler<HashCalculatingStateChangedEventArgs> HashCalculatingStateChanged;

        /// <summary>
        /// Сервис, работающий с файловой системой
        /// </summary>
        private readonly FileSystemService fileSystemService = new FileSystemService();

        /// <summary>
        /// Подсчет контрольных сумм
        /// </summary>
        private readonly HashCalculator hashCalculator = new HashCalculator();

        /// <summary>
        /// Версия программы
        /// </summary>
        private readonly Version version = VersionNumber.GetVersion();

        /// <summary>
        /// Имя программы
        /// </summary>
        private readonly string programName = Resources.ProgramNameLong;

        /// <summary>
        /// Шапка CSV-файла
        /// </summary>
        private string csvHeader;

        /// <summary>
        /// Вычисление хеш-суммы файла.
        /// </summary>
        public string[] CalculateFileHash(string path, VeldetoHashAlgorithm[] algs)
        {
            // Blocks the calling thread until every algorithm finishes, so callers run it off the
            // UI thread. Results follow the order of algs.
            string[] res;
            try
            {
                // Events are raised on the UI thread through the dispatcher. When there is no
                // current Application they are skipped.
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    // событие начала вычисления
                    OnHashCalculatingStateChanged(HashCalculatingState.Start);
                });

                // Result waits for all algorithms, and a failure in any of them arrives wrapped in
                // AggregateException.
                res = hashCalculator.Process(path, algs).Result;

                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OnHashCalculatingStateChanged(HashCalculatingState.Stop);
                });
            }
            catch (Exception ex)
            {
                // Stop is raised on failure too, so the in-progress state is always cleared.
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OnHashCalculatingStateChanged(HashCalculatingState.Stop);
                });
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Вычисление хеш-суммы всех файлов в папке.
        /// Хеш-суммы сохраняются в файле checksum.csv (в этой же папке).
        /// </summary>
        public void CalculateFolderHash(string folderPath, VeldetoHashAlgorithm[] algs)
        {
            try
            {
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OnHashCalculatingStateChanged(HashCalculatingState.Start);
                });

                // The CSV header is built once per run. Its hash columns follow the order of algs,
                // which matches the order of the values Process returns.
                var sb = new StringBuilder();
                sb.Append(Resources.CsvHeaderFilename);
                sb.Append(", ");
                sb.Append(Resources.CsvHeaderFilesize);

                foreach (var a in algs)
                {
                    sb.Append(", ");
                    sb.Append(HashAlgorithmNameMapper.GetLocalizedAlgorithmName(a));
                }

                csvHeader = sb.ToString();

                HashAndDescendToDir(folderPath, algs);

                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OnHashCalculatingStateChanged(HashCalculatingState.Stop);
                });
            }
            catch (Exception ex)
            {
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OnHashCalculatingStateChanged(HashCalculatingState.Stop);
                });
                throw ex;
            }
        }


        /// <summary>
        /// Depth-first walk in which each folder gets its own checksum.csv listing only its direct
        /// files. The recursion depth equals the folder depth.
        /// </summary>
        private void HashAndDescendToDir(string dir, VeldetoHashAlgorithm[] algs)
        {
            HashFiles(dir, algs);

            foreach (string subDir in Directory.EnumerateDirectories(dir, "*", SearchOption.TopDirectoryOnly))
                HashAndDescendToDir(subDir, algs);
        }

        private void HashFiles(string dir, VeldetoHashAlgorithm[] algs)
        {
            string hashFilename = Path.Combine(dir, @"checksum.csv");
            // Any previous checksum file is removed before listing, so it is never hashed as data.
            if (File.Exists(hashFilename)) File.Delete(hashFilename);
            var csvContent = new System.Collections.Generic.List<string>();

            foreach (string filePath in Directory.EnumerateFiles(dir, "*", SearchOption.TopDirectoryOnly))
            {
                // вычислим хеши и их файл размер разместим в оперативной памяти программы
                // и, в конце, запишем их в файл
                var fileinfo = new FileInfo(filePath);
                // Files whose names start with a dot, and the checksum file itself, are skipped.
                if (fileinfo.Name.StartsWith(".")) continue;
                if (fileinfo.Name == "checksum.csv") continue;

                // All hashes are kept in memory and written at the end, so the file is written
                // only if every file in the folder hashed. A failure leaves the folder without
                // checksum.csv.
                string[] res = hashCalculator.Process(filePath, algs).Result;

                var fileResults = string.Join(", ", res);
                // Example row for two algorithms: "a.txt, 12, <hash1>, <hash2>".
                // A name with a comma or a quote is quoted, its quotes doubled, so it stays one column.
                var fileName = fileinfo.Name.IndexOfAny(new[] { ',', '"' }) < 0 ? fileinfo.Name : $"\"{fileinfo.Name.Replace("\"", "\"\"")}\"";
                csvContent.Add($"{fileName}, {fileinfo.Length}, {fileResults}");
            }

            using (var fs = new FileInfo(hashFilename).OpenWrite()) // с записью, но без разделения доступа
            using (var sw = new StreamWriter(fs))
            {
                // Truncates the file so no bytes from an older, longer file remain.
                fs.SetLength(0);
                // The first line names the program and version and the second holds the header. A
                // folder with no files still gets these two lines.
                sw.WriteLine($"{programName} {version}");
                sw.WriteLine(csvHeader);
                
                foreach (var line in csvContent)
                    sw.WriteLine(line);
            }
        }

        /// <summary>
        /// Внутренний обработчик события HashCalculatingStateChanged
        /// </summary>
        /// <param name="hashCalculatingState">Состояние вычислителя хеш-сумм</param>
        private void OnHashCalculatingStateChanged(HashCalculatingState hashCalculatingState)
        {
            // Handlers always run on the UI thread. Invoke called from the UI thread runs the
            // delegate directly.
            Application.Current?.Dispatcher.Invoke(() =>
            {
                HashCalculatingStateChangedEventArgs args = new HashCalculatingStateChangedEventArgs(hashCalculatingState);
                HashCalculatingStateChanged?.Invoke(this, args);
            });
        }
    }
}
