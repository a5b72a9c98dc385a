/*
 * Lists the kinds of list in an ODT document: bulleted or numbered.
 */
namespace ElleRen.Core.Odt
{
    public enum ListStyles
    {
        Bullet,
        Number
    }
}
