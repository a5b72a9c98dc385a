/*
 * Models an activity node. It holds incoming and outgoing edge references; optional partition,
 * parameter, type and behaviour references; and nested arguments, results and pins. Load builds
 * the node and calls LoadNodeDetails, which Input and Output also call on themselves, so pins
 * found inside a node read their own nested children the same way. Save wraps SaveNodeDetails in a
 * "node" element, and the subclasses wrap it in their own element.
 */
using System;
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class Node : OwnedElement
	{
		private List<Reference> incomings = new List<Reference>();
		private List<Reference> outgoings = new List<Reference>();
		private Reference parameter;
		private Reference nodeType;
		private List<Argument> arguments = new List<Argument>();
		private List<Result> results = new List<Result>();
		private Reference inPartition;
		private Reference behavior;
		/// <summary>
		/// Protected and typed as OwnedElement so that it can hold the Input and Output pins found
		/// while loading.
		/// </summary>
		protected List<OwnedElement> nestedElements = new List<OwnedElement>();

		public List<Reference> Incomings { 
			get { return incomings; }
			set { incomings = value; }
		}
		
		public List<Reference> Outgoings { 
			get { return outgoings; }
			set { outgoings = value; }
		}
		
		public Reference Parameter { 
			get { return parameter; }
			set { parameter = value; }
		}
		
		public Reference NodeType { 
			get { return nodeType; }
			set { nodeType = value; }
		}
		
		public List<Argument> Arguments { 
			get { return arguments; }
			set { arguments = value; }
		}
		
		public List<Result> Results { 
			get { return results; }
			set { results = value; }
		}
		
		public Reference InPartition { 
			get { return inPartition; }
			set { inPartition = value; }
		}
		
		public Reference Behavior { 
			get { return behavior; }
			set { behavior = value; }
		}

		public List<OwnedElement> NestedElements { 
			get { return nestedElements; }
			set { nestedElements = value; }
		}

		public Node(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public static Node Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Node result = new Node(file, owner);
			XmiElement.LoadCommon(result, xelem);
			LoadNodeDetails(file, result, xelem);
			return result;
		}
		
		protected static void LoadNodeDetails(XmiFile file, Node result, XElement xelem)
		{
			result.inPartition = Reference.LoadFromParent(file, xelem, "inPartition");
			// Each call returns a fresh list that replaces the empty initial one.
			result.incomings = Reference.LoadReferenceArray(file, xelem, "incoming").ToList();
			result.outgoings = Reference.LoadReferenceArray(file, xelem, "outgoing").ToList();
			result.parameter = Reference.LoadFromParent(file, xelem, "parameter");
			result.nodeType = Reference.LoadFromParent(file, xelem, "type");
			result.behavior = Reference.LoadFromParent(file, xelem, "behavior");
			
			// Every direct child is tested twice, first by its local name and then by its XMI type
			// attribute. A child that matches both tests is added to two lists.
			foreach (XElement child in xelem.Elements())
			{
				string name = child.Name.LocalName;
				// Reads the type attribute in the file's XMI namespace, which decides whether this
				// child is loaded as a pin.
				string childXmiType = GarreTix.Common.Utils.XmlUtils.GetValue(child.Attribute(file.XmiNamespace + "type"));

				switch (name)
				{
					case "argument":
						result.arguments.Add(Argument.Load(file, result, child));
						break;
					case "result":
						result.results.Add(Result.Load(file, result, child));
						break;
					case "value":
						// Skip value elements
						break;
				}
				
				// A plain string comparison against the pin type names. Input.Load and Output.Load
				// recurse into LoadNodeDetails for the pin's own children.
				if(childXmiType == XmiType.UmlInputPin.Name)
				{
					result.nestedElements.Add(Input.Load(file, result, child));
				}
				else if(childXmiType == XmiType.UmlOutputPin.Name)
				{
					result.nestedElements.Add(Output.Load(file, result, child));
				}
			}
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("node");
			SaveCommon(xw);
			SaveNodeDetails(xw);
			xw.WriteEndElement();
		}
		
		protected void SaveNodeDetails(XmlTextWriter xw)
		{
			SaveReferenceElement(xw, "inPartition", inPartition);
			
			SaveReferenceElements(xw, "incoming", incomings);
			SaveReferenceElements(xw, "outgoing", outgoings);
			
			SaveReferenceElement(xw, "parameter", parameter);
			SaveReferenceElement(xw, "type", nodeType);
			SaveReferenceElement(xw, "behavior", behavior);

			// Writes the same groups that load fills, in this order: arguments, then results, then
			// nested pins, each through its own Save.
			foreach (Argument argument in arguments)
				argument.Save(xw);
			
			foreach(Result result in results)
				result.Save(xw);

			foreach(OwnedElement node in nestedElements)
				node.Save(xw);
		}
	}
}
