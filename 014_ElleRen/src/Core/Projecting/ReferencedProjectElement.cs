namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// An element picked from a referenced project, with the link to that project. The element
	/// records the link's Uid as the project it comes from.
	/// </summary>
	public class ReferencedProjectElement
	{
		public ReferencedProjectElement(ProjectReferenceLink projectReference, string uid, string name, string typeName, ModelElementBase includedElement)
		{
			ProjectReference = projectReference;
			Uid = uid;
			Name = name;
			TypeName = typeName;
			IncludedElement = includedElement;
			if (includedElement != null && projectReference != null)
				includedElement.ExternalReferenceProjectId = projectReference.Uid;
		}

		public ProjectReferenceLink ProjectReference { get; }

		public string Uid { get; }

		public string Name { get; }

		public string TypeName { get; }

		/// <summary>The element of the referenced project that is taken into the current one.</summary>
		public ModelElementBase IncludedElement { get; }
	}
}
