using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using ElveRel.Enums;
using ElveRel.Exceptions;
using ElveRel.Extensions;

namespace ElveRel.Services
{
    /// <summary>
    /// Wrapper over the native hc_wrapper.dll that performs the integrity check and the
    /// per-algorithm hashing.
    /// </summary>
    public class HashCalculator
    {
        private static HashCalculator instance = new HashCalculator();

        private IntPtr hcWrapperDll = IntPtr.Zero;

        /// <summary>
        /// Releases the library handle if it is still held when the object is collected.
        /// </summary>
        ~HashCalculator()
        {
            if (hcWrapperDll != IntPtr.Zero)
                KernelExtensions.FreeLibrary(hcWrapperDll);
        }

        public static HashCalculator Instance()
        {
            return instance;
        }

        /// <summary>
        /// Проверяет целостность DLL-файла
        /// </summary>
        public void VerifyIntegrity()
        {
            // The library is loaded by name only if it is not already loaded. The path actually
            // loaded is queried below, so the checksum is taken of that exact file.
            if (hcWrapperDll == IntPtr.Zero)
                hcWrapperDll = KernelExtensions.LoadLibrary("hc_wrapper.dll");
           
            if (hcWrapperDll == IntPtr.Zero)
                throw new IntegrityCheckFailedException(new FileNotFoundException("Unable to load hc_wrapper.dll"));

            try
            {
                // получим путь к загруженному файлу
                var sb = new StringBuilder(1024);
                var len = KernelExtensions.GetModuleFileName(hcWrapperDll, sb, (uint)sb.Capacity);
                // A result equal to the buffer size means the path was truncated.
                if (len == sb.Capacity)
                    throw new IntegrityCheckFailedException(new SystemException("Unable to retrieve path to hc_wrapper.dll: path is too long"));
                // Zero means failure, and the Win32 error code is read for the message.
                if (len == 0)
                    throw new IntegrityCheckFailedException(new SystemException($"Unable to retrieve path to hc_wrapper.dll: error code {Marshal.GetLastWin32Error()}"));

                // подсчитаем контрольную сумму файла
                var crc = new Crc32();
                var checksum = crc.ChecksumFile(sb.ToString());

                // чтение значения контрольной суммы из файла
                using (var sr = File.OpenText(sb.ToString() + ".crc32"))
                {
                    /*
                     * This makes sure that no cultural or implementation specific formatting
                     * is used, even if the settings are changed in the future or a different
                     * CPU with other implementation specific formatting is used.
                     */
                    var expectedChecksum = UInt32.Parse(sr.ReadToEnd(), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);
                    // The expected value comes from "<library path>.crc32" as bare hex digits,
                    // with surrounding white space allowed. A mismatch logs both values and
                    // throws.
                    if (expectedChecksum != checksum)
                    {
                        Trace.WriteLine($"Integrity check... failed (expected=0x{expectedChecksum:X}, actual=0x{checksum:X})");
                        throw new IntegrityCheckFailedException(expectedChecksum, checksum);
                    }

                    Trace.WriteLine("Integrity check... ok");
                }
            }
            finally
            {
                // The handle is released whether the check passes or fails, and cleared so that
                // it is neither used nor released again.
                KernelExtensions.FreeLibrary(hcWrapperDll);
                hcWrapperDll = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Вычисление контрольной суммы файла по указанному пути path
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        /// <param name="algs">Алгоритмы хеширования</param>
        /// <returns>Контрольная сумма файла</returns>
        public async Task<string[]> Process(string path, VeldetoHashAlgorithm[] algs)
        {
            // One task is started per algorithm, all reading the same file concurrently.
            // Task.WhenAll returns results in the order of algs, and an empty algs yields an empty
            // array.
            var tasks = new System.Collections.Generic.List<Task<string>>(algs.Length);
            
            // Calculate all requested hash types
            foreach (var alg in algs)
                tasks.Add(Task.Run(() => ProcessItem(path, alg)));
            
            return await Task.WhenAll(tasks.AsEnumerable());
        }

        private string ProcessItem(string path, VeldetoHashAlgorithm algIn) {

            // The buffer holds two hex digits per byte plus the terminator. For example, 64 bytes
            // need 129 characters.
            int hashSize = HCWrapperExtensions.VeldetoHc_GetHashSize((int)algIn);

            // The return is a variable length null terminated string of hex digits
            var sb = new StringBuilder(2 * hashSize + 1);
            int res = HCWrapperExtensions.VeldetoHc_CalculateHash(path, (int)algIn, sb, sb.Capacity);
            // Any status other than Ok is a failure and is reported together with the file path.
            if (res != (int)Status.Ok)
                throw new HashCalculatorException((Status)res, path);

            return sb.ToString();

        }
    }
}
