/*
 * Holds the mutable state shared while a class is built from parsed source: a text builder, a
 * nesting counter, the UML class, enumeration and operation being filled, and the kind of code
 * unit being processed. It has no logic of its own, so callers read and write the properties in
 * whatever order their parsing needs.
 */
using System.Collections.Generic;
using System.Text;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
	public class ClassParserContext
	{
		private StringBuilder builder = new StringBuilder();
		
		public StringBuilder Builder {
			get { return builder; }
			set { builder = value; }
		}
		
		private int nestingLevel;
		
		public int NestingLevel
		{
			get { return nestingLevel; }
			set { nestingLevel = value; }
		}
		
		private ElleRen.Core.DiagramItems.UmlObjects.UmlClass classElement;
		
		public ElleRen.Core.DiagramItems.UmlObjects.UmlClass ClassElement
		{
			get { return classElement; }
			set { classElement = value; }
		}
		
		private OperationField currentOperation;
		
		public OperationField CurrentOperation
		{
			get { return currentOperation; }
			set { currentOperation = value; }
		}
		
		/// <summary>
		/// Starts as Unknown until a caller assigns the kind of unit being processed.
		/// </summary>
		private ElleRen.SourceCodeParsing.DefaultParser.CodeUnitType currentType = ElleRen.SourceCodeParsing.DefaultParser.CodeUnitType.Unknown;
		
		public ElleRen.SourceCodeParsing.DefaultParser.CodeUnitType CurrentType
		{
			get { return currentType; }
			set { currentType = value; }
		}
		
		private UmlEnumeration enumerationElement;
		
		public UmlEnumeration EnumerationElement
		{
			get { return enumerationElement; }
			set { enumerationElement = value; }
		}
		
		/// <summary>
		/// Exposed only through a getter, so callers can add to and remove from this set but cannot
		/// replace it.
		/// </summary>
		private HashSet<string> internallyDefinedElements = new HashSet<string>();

		public HashSet<string> InternallyDefinedElements
		{
			get { return internallyDefinedElements; }
		}
		
		/// <summary>
		/// Also getter-only, so callers can change the entries but cannot replace the dictionary.
		/// </summary>
		private Dictionary<string, bool> outsideChangeableElements = new Dictionary<string, bool>();

		public Dictionary<string, bool> OutsideChangeableElements
		{
			get { return outsideChangeableElements; }
		}
	}
}
