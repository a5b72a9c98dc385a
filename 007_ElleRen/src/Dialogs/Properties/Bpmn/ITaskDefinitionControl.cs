/*
 * Control that edits a BpmnTask and builds a save Command for a given task.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn;

public interface ITaskDefinitionControl
{
    BpmnTask Task { get; set; }
    Command GetSaveCommand(BpmnTask task);
}
