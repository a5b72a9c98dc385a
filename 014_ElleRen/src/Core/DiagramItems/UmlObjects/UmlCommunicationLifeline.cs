/*
 * Communication-diagram lifeline that can be created from a text definition. GetNewItem parses the
 * definition into a name and a classifier type, then links the new lifeline to the classifier
 * found under that type name.
 */
using System;
using System.Text.RegularExpressions;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCommunicationLifeline : GenericCommunicationLifeline<ConcreteUmlCommunicationLifeline>,
		IBindableFromProject {

		protected UmlCommunicationLifeline() : base() { }

		public UmlCommunicationLifeline(Projecting.Project project, string name) : base(project, name) { }

		public UmlCommunicationLifeline(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlCommunicationLifeline CreateTypedDiagramElement(System.Drawing.RectangleF bounds) {
			return new ConcreteUmlCommunicationLifeline(this, bounds);
		}

		/// <summary>
		/// The Name and Type groups come from GetRegex, and a group that did not match yields an
		/// empty string. The lookup uses this instance's Project. ClassifierName keeps the typed
		/// text even when no IClassifier is found and the reference stays null.
		/// </summary>
		public override ISyntacticItem GetNewItem(Projecting.Project project, string definition) {
			var regex = GetRegex(null);
			var match = regex.Match(definition);
			var name = match.Groups["Name"].Value;
			var type = match.Groups["Type"].Value;
			var lifeline = new UmlCommunicationLifeline(project, name) {
				ClassifierReference = (Project.GetModelElementByName(type, typeof(IClassifier)) as IClassifier),
				ClassifierName = type
			};
			return lifeline;
		}
	}

}
