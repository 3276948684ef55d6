using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда у сборки программы нет номера версии
    /// </summary>
    public class ExecutingAssemblyNoVersionException : Exception
    {
        public ExecutingAssemblyNoVersionException()
            : base("The program assembly has no version number.")
        {
        }
    }
}
