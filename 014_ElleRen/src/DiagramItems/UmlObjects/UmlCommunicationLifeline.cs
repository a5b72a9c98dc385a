using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a UML Communication Lifeline.
	/// </summary>
	[Serializable]
	public class UmlCommunicationLifeline : UmlEntity
	{
		#region Pole i vlastnosti

		private IClassifier classifierReference;
		private string     classifierName;

		public override string TypeName {
			get { return "communication-lifeline"; }
		}

		public IClassifier ClassifierReference {
			get { return classifierReference; }
			set { classifierReference = value; }
		}

		public string ClassifierName {
			get { return classifierName; }
			set { classifierName = value; }
		}

		#endregion

		#region Konstruktory

		protected UmlCommunicationLifeline() : base() { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		public UmlCommunicationLifeline(Project project, string name)
			: base(project, name)
		{
		}

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name and Id.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		/// <param name="id">The id to give to this item.</param>
		public UmlCommunicationLifeline(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		#endregion

		#region Metode

		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlCommunicationLifeline(this, bounds);
		}

		/// <summary>
		/// The classifier is saved both by name and, when one is linked, by its Uid, so the link
		/// can be restored after loading.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("communication-lifeline");
			xw.WriteAttributeString("classifier-name", ClassifierName);
			if (ClassifierReference != null) {
				xw.WriteAttributeString("classifier-ref", ClassifierReference.Uid);
			}
			xw.WriteEndElement();
		}

		protected override void SetDetailsFromXElement(XElement xElem)
		{
			// This expects the "communication-lifeline" element written by SaveDetail; if it is
			// missing, the attribute reads below dereference null.
			XElement lifelineElem = xElem.Element("communication-lifeline");

			ClassifierName = SimXmlReader.GetValue(lifelineElem.Attribute("classifier-name"));
			if (SimXmlReader.GetValue(lifelineElem.Attribute("classifier-ref")) != null) {
				// Only the Uid is known at this point, so a placeholder with an empty name stands
				// in until the reference is resolved against the project.
				ClassifierReference = new ClassifierPlaceholder(
					SimXmlReader.GetValue(lifelineElem.Attribute("classifier-ref")),
					"");
			}
		}

		#endregion
	}
}
