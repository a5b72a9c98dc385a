/*
 * Names two notation versions, One (0) and Two (1).
 */
namespace ElleRen.Core.Diagrams.Other
{
    public enum OrmNotationVersion
    {
        One,
        Two
    }
}
