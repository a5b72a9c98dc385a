/*
 * BPMN loop types: none, standard or multi-instance, valued zero to two.
 */
namespace ElleRen.Dialogs.Properties.Bpmn
{
    public enum BpmnLoopType {None = 0, Standard = 1, MultiInstance = 2}
}
