using System.Collections.Generic;

namespace EvnoRio.Repository
{
    /// <summary>
    /// Possible user rights on repository items
    /// </summary>
    public enum Right
    {
        /// <summary>
        /// Values are distinct numbers, not bit flags, so rights cannot be combined in one value;
        /// callers pass arrays instead.
        /// </summary>
        None = 00, Write = 01, Read = 02, Edit = 03, List = 04
    }
}
