/*
 * Declares a settable subject usage for SysML elements that have one.
 */
namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLElementWithSubject
{
	#region Public Properties

	ISysMLUsage Subject { get; set; }

	#endregion Public Properties
}
