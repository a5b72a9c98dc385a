/*
 * Contract for elements whose shape is a settable Graphic.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Core.DiagramItems;

public interface ICustomShapeElement : IChangeTrackable
{
    Graphic Shape { get; set; }
}
