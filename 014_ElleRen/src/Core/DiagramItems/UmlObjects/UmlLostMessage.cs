using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents UML lost message
	/// </summary>
	[Serializable]
	public class UmlLostMessage : UmlSequenceAction, IDisposable
	{

		/// <summary>
		/// Type key written to and matched against the project XML; renaming it breaks loading of
		/// saved lost messages.
		/// </summary>
		public override string TypeName
		{
			get { return "lost-message"; }
		}

		/// <summary>
		/// Parameterless constructor for deserialization; not for direct use.
		/// </summary>
		protected UmlLostMessage()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlLostMessage"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="type">Message type.</param>
		/// <param name="name">Action name.</param>
		public UmlLostMessage(Project project, UmlSequenceActionType type, string name) : base(project, type, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlLostMessage"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="type">Message type.</param>
		/// <param name="name">Action name.</param>
		/// <param name="id">The identifier.</param>
		public UmlLostMessage(Project project, UmlSequenceActionType type, string name, string id) : base(project, type, name, id)
		{ }

		/// <summary>
		/// Explicit no-op: this type holds nothing that needs releasing.
		/// </summary>
		void IDisposable.Dispose()
		{ }

		/// <summary>
		/// The diagram shape keeps a reference to this model element.
		/// </summary>
		public override IConcreteDiagramElement CreateDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteUmlLostMessage(this, bounds);
		}
	}
}
