/*
 * Process visibility kinds; None is zero, the default value.
 */
namespace ElleRen.Core.DiagramItems.Bpmn;

public enum BpmnProcessType
{
    None,
    Private,
    Public
}
