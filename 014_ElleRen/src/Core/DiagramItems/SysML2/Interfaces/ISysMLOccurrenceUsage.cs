/*
 * Declares an occurrence usage's individual flag and its SysMLPortionKind: occurrence, timeslice
 * or snapshot.
 */
namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLOccurrenceUsage
{
	#region Public Properties

	bool IsIndividual { get; set; }

	SysMLPortionKind PortionKind { get; set; }

	#endregion Public Properties
}
