/*
 * Definition command execution modes: immediate, valued one, or confirmed, valued two.
 */
namespace ElleRen.Forms.UseCases
{
    public enum DefinitionCommandExecutionMode { ImmediateExection=1, ConfirmedExecution=2 }
}
