/*
 * Activity-flow relation that carries an optional guard text beside its name. The guard is saved
 * as an attribute of a control-flow element and read back after the base details. Editing the Name
 * field parses a single string into both name and guard.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlControlFlow : AbstractRelation<ConcreteUmlControlFlow> {
		public override string TypeName { get { return "control-flow"; } }
		/// <summary>
		/// Unlike the Comparable properties elsewhere, this setter does not call MarkAsChanged.
		/// </summary>
		public string Guard { get { return guard; } set { guard = value; } }
		private string guard = "";

		protected UmlControlFlow() : base() { }

		public UmlControlFlow(Projecting.Project project, string name) : base(project, name) { }

		public UmlControlFlow(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlControlFlow CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlControlFlow(this);
		}

		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("control-flow");
			// The attribute is always written, even when the guard is empty.
			xw.WriteAttributeString("guard", Guard);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
			base.SetDetailsFromXElement(reader, elem);
			var flow = elem.Element("control-flow");
			if (flow == null) {
				return;
			}
			Guard = XmlUtils.GetValue(flow.Attribute("guard"));
		}
		
		public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento) {
			var name = field.Name;
			if (name == "Name") {
				// The guard may sit in brackets before or after the name. Bracket characters are
				// excluded from the guard text, and the name stops at the first opening bracket.
				// For example, "[x > 0] go" gives name "go" and guard "x > 0". The input "go
				// [done]" gives name "go" and guard "done".
				var nameRegex = new Regex(@"\s*(\[(?<Guard1>[^][]*)\])?\s*(?<Name>[^[]*)(\[(?<Guard2>[^][]*)\])?\s*");
				var match = nameRegex.Match(newValue);
				var inputName = match.Groups["Name"].Value.Trim();
				var inputGuard = match.Groups["Guard1"].Value.Trim();
				// When brackets appear on both sides, the leading guard wins, and the trailing
				// guard is used only if the leading one is blank.
				if (string.IsNullOrWhiteSpace(inputGuard)) {
					inputGuard = match.Groups["Guard2"].Value.Trim();
				}
				Name = inputName;
				Guard = inputGuard;
				dependantChangeMemento = null;
				return true;
			}
			return base.SetField(field, newValue, out dependantChangeMemento);
		}

	}

}
