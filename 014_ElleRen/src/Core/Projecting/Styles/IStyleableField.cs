/*
 * Styleable field that can also supply its default field style.
 */
namespace ElleRen.Core.Projecting.Styles
{
    public interface IStyleableField : IStyleable
    {
        ItemStyle GetDefaultFieldStyle();
    }
}
