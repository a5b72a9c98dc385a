/*
 * Lists item kinds: Information or Physical; Information is the zero default.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum ItemKind
{
	Information,
	Physical
}
