/*
 * Reads and writes the XMI form of a UML operation template parameter. Either static Load first
 * asks the shared XmiElement.Load and builds a new object only when that returns nothing of this
 * interface. A new object is filled by LoadContent, or becomes a reference when the named entry is
 * only an attribute. SaveContent writes the base content and then the same members in the order
 * LoadContent reads them. The explicit interface members forward to the public properties, so both
 * routes share one set of values.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{	
	public class OperationTemplateParameter : XmiElement, IOperationTemplateParameter
	{
		internal OperationTemplateParameter(XmiFile file, XmiElement parent) : base(file, parent)
		{
			// Tags the instance with its XMI kind before any content is loaded.
			XmiType = XmiType.UmlOperationTemplateParameter;
		}
		
		public static IOperationTemplateParameter Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;

			// The shared result is kept only if it implements IOperationTemplateParameter; null or
			// another type falls through to building a new instance.
			IOperationTemplateParameter result = XmiElement.Load(file, owner, parentXElem, name) as IOperationTemplateParameter;
			if (result == null)
			{
				// With neither a child element nor an attribute of this name there is nothing to
				// load, so null is returned instead of an empty object.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null)) return null;
				result = new OperationTemplateParameter(file, owner);
				// A bare attribute holds only a reference value, which is recorded instead of
				// content; when a child element exists it wins, even if an attribute of the same
				// name is also present.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((OperationTemplateParameter)result).LoadContent(parentXElem.Element(name));
				}
			}
			return result;
		}

		public static IOperationTemplateParameter Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			// xelem is already the parameter's own element, so this overload has no
			// attribute-reference branch.
			IOperationTemplateParameter result = XmiElement.Load(file, owner, xelem) as IOperationTemplateParameter;
			if (result == null)
			{
				result = new OperationTemplateParameter(file, owner);
				((OperationTemplateParameter)result).LoadContent(xelem);
			}
			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// Base content is read first; each member below is then read from xelem with this
			// instance as its owner.
			base.LoadContent(xelem);
			ParameteredElement = Operation.Load(File, this, xelem, "parameteredElement");
			Default = ParameterableElement.Load(File, this, xelem, "default");
			OwnedDefault = ParameterableElement.Load(File, this, xelem, "ownedDefault");
			OwnedParameteredElement = ParameterableElement.Load(File, this, xelem, "ownedParameteredElement");
			Signature = TemplateSignature.Load(File, this, xelem, "signature");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		public override void SaveContent(XmlTextWriter xw)
		{
			// Every single member is skipped when null, so an unset member writes nothing.
			base.SaveContent(xw);
			ParameteredElement?.Save(xw, "parameteredElement");
			Default?.Save(xw, "default");
			OwnedDefault?.Save(xw, "ownedDefault");
			OwnedParameteredElement?.Save(xw, "ownedParameteredElement");
			Signature?.Save(xw, "signature");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}

		public IOperation ParameteredElement { get; set; }
		public IParameterableElement Default { get; set; }
		public IParameterableElement OwnedDefault { get; set; }
		public IParameterableElement OwnedParameteredElement { get; set; }
		public ITemplateSignature Signature { get; set; }
		public List<IComment> OwnedComment { get; set; } = new List<IComment>();
		public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();
		public IRedefinableElement Owner { get; set; }

		// Explicit interface implementations
		IParameterableElement ITemplateParameter.Default
		{
			get => Default;
			set => Default = value;
		}
		
		IParameterableElement ITemplateParameter.OwnedDefault
		{
			get => OwnedDefault;
			set => OwnedDefault = value;
		}
		
		IParameterableElement ITemplateParameter.OwnedParameteredElement
		{
			get => OwnedParameteredElement;
			set => OwnedParameteredElement = value;
		}
		
		IParameterableElement ITemplateParameter.ParameteredElement
		{
			get => ParameteredElement;
			// Because of the cast, only an IOperation or null can be assigned through the
			// interface; any other IParameterableElement throws InvalidCastException.
			set => ParameteredElement = (IOperation)value;
		}
		
		ITemplateSignature ITemplateParameter.Signature
		{
			get => Signature;
			set => Signature = value;
		}
		
		List<IComment> IElement.OwnedComment
		{
			get => OwnedComment;
			set => OwnedComment = value;
		}
		
		List<IRedefinableElement> IElement.OwnedElement
		{
			get => OwnedElement;
			set => OwnedElement = value;
		}
		
		IRedefinableElement IElement.Owner
		{
			get => Owner;
			set => Owner = value;
		}
	}
}
