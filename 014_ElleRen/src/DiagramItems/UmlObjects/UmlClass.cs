namespace ElleRen.DiagramItems.UmlObjects {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Xml;
	using System.Xml.Linq;

	using ElleRen.Projecting;
	using ElleRen.Projecting.Searching;
	using ElleRen.ProjectXml;
	using ElleRen.Types;
	using ElleRen.Utils;

	/// <summary>
    /// A Uml Class.
    /// </summary>
	[Serializable()]
    public class UmlClass : UmlEntity, IClassifier {
		/// <summary>
		/// The possible allowed types.
		/// </summary>
		private static List<Type> allowedTypes = new List<Type>(new Type[] { typeof(UmlPart), typeof(UmlClass), typeof(UmlPort) });

		/// <summary>
		/// Whether or not to allow composite structure.
		/// </summary>
		private bool allowCompositeStructure;

		/// <summary>
		/// The attributes of this class.
		/// </summary>
		private List<UmlAttribute> attributes = new List<UmlAttribute>();

		/// <summary>
		/// The operations of this class.
		/// </summary>
		private List<UmlOperation> operations = new List<UmlOperation>();

		/// <summary>
		/// Gets the name of the type of item.
		/// </summary>
		/// <value>The name of the type.</value>
		public override string TypeName {
			get {
				return "class";
			}
		}

		/// <summary>
		/// Gets the attributes.
		/// </summary>
		/// <value>The attributes.</value>
		public List<UmlAttribute> Attributes {
			get {
				return attributes;
			}
			private set {
				attributes = value;
			}
		}

		/// <summary>
		/// Gets the operations.
		/// </summary>
		/// <value>The operations.</value>
		public List<UmlOperation> Operations {
			get {
				return operations;
			}
			private set {
				operations = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not this item is a container.
		/// </summary>
		/// <value><c>true</c> if this item is container; otherwise, <c>false</c>.</value>
		public override bool IsContainer {
			get {
				// Only a class that allows composite structure acts as a container. The allowed
				// nested types below are reported either way.
				return allowCompositeStructure;
			}
		}

		/// <summary>
		/// Gets or sets whether or not to allow composite structure.
		/// </summary>
		/// <value>Whether or not to allow composite structure. </value>
		public bool AllowCompositeStructure {
			get {
				return allowCompositeStructure;
			}
			set {
				allowCompositeStructure = value;
			}
		}

		/// <summary>
		/// Gets the nested item types that are allowed.
		/// </summary>
		/// <value>The allowed nested item types.</value>
		public override System.Collections.ObjectModel.ReadOnlyCollection<Type> AllowedNestedItems {
			get {
				// All instances share one static list, and callers get a read-only wrapper around
				// it.
				return allowedTypes.AsReadOnly();
			}
		}

		/// <summary>
		/// Initializes a new instance of the Uml Class class.
		/// </summary>
		/// <remarks>This constructor is used for deserialization only.</remarks>
		protected UmlClass() : base() {
		}

		/// <summary>
		/// Initializes a new instance of the Uml Class class.
		/// </summary>
		/// <param name="project">The project that this object will live in.</param>
		/// <param name="name">The name of this object.</param>
		public UmlClass(Project project, string name) : base(project, name) {
		}

		/// <summary>
		/// Initializes a new instance of the Uml Class class.
		/// </summary>
		/// <param name="project">The project that this object will live in.</param>
		/// <param name="name">The name of this object.</param>
		/// <param name="id">The ID of this object.</param>
		public UmlClass(Project project, string name, string id) : base(project, name, id) {
		}

		/// <summary>
		/// Sets the settings of this object. A class applies no settings here.
		/// </summary>
		public override void SetSettings() {
		}

		/// <summary>
		/// Gets a concrete item that will be shown on a diagram.
		/// </summary>
		/// <param name="bounds">The bounds of the item.</param>
		/// <returns>A diagram item.</returns>
		public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) {
			return new ConcreteUmlClass(this, bounds);
		}

		/// <summary>
		/// Saves the details of this item.
		/// </summary>
		/// <param name="xw">The XmlTextWriter to use.</param>
		public override void SaveDetail(XmlTextWriter xw) {
			// The element is written only when the flag is set, and loading treats its mere
			// presence as true. A false value is therefore encoded by leaving the element out.
			if (allowCompositeStructure == true) {
				xw.WriteElementString("allow-composite-structure", null);
			}
			// The attributes and operations wrappers are always written, even when they are empty.
			// Loading dereferences both without a null check, so dropping either wrapper would
			// make the load throw.
			xw.WriteStartElement("attributes");
			foreach (UmlAttribute att in this.Attributes) {
				this.SaveAttribute(xw, att);
			}
			xw.WriteEndElement();
			xw.WriteStartElement("operations");
			foreach (UmlOperation op in this.Operations) {
				this.SaveOperation(xw, op);
			}
			xw.WriteEndElement();
		}

		/// <summary>
		/// Saves the attribute.
		/// </summary>
		/// <param name="xw">The XmlTextWriter to use.</param>
		/// <param name="att">The attribute to save.</param>
		private void SaveAttribute(XmlTextWriter xw, UmlAttribute att) {
			xw.WriteStartElement("attribute");
			xw.WriteAttributeString("name", att.Name);
			xw.WriteAttributeString("type", att.Type);
			// The visibility is stored by name and read back through ParseVisibilityByName, so the
			// names must round-trip.
			xw.WriteAttributeString("visibility", att.Visibility.Name);
			xw.WriteAttributeString("abstract", SimXmlWriter.BooleanToString(att.IsAbstract));
			xw.WriteAttributeString("virtual", SimXmlWriter.BooleanToString(att.IsVirtual));
			xw.WriteAttributeString("default-value", att.DefaultValue);
			xw.WriteStartElement("stereotypes");
			foreach (string stereo in att.Stereotypes) {
				xw.WriteElementString("stereotype", stereo);
			}
			xw.WriteEndElement();
			xw.WriteEndElement();
		}

		/// <summary>
		/// Saves the operation.
		/// </summary>
		/// <param name="xw">The XmlTextWriter to use.</param>
		/// <param name="op">The operation to save.</param>
		private void SaveOperation(XmlTextWriter xw, UmlOperation op) {
			xw.WriteStartElement("operation");
			xw.WriteAttributeString("name", op.Name);
			// The return type is stored under "type", the same key used for attributes, and
			// loading reads it from that key.
			xw.WriteAttributeString("type", op.ReturnType);
			xw.WriteAttributeString("visibility", op.Visibility.Name);
			xw.WriteAttributeString("abstract", SimXmlWriter.BooleanToString(op.IsAbstract));
			xw.WriteAttributeString("virtual", SimXmlWriter.BooleanToString(op.IsVirtual));
			xw.WriteStartElement("parameters");
			foreach (UmlOperationParameter param in op.Parameters) {
				xw.WriteStartElement("parameter");
				xw.WriteAttributeString("name", param.Name);
				xw.WriteAttributeString("type", param.Type);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.WriteStartElement("stereotypes");
			foreach (string stereo in op.Stereotypes) {
				xw.WriteElementString("stereotype", stereo);
			}
			xw.WriteEndElement();
			xw.WriteEndElement();
		}

		/// <summary>
		/// Sets the details from the xml element.
		/// </summary>
		/// <param name="elem">The xml element to read from.</param>
		protected override void SetDetailsFromXElement(XElement elem) {
			if (elem.Element("allow-composite-structure") != null) {
				this.allowCompositeStructure = true;
			}
			// Loading assumes the element holds an "attributes" child. If it is missing, Element
			// returns null and the foreach throws. Loaded items are appended to the existing
			// lists, so loading twice duplicates them.
			foreach (XElement atElem in elem.Element("attributes").Elements("attribute")) {
				UmlAttribute att = new UmlAttribute("");
				att.Name = SimXmlReader.GetValue(atElem.Attribute("name"));
				att.Type = SimXmlReader.GetValue(atElem.Attribute("type"));
				att.Visibility = VisibilityTypes.ParseVisibilityByName(SimXmlReader.GetValue(atElem.Attribute("visibility")));
				att.IsAbstract = SimXmlReader.GetBoolean(atElem.Attribute("abstract"));
				att.IsVirtual = SimXmlReader.GetBoolean(atElem.Attribute("virtual"));
				att.DefaultValue = SimXmlReader.GetValue(atElem.Attribute("default-value"));
				// Stereotypes are optional on read, so elements without a "stereotypes" child
				// still load.
				if (atElem.Element("stereotypes") != null) {
					foreach (XElement stereoElem in atElem.Element("stereotypes").Elements("stereotype")) {
						string value = XmlUtils.GetValue(stereoElem);
						att.Stereotypes.Add(value);
					}
				}
				this.Attributes.Add(att);
			}

			// The order of operations in the XML becomes the list order, which also sets the order
			// in which Search tries them.
			foreach (XElement opElem in elem.Element("operations").Elements("operation")) {
				UmlOperation op = new UmlOperation("");
				op.Name = SimXmlReader.GetValue(opElem.Attribute("name"));
				op.ReturnType = SimXmlReader.GetValue(opElem.Attribute("type"));
				op.Visibility = VisibilityTypes.ParseVisibilityByName(SimXmlReader.GetValue(opElem.Attribute("visibility")));
				op.IsAbstract = SimXmlReader.GetBoolean(opElem.Attribute("abstract"));
				op.IsVirtual = SimXmlReader.GetBoolean(opElem.Attribute("virtual"));

				// Parameters and stereotypes are optional on read, but "operations" itself is not.
				if (opElem.Element("parameters") != null) {
					foreach (XElement parameterElem in opElem.Element("parameters").Elements("parameter")) {
						// Parameter attributes are read with XmlUtils, while the attributes of the
						// operation itself are read with SimXmlReader.
						string name = XmlUtils.GetValue(parameterElem.Attribute("name"));
						string type = XmlUtils.GetValue(parameterElem.Attribute("type"));
						UmlOperationParameter parameter = new UmlOperationParameter(name, type);
						op.Parameters.Add(parameter);
					}
				}
				if (opElem.Element("stereotypes") != null) {
					foreach (XElement stereoElem in opElem.Element("stereotypes").Elements("stereotype")) {
						string value = XmlUtils.GetValue(stereoElem);
						op.Stereotypes.Add(value);
					}
				}
				this.Operations.Add(op);
			}
		}

		/// <summary>
		/// Searches this object for the given criteria. If the criteria is found, a successful SearchInfo is returned
		/// with the details. Otherwise, SearchInfo.Unsuccessful is returned.
		/// </summary>
		/// <param name="request">The criteria to search for.</param>
		/// <returns>A SearchInfo.</returns>
		public override SearchInfo Search(SearchRequest request) {
			// The base search runs first, so a hit there takes precedence over any attribute or
			// operation hit. The first success of any kind ends the search.
			SearchInfo nameSearch = base.Search(request);
			if (nameSearch.Successful == true) {
				return nameSearch;
			}

			if (request.SearchInAttributes == true) {
				foreach (UmlAttribute att in this.Attributes) {
					// For each attribute, the name, type and default value are tried in that
					// order, and attributes are tried in list order.
					nameSearch = request.EvaluateAttribute(att.Name);
					if (nameSearch.Successful == true) {
						return nameSearch;
					}

					nameSearch = request.EvaluateAttribute(att.Type);
					if (nameSearch.Successful == true) {
						return nameSearch;
					}

					nameSearch = request.EvaluateAttribute(att.DefaultValue);
					if (nameSearch.Successful == true) {
						return nameSearch;
					}
				}
			}
			if (request.SearchInOperations == true) {

				foreach (UmlOperation op in operations) {
					// The operation name and each parameter's name and type go through
					// EvaluateOperation. The return type goes through EvaluateAttribute instead,
					// so it is matched under the attribute criteria.
					nameSearch = request.EvaluateOperation(op.Name);
					if (nameSearch.Successful == true) {
						return nameSearch;
					}
					
					nameSearch = request.EvaluateAttribute(op.ReturnType);
					if (nameSearch.Successful == true) {
						return nameSearch;
					}

					for (int i = 0; i < op.Parameters.Count; i++) {
						nameSearch = request.EvaluateOperation(op.Parameters[i].Name);
						if (nameSearch.Successful == true) {
							return nameSearch;
						}
						nameSearch = request.EvaluateOperation(op.Parameters[i].Type);
						if (nameSearch.Successful == true) {
							return nameSearch;
						}
					}
				}
			}
			// This is returned only when no enabled check matched, including when both attribute
			// and operation searching are turned off.
			return SearchInfo.Unsuccessful;
		}

	}
}
