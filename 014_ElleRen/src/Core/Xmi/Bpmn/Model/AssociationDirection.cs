/*
 * Lists BPMN association directions: None, the zero default, One or Both.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum AssociationDirection
{
	None,
	One,
	Both
}
