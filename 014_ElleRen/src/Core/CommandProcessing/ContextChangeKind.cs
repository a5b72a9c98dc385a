namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// Events that mark a change of the editing context; DiagramChanged and ContextFolderChanged
    /// are raised by user actions.
    /// </summary>
    public enum ContextChangeKind
    {
        // gui
        FormattedTextEditingStarts,
        FormattedTextEditingEnds,
        SelectedTextObject,
        TextSelection,
        // diagramming and editing
        SelectionChanged,
		DiagramChanged, //from outside codebase / user action
        // other
        ContextFolderChanged, //from outside codebase / user action
		FieldChanged,
        ToolChanged,
        Diagram = DiagramChanged
    }
}
