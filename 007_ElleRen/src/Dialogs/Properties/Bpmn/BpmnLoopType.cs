/*
 * Loop marker of a BPMN task: none, a standard loop or multi-instance.
 */
namespace ElleRen.Dialogs.Properties.Bpmn;

public enum BpmnLoopType
{
    None,
    Standard,
    MultiInstance
}
