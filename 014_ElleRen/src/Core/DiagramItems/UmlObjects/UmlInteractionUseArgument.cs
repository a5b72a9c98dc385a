/*
 * Holds one argument of an interaction use: a name and whether it is an output. Name is the
 * comparison key and display name, and both properties take part in comparison. Save writes an
 * "argument" element whose "type" attribute appears only for outputs, with the value "out".
 * FromXElement reads it back, treating any other type value as an input, and ToString prefixes
 * outputs with "out ".
 */
using GarreTix.Common.Utils;
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlInteractionUseArgument
	{
		#region Properties
		[ComparisonName]
		[ComparisonKey]
		[Comparable]
		public string Name
		{
			get;
			set;
		}

		[Comparable]
		public bool IsOutput
		{
			get;
			set;
		}
		#endregion

		#region Object construction and initialization
		public UmlInteractionUseArgument()
		{
		}

		public UmlInteractionUseArgument(string name) : this()
		{
			Name = name;
		}

		public UmlInteractionUseArgument(string name, bool isOutput) : this(name)
		{
			IsOutput = isOutput;
		}

		/// <summary>
		/// The copy constructor and CopyFrom both take the two properties from the given argument.
		/// </summary>
		public UmlInteractionUseArgument(UmlInteractionUseArgument argument)
		{
			CopyFrom(argument);
		}

		public void CopyFrom(UmlInteractionUseArgument argument)
		{
			IsOutput = argument.IsOutput;
			Name = argument.Name;
		}
		#endregion

		#region IO methods
		public void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("argument");

			xw.WriteAttributeString("name", Name);

			// Inputs get no type attribute; FromXElement reads any value other than "out" as an
			// input.
			if (IsOutput)
				xw.WriteAttributeString("type", "out");

			xw.WriteEndElement();
		}

		public override string ToString()
		{
			// An output named "x" shows as "out x".
			if (IsOutput)
				return "out " + Name;
			return Name;
		}

		public static UmlInteractionUseArgument FromXElement(XElement xElem)
		{
			return new UmlInteractionUseArgument
			       	{
			       		Name = xElem.Attribute("name").GetValue(),
			       		IsOutput = xElem.Attribute("type").GetValue() == "out"
			       	};
		}
		#endregion
	}
}
