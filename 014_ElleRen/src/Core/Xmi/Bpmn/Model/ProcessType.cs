/*
 * Lists process types: None, the zero default, Public or Private.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum ProcessType
{
	None,
	Public,
	Private
}
