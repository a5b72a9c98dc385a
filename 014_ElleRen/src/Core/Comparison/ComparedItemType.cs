namespace ElleRen.Core.Comparison
{
	/// <summary>
	/// The kind of item that a comparison entry describes.
	/// </summary>
	public enum ComparedItemType
	{
		None,
		Project,
		Folder,
		Diagram,
		Element,
		Property,
		DiagramProperties,
		FolderProperties,
		// a shape on a diagram
		ConcreteDiagramElement,
		// the name the comparison form gives to Element
		ModelElement = Element,
	}
}
