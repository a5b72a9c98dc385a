/*
 * Declares a layout whose direction is a single FlowDirection value.
 */
namespace ElleRen.Core.DiagramItems.Layouts
{
    public interface IDirectionalLayout
    {
        FlowDirection Direction { get; set; }
    }
}
