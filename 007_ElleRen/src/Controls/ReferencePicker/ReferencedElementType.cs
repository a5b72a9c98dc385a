namespace ElleRen.Controls.ReferencePicker
{
    /// <summary>
    /// The kind of element a reference may point to. Any places no restriction.
    /// </summary>
    public enum ReferencedElementType
    {
        Any,
        DiagramElement,
        ModelElement,
        Folder,
        Diagram,
        Field
    }

    /// <summary>
    /// What happens when a reference names an element that is not found.
    /// </summary>
    public enum UnknownElementBehavior
    {
        CreateNewElement,
        OnlyTextName,
        /// <summary>A name that matches no element stays a name-only reference.</summary>
        UseGlue,
        /// <summary>A name that matches no element is kept as a name-only reference and the element is also created.</summary>
        CreateGlueAndElement
    }
}
