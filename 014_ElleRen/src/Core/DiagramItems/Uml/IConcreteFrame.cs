/*
 * Declares a concrete diagram frame that exposes its title's RectangleF bounds.
 */
using System.Drawing;

using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml;

public interface IConcreteFrame: IConcreteDiagramElement
{
	RectangleF TitleBounds { get; }
}
