/*
 * Item that can be dragged between docking containers. It has an owner and bounds and draws
 * itself. It adds its controls to a container or form, and adds itself to or removes itself from
 * containers or its parent.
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
