/*
 * Declares a diagram message between two concrete diagram elements, with settable FromItem and
 * ToItem ends.
 */
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface IConcreteSysMLLifelineMessage: IConcreteDiagramElement
{
	#region Public Properties

	IConcreteDiagramElement FromItem { get; set; }

	IConcreteDiagramElement ToItem { get; set; }

	#endregion Public Properties
}
