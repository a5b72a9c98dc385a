using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Autosar;

/// <summary>
/// AUTOSAR component box: stereotypes, tagged values and name in the box, and the kind's
/// 20 by 20 icon in its top right corner, drawn by DrawIcon.
/// </summary>
[Serializable]
public abstract class ConcreteAsComponent<T> : ConcreteEntity<T> where T : class, IModelElement
{
    protected ConcreteAsComponent() { }

    protected ConcreteAsComponent(T item) : base(item) { }

    protected ConcreteAsComponent(T item, RectangleF bounds) : base(item, bounds) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        RectangleF bounds = Bounds;
        ItemStyle style = param.GetStyle(Style);

        DrawRectangle(drawer, param, bounds, 0, false);
        DrawTaggedValues(drawer, param, false);
        DrawStereotypes(drawer, param, false);
        DrawName(drawer, param);

        // Same place as the runnable entity's icon: 2 pixels inside the right and top padding.
        DrawIcon(drawer, param, new RectangleF(bounds.Right - 22 - style.Padding.Right, bounds.Y + style.Padding.Top + 2, 20, 20));
    }

    /// <summary>A component box keeps nothing of its own beyond the element's common details.</summary>
    public override void SaveDetails(SimXmlWriter sxw) { }

    protected abstract void DrawIcon(DiagramDrawer drawer, DrawingParameters param, RectangleF iconBounds);
}
