/*
 * Finds a free spot for a new element beside an existing one by trying candidate rectangles in a
 * widening zigzag until the diagram reports empty space. FollowLeftRightDirection sets the shared
 * startDirection field from where an item's linked elements lie, and FindFreePosition reads it to
 * pick the first side to try. Call the former first when the side matters.
 */
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using System;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Layouts.AutoPositioning;

public class FreePositionSearcher
{
    ElleRen.Core.Projecting.Diagram diagram;
    public ElleRen.Core.Projecting.Diagram Diagram
    {
        get
        {
            return diagram;
        }
    }

    int stepY = 10;
    public int StepY
    {
        get
        {
            return stepY;
        }
        set
        {
            stepY = value;
        }
    }

    int stepX = 100;
    public int StepX
    {
        get
        {
            return stepX;
        }
        set
        {
            stepX = value;
        }
    }

    int maxY = 300;
    public int MaxY
    {
        get
        {
            return maxY;
        }
        set
        {
            maxY = value;
        }
    }

    /// <summary>
    /// Only FollowLeftRightDirection changes this, so searches start to the right until it is
    /// called.
    /// </summary>
    Direction startDirection = Direction.Right;

    public FreePositionSearcher(ElleRen.Core.Projecting.Diagram diagram)
    {
        this.diagram = diagram;
    }

    public RectangleF FindFreePosition(RectangleF contextBounds, SizeF elementSize)
    {
        RectangleF freeRectangle;
        int shiftY = 0;
        int shiftX = 0;

        if (startDirection == Direction.Right)
        {
            // The centres are half of both widths plus stepX apart, which leaves a gap of stepX.
            // For example, context width 100, element width 50 and stepX 100 give 175, which puts
            // the element's left edge 100 past the context's right edge.
            shiftX = (int)((contextBounds.Width + elementSize.Width) / 2) + stepX;
        }
        else
        {
            shiftX = -(int)((contextBounds.Width + elementSize.Width) / 2) - stepX;
        }

        do
        {
            // The candidate is centred on the context and shifted by the current offsets. It is
            // built before the offsets advance, so the first candidate uses shiftY 0.
            freeRectangle = new RectangleF(
                contextBounds.X + (contextBounds.Width - elementSize.Width) / 2.0f + shiftX,
                contextBounds.Y + (contextBounds.Height - elementSize.Height) / 2.0f + shiftY,
                elementSize.Width,
                elementSize.Height
            );
            // Vertical offsets alternate sides and grow by stepY: with stepY 10 the candidates sit
            // at 0, 10, -20, 30, -40 and so on.
            if (shiftY > 0)
            {
                shiftY = -shiftY - stepY;
            }
            else
            {
                shiftY = -shiftY + stepY;
            }

            // When the next vertical offset would pass maxY, it restarts at 0 and the horizontal
            // offset moves to the other side one stepX further out, so 175 becomes -275 and then
            // 375.
            if (Math.Abs(shiftY) > maxY)
            {
                //new direction
                shiftY = 0;
                if (shiftX > 0)
                {
                    shiftX = -shiftX - stepX;
                }
                else
                {
                    shiftX = -shiftX + stepX;
                }
            }
        } while (!diagram.IsEmptySpace(freeRectangle, null));
        return freeRectangle;
    }

    public void FollowLeftRightDirection(ElleRen.Core.Projecting.IConcreteDiagramElement item)
    {
        // Collects the far end of every relationship, skipping self-links and null ends. An
        // element linked more than once is counted once per link.
        System.Collections.Generic.List<ElleRen.Core.Projecting.IConcreteDiagramElement> connectedItems = new System.Collections.Generic.List<ElleRen.Core.Projecting.IConcreteDiagramElement>();
        connectedItems.AddRange(
            item.Relationships
            .Where(x => x.ToItem != item && x.ToItem != null)
            .Select(x => x.ToItem));

        connectedItems.AddRange(
            item.Relationships
            .Where(x => x.FromItem != item && x.FromItem != null)
            .Select(x => x.FromItem));

        // Neighbours with exactly the same X as item count toward neither side.
        var leftItems = connectedItems.Where(x => x.Bounds.X < item.Bounds.X);
        var counterLeft = leftItems.Count();

        var rightItems = connectedItems.Where(x => x.Bounds.X > item.Bounds.X);
        var counterRight = rightItems.Count();

        // A single neighbour sends the search to the opposite side, and one at the same X gives
        // Left.
        if (connectedItems.Count == 1)
        {
            if (counterLeft > counterRight)
            {
                startDirection = Direction.Right;
            }
            else
            {
                startDirection = Direction.Left;
            }
            return;
        }
        if (connectedItems.Count == 0)
        {
            startDirection = Direction.Right;
            return;
        }
        // With several neighbours, the search goes toward the side that holds more of them.
        if (counterLeft > counterRight)
        {
            startDirection = Direction.Left;
            return;
        }
        else if (counterLeft < counterRight)
        {
            startDirection = Direction.Right;
            return;
        }
        else
        {
            //equal, counterparts elements to left and right
            var leftElement = (Projecting.IOrderableItem)leftItems
                .OrderByDescending(x => ((Projecting.IOrderableItem)x).CreationDate)
                .FirstOrDefault();
            // On a tie, the side whose newest neighbour was created later wins. Every neighbour on
            // that side must implement IOrderableItem or the cast throws, and an empty side counts
            // as DateTime.MinValue.
            var leftDate = leftElement == null ? DateTime.MinValue : leftElement.CreationDate;

            var rightElement = (Projecting.IOrderableItem)rightItems
                .OrderByDescending(x => ((Projecting.IOrderableItem)x).CreationDate)
                .FirstOrDefault();
            var rightDate = rightElement?.CreationDate ?? DateTime.MinValue;

            // Equal dates, including two empty sides, fall back to Right.
            if (leftDate > rightDate)
            {
                startDirection = Direction.Left;
            }
            else
            {
                startDirection = Direction.Right;
            }
        }
    }
}
