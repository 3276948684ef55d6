using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ElveRel.Extensions
{
    /// <summary>
    /// Функции kernel32 для загрузки библиотеки и получения пути к ней
    /// </summary>
    public static class KernelExtensions
    {
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);

        [DllImport("kernel32", SetLastError = true)]
        public static extern uint GetModuleFileName(IntPtr module, StringBuilder fileName, uint size);
    }
}
