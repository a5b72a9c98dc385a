/*
 * Declares settable entry, do and exit action usages for SysML elements that hold them.
 */
namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLElementWithActions
{
	#region Public Properties

	ISysMLUsage EntryAction { get; set; }

	ISysMLUsage DoAction { get; set; }

	ISysMLUsage ExitAction { get; set; }

	#endregion Public Properties
}
