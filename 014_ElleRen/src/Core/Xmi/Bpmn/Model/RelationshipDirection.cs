/*
 * Lists relationship directions: None by default, Forward, Backward or Both.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum RelationshipDirection
{
	None,
	Forward,
	Backward, 
	Both 
}
