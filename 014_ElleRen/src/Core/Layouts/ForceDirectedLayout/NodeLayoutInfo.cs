/*
 * A mutable holder that pairs a diagram element with a Vector velocity and a Point, all set in the
 * constructor and replaceable through setters.
 */
using System.Drawing;

namespace ElleRen.Core.Layouts.ForceDirectedLayout;

class NodeLayoutInfo
{
    ElleRen.Core.Projecting.IConcreteDiagramElement node;
    public ElleRen.Core.Projecting.IConcreteDiagramElement Node
    {
        get
        {
            return node;
        }
        set
        {
            node = value;
        }
    }

    /// <summary>
    /// Vector is a struct, so the getter returns a copy. Setting Velocity.Magnitude directly does
    /// not compile, so assign a whole new Vector.
    /// </summary>
    Vector velocity;
    public Vector Velocity
    {
        get
        {
            return velocity;
        }
        set
        {
            velocity = value;
        }
    }

    /// <summary>
    /// An integer Point, so fractional positions, such as those from Vector.ToPoint, are truncated
    /// before they are stored.
    /// </summary>
    Point nextPosition;
    public Point NextPosition
    {
        get
        {
            return nextPosition;
        }
        set
        {
            nextPosition = value;
        }
    }

    public NodeLayoutInfo(
        ElleRen.Core.Projecting.IConcreteDiagramElement node,
        Vector velocity,
        Point nextPosition)
    {
        this.node = node;
        this.velocity = velocity;
        this.nextPosition = nextPosition;
    }
}
