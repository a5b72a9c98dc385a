using System;

namespace ElleRen.Core.Diagrams.Other
{
    #region Enum KeyRepresentation

    /// <summary>
    /// Defines how fields can be marked as key.
    /// </summary>
    public enum KeyRepresentation
    {
        /// <summary>
        /// Plus or hash symbols used. PK (Primary key) marked with plus.
        /// FK (Foreign key) marked with hash.
        /// PK|FK (primary key which is foreign key also) marked with plus and hash together.
        /// </summary>
        PlusHash,
        /// <summary>
        /// PK (Primary key) or FK (Foreign key) symbols used.
        /// </summary>
        PkFk,
        /// <summary>
        /// Special icons are used to mark key.
        /// </summary>
        Icons
    }
    #endregion
}
