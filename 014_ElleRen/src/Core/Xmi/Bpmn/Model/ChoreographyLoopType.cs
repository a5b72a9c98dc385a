/*
 * Lists choreography loop kinds: None, Standard, or sequential or parallel multi-instance.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum ChoreographyLoopType
{
	None,
	Standard,
	MultiInstanceSequential,
	MultiInstanceParallel
}
