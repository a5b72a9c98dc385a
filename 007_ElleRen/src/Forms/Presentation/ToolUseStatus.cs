/*
 * Phase of a single tool use: start, move or end.
 */
namespace ElleRen.Forms.Presentation;

public enum ToolUseStatus
{
    Start,
    Move,
    End
}
