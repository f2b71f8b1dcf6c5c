/*
 * Failure codes as single bits, so several can be OR-ed into one value; zero means none.
 */
using System;

namespace ValleTo
{
    /// <summary>
    /// Example: DBNewNotFound | DBError gives 4 | 32 = 36.
    /// </summary>
    [Flags]
    public enum ExitCodes
    {
        Success = 0,
        GenericError = 1 << 0,
        ParameterError = 1 << 1,
        DBNewNotFound = 1 << 2,
        DBOldNotFound = 1 << 3,
        DBNewNotCompatible = 1 << 4,
        DBError = 1 << 5,
        SameDBVersion = 1 << 6
    }
}
