using System;

using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.Diagrams.Wireframing
{
	/// <summary>
	/// A class representing a Web Page type diagram.
	/// </summary>
	[Serializable]
	public class WebPageDiagram : WireframingDiagram
	{
		protected WebPageDiagram()
		{
		}
		/// <summary>
		/// Gets the name of this type as it is in the XML.
		/// </summary>
		/// <value>The name of the type.</value>
		public override string TypeName
		{
			// Stored in project XML to identify this diagram type, so changing it breaks loading
			// of saved web-page diagrams.
			get { return "web-page"; }
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="WebPageDiagram"/> class.
		/// </summary>
		/// <param name="folder">The folder.<see cref="IDiagramOwner"/></param>
		public WebPageDiagram(IDiagramOwner folder)
			: base(folder)
		{
			// Set after base construction because the default name is computed from this instance.
			Name = folder.Project.GetDefaultNameForDiagram(this);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="WebPageDiagram"/> class.
		/// </summary>
		/// <param name="folder">The folder.<see cref="IDiagramOwner"/></param>
		/// <param name="id">The id.</param>
		public WebPageDiagram(IDiagramOwner folder, string id)
			: base(folder, id)
		{
			Name = folder.Project.GetDefaultNameForDiagram(this);
		}


		/// <summary>
		/// Gets the type for the default relationship system type.
		/// </summary>
		/// <returns>The type of the default relationship system.</returns>
		protected override Type GetDefaultRelationshipSystemType()
		{
			// Null means this diagram type has no default relationship system.
			return null;
		}
	}
}
