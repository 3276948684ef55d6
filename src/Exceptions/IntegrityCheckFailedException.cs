/*
 * Reports a failed check of hc_wrapper.dll, either by wrapping the error that stopped the check or
 * by giving both CRC-32 values.
 */
using System;

namespace ElveRel.Exceptions
{
    /// <summary>
    /// Выбрасывается, когда hc_wrapper.dll не прошла проверку целостности
    /// </summary>
    public class IntegrityCheckFailedException : Exception
    {
        public IntegrityCheckFailedException(Exception inner)
            : base($"Integrity check of hc_wrapper.dll failed: {inner.Message}", inner)
        {
        }

        /// <summary>
        /// X8 prints eight upper-case hex digits, so 255 becomes 000000FF.
        /// </summary>
        public IntegrityCheckFailedException(uint expected, uint actual)
            : base($"Integrity check of hc_wrapper.dll failed: expected CRC-32 {expected:X8}, actual {actual:X8}.")
        {
        }
    }
}
