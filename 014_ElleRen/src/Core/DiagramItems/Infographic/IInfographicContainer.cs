/*
 * Declares an infographic container that supplies a default connector kind and default shape type.
 * It also supplies separate shape types for the start, end, odd and even positions.
 */
using ElleRen.Core.DiagramItems.Drawing;

namespace ElleRen.Core.DiagramItems.Infographic
{
    public interface IInfographicContainer
    {
        BlockConnectorKind DefaultConnectorKind { get; set; }

        ShapeType DefaultShapeType { get; set; }

        ShapeType StartShapeType { get; set; }
        ShapeType EndShapeType { get; set; }
        ShapeType OddShapeType { get; set; }
        ShapeType EvenShapeType { get; set; }

    }
}
