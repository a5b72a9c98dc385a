/*
 * Contract for items dragged between docking containers: each has an owning container and bounds,
 * draws itself, moves its controls into a container or form, and can attach, detach or leave its
 * parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public interface IDraggableItem
    {
        DockingContainer Owner { get; set; }
        Rectangle Bounds { get; set; }
        void Draw(DockingContainerGraphics g);
        void AddControlsTo(DockingContainer container);
        void AddControlsToForm(Form form);
        void AddTo(DockingContainer dockingContainer);
        void RemoveFrom(DockingContainer dockingContainer);
        void RemoveFromParent();
    }
}
