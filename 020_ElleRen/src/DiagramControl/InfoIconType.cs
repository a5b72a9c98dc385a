/*
 * Info icon kinds of the diagram control, with None as the first value.
 */
namespace ElleRen.DiagramControl
{
    public enum InfoIconType { None, MultipleUsageOfElement, AssociatedDiagrams, Hyperlink, Documentation, ActiveFieldOrder, EntityData, ExternalElement, ElementComments, Lock}

}
