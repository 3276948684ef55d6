using System.IO;
using ElveRel.Exceptions;

namespace ElveRel.Services
{
    /// <summary>
    /// Сервис, работающий с файловой системой
    /// </summary>
    public class FileSystemService
    {
        /// <summary>
        /// Получение размера файла
        /// </summary>
        /// <param name="filePath">Полный путь к файлу в файловой системе</param>
        /// <returns>long - размер файла в байтах</returns>
        public long GetFileSize(string filePath)
        {
            // Any failure, such as a missing file, a bad path or no access, surfaces as
            // GetFileSizeException, and the original exception is not kept.
            try
            {
                FileInfo infoOfFile = new FileInfo(filePath);
                return infoOfFile.Length;
            }
            catch
            {
                throw new GetFileSizeException();
            }
        }
    }
}
