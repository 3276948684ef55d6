using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда принятие лицензионного соглашения не записано или не прочитано
    /// </summary>
    public class LicenseAcceptanceAccessRegistryException : Exception
    {
        public LicenseAcceptanceAccessRegistryException()
            : base("Unable to access the licence agreement acceptance in the registry.")
        {
        }
    }
}
