using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда лицензионное соглашение не загружается из RTF
    /// </summary>
    public class LicenseLoadFromRtfException : Exception
    {
        public LicenseLoadFromRtfException()
            : base("Unable to load the licence agreement from RTF.")
        {
        }
    }
}
