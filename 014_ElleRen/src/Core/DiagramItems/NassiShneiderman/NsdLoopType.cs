/*
 * Nassi-Shneiderman loop forms. Before is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.NassiShneiderman
{
    public enum NsdLoopType
    {
        Before,
        After,
        Repeat
    }
}
