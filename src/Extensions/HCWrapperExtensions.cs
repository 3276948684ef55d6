using System.Runtime.InteropServices;
using System.Text;

namespace ElveRel.Extensions
{
    /// <summary>
    /// Функции библиотеки хеширования hc_wrapper.dll
    /// </summary>
    public static class HCWrapperExtensions
    {
        /// <summary>
        /// Length of the algorithm's digest in bytes.
        /// </summary>
        [DllImport("hc_wrapper.dll")]
        public static extern int VeldetoHc_GetHashSize(int algorithm);

        /// <summary>
        /// Writes the file's digest into hash as hex digits and returns a Status code.
        /// </summary>
        [DllImport("hc_wrapper.dll")]
        public static extern int VeldetoHc_CalculateHash(string path, int algorithm, StringBuilder hash, int hashSize);
    }
}
