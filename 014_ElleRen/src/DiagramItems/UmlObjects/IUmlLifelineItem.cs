/*
 * Contract for a lifeline part that draws itself with a drawer and drawing parameters.
 */
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	public interface IUmlLifelineItem
	{
		void Draw(DiagramDrawer drawer, DrawingParameters param);
	}
}
