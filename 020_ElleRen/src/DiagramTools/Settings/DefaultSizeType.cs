/*
 * Three default-size options: Predefined, Custom and ByLastElement.
 */
namespace ElleRen.DiagramTools.Settings
{
    public enum DefaultSizeType
    {
        Predefined,
        Custom,
        ByLastElement
    }
}
