using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается для индекса алгоритма хеширования вне списка
    /// </summary>
    public class InvalidHashIndexException : Exception
    {
        public InvalidHashIndexException(int index)
            : base($"There is no hash algorithm with index {index}.")
        {
        }
    }
}
