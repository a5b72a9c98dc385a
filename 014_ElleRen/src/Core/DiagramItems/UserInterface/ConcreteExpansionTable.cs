/*
 * Draws an expansion table as a plain rectangle. If the model has an expanded element, that
 * element's states are laid out inside it in rows from left to right. Each state is measured with
 * GetStateSize and drawn with DrawState. A state that does not fit the remaining row width starts
 * a new row, and drawing stops once a row would start below the bottom edge. The element has no
 * name field.
 */
using System;
using System.Drawing;
using System.Xml.Linq;

using SI = global::ElleRen;

using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable()]
public class ConcreteExpansionTable : ConcreteUIObject
{
    /// <summary>
    /// Rotation is turned off for this element.
    /// </summary>
    public override bool IsRotationSupported => false;

    /// <exclude/> <summary>Protected constructor that requires all objects derived from
    /// ConcreteDiagramElement to have a custom deserialization constructor.
    /// </summary>
    protected ConcreteExpansionTable()
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Standard[@For="ConcreteExpansionTable"]'/>
    public ConcreteExpansionTable(ExpansionTable obj) : base(obj)
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Bounds[@For="ConcreteExpansionTable"]'/>
    public ConcreteExpansionTable(ExpansionTable obj, RectangleF bounds) : base(obj, bounds)
    { }

    public override RectangleF GetDefaultBounds()
    {
        // Default size when no bounds are given: 350 wide by 200 high.
        return new RectangleF(0, 0, 350, 200);
    }

    protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);

        RectangleF _bounds = Bounds;

        // Shadow, background and border are drawn before any state, so the states sit on top of
        // the frame.
        drawer.DrawRectangleShadow(style, _bounds);
        drawer.DrawRectangleBackground(style, _bounds);
        drawer.DrawRectangleBorder(style, _bounds);

        // With no expanded element, only the frame is drawn.
        var table = ((ExpansionTable)ModelElement).ExpandedElement;
        if (table != null)
        {
            int count = table.GetExpandableStateCount();

            // The flow starts at the top-left corner inside the padding.
            float x = _bounds.X + style.Padding.Left;
            float y = _bounds.Y + style.Padding.Top;

            // If the top padding alone reaches past the bottom, no state is drawn.
            if (y < _bounds.Bottom)
            {
                for (int i = 0; i < count; i++)
                {
                    SizeF size = table.GetStateSize(drawer, param, i);

                    // When a state would pass the right edge, the flow moves to the left edge of a
                    // new row. The row moves down by this state's height plus the vertical
                    // padding, not by the tallest state already drawn in the row.
                    if ((x + size.Width) > _bounds.Right)
                    {
                        x = _bounds.X + style.Padding.Left;
                        y = y + size.Height + style.Padding.Vertical;

                        // Once the new row starts below the bottom edge, the loop stops and the
                        // rest of the states are skipped.
                        if (y > _bounds.Bottom)
                        {
                            break;
                        }
                    }

                    // Each state gets the rectangle from its start point to the bottom-right
                    // corner of the element as its drawing area.
                    table.DrawState(drawer, param, i, new RectangleF(x, y, _bounds.Right - x, _bounds.Bottom - y));

                    // The next state starts after this state's width plus the horizontal padding.
                    // Example: a left edge of 10 and a 40-wide state with padding 6 put the next
                    // state at x 56.
                    x = x + size.Width + style.Padding.Horizontal;
                }
            }
        }
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Save"]'/>
    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Load"]'/>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Set"]'/>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Location/GetNameField' />
    public override DiagramNavigableField GetNameField()
    {
        // No name field
        return null;
    }
}
