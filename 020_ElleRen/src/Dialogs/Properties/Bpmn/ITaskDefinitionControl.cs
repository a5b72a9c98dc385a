/*
 * BPMN task control that holds a task and builds a save command for a given task.
 */
using ElleRen.Core.DiagramItems.Bpmn;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public interface ITaskDefinitionControl
    {
        BpmnTask Task { get; set; }

        Command GetSaveCommand(BpmnTask task);
    }
}
