using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда не удалось создать ключ реестра
    /// </summary>
    public class CreateRegistryKeyException : Exception
    {
        public CreateRegistryKeyException(string keyPath)
            : base($"Unable to create the registry key HKEY_CURRENT_USER\\{keyPath}.")
        {
        }
    }
}
