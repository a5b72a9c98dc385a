/*
 * Model element for a component that can contain other elements and has one stored flag,
 * IsIndirectlyInstantiated. Its provided and required interfaces, realizing classes and artifacts
 * are not stored here; they are computed on each read through GetRelatedElements. Only the flag
 * goes through the component detail element in the project XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Code;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {

	[Serializable]
	public class UmlComponent : ModelElement<ConcreteUmlComponent>, IUmlEntity {
		private bool isIndirectlyInstantiated;

		public override string TypeName { get { return "component"; } }

		public override bool IsContainer { get { return true; } }

		[Comparable]
		public bool IsIndirectlyInstantiated {
			get { return isIndirectlyInstantiated; }
			// Assigning an equal value returns early, so only a real change is reported.
			set {
				if (isIndirectlyInstantiated == value) {
					return;
				}
				MarkAsChanged();
				isIndirectlyInstantiated = value;
			}
		}

		#region Relations
		/// <summary>
		/// Each relation property runs a fresh GetRelatedElements query when it is read.
		/// </summary>
		public IEnumerable<UmlInterface> ProvidedInterfaces {
			get { return GetRelatedElements<UmlInterface>(); }
		}

		public IEnumerable<UmlRequiredInterfaceEnd> RequiredInterfaces {
			get { return GetRelatedElements<UmlRequiredInterfaceEnd>(); }
		}

		public IEnumerable<UmlClass> Realizations {
			get { return GetRelatedElements<UmlClass, UmlRealization>(); }
		}

		public IEnumerable<UmlArtifact> Artifacts {
			get { return GetRelatedElements<UmlArtifact>(); }
		}
		#endregion Relations

		protected UmlComponent() : base() { }

		public UmlComponent(Projecting.Project project, string name) : base(project, name) { }

		public UmlComponent(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlComponent CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlComponent(this, bounds);
		}

		/// <summary>
		/// The attribute is written only when the flag is true, so a false flag produces a bare
		/// component element.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw) {
			xw.WriteStartElement("component");
			if (isIndirectlyInstantiated) {
				xw.WriteAttributeString("indirectly-instantiated", XmlUtils.BooleanToString(isIndirectlyInstantiated));
			}
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
			var component = elem.Element("component");
			if (component == null) {
				return;
			}
			// A missing attribute or a missing element leaves false, which matches what SaveDetail
			// writes for false. The field is set directly, so loading does not call MarkAsChanged.
			isIndirectlyInstantiated = XmlUtils.GetBooleanValue(component.Attribute("indirectly-instantiated"), false);
		}

	}

}
