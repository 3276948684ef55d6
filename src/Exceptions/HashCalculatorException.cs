using System;
using ElveRel.Enums;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда hc_wrapper.dll возвращает ненулевой код
    /// </summary>
    public class HashCalculatorException : Exception
    {
        public HashCalculatorException(Status status, string path)
            : base($"Hash calculation failed with status {status}: {path}")
        {
        }
    }
}
