using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда не удалось получить размер файла
    /// </summary>
    public class GetFileSizeException : Exception
    {
        public GetFileSizeException()
            : base("Unable to get the file size.")
        {
        }
    }
}
