/*
 * Same members and values as RequirementsEditor.DefinitionCommandExecutionMode; numbered from 1.
 */
namespace ElleRen.Forms.UseCases;

public enum DefinitionCommandExecutionMode
{
    ImmediateExection = 1,
    ConfirmedExecution = 2
}
