using System;

namespace SIPSorcery.Media
{
    /// <summary>
    /// Sample rate options for G722.
    /// </summary>
    [Flags]
    public enum G722Flags
    {
        /// <summary>
        /// Flag values combine with bitwise OR.
        /// </summary>
        None = 0,
        SampleRate8000 = 1,
        Packed = 2
    }
}
