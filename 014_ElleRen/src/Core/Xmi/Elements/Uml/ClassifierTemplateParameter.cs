/*
 * Reads and writes a UML classifier template parameter in an XMI document. Both static Load
 * overloads first ask XmiElement.Load for an existing IClassifierTemplateParameter and construct a
 * new instance only when that returns none. LoadContent then fills every property from the XML.
 * SaveContent writes the same properties back under the same names. Explicit interface members
 * forward to the public properties, so callers using ITemplateParameter or IElement share one set
 * of fields.
 */
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

using Xmi;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml;

public class ClassifierTemplateParameter : XmiElement, IClassifierTemplateParameter
	{
		/// <summary>
		/// Starts true, the same value LoadContent passes as the second argument to GetBoolean when
		/// it reads allowSubstitutable.
		/// </summary>
		private bool _allowSubstitutable = true;
		/// <summary>
		/// List-valued members start as empty lists, but their setters accept any list, including
		/// null. LoadContent replaces each list with whatever LoadList returns.
		/// </summary>
		private System.Collections.Generic.List<IClassifier> _constrainingClassifier = new System.Collections.Generic.List<IClassifier>();
		private IClassifier _parameteredElement;
		private IParameterableElement _default;
		private IParameterableElement _ownedDefault;
		private IParameterableElement _ownedParameteredElement;
		private ITemplateSignature _signature;
		private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
		private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
		private IRedefinableElement _owner;

		public bool AllowSubstitutable
		{
			get { return _allowSubstitutable; }
			set { _allowSubstitutable = value; }
		}

		public System.Collections.Generic.List<IClassifier> ConstrainingClassifier
		{
			get { return _constrainingClassifier; }
			set { _constrainingClassifier = value; }
		}

		public IClassifier ParameteredElement
		{
			get { return _parameteredElement; }
			set { _parameteredElement = value; }
		}

		public IParameterableElement Default
		{
			get { return _default; }
			set { _default = value; }
		}

		public IParameterableElement OwnedDefault
		{
			get { return _ownedDefault; }
			set { _ownedDefault = value; }
		}

		public IParameterableElement OwnedParameteredElement
		{
			get { return _ownedParameteredElement; }
			set { _ownedParameteredElement = value; }
		}

		public ITemplateSignature Signature
		{
			get { return _signature; }
			set { _signature = value; }
		}

		public System.Collections.Generic.List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		public System.Collections.Generic.List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// Internal, so instances come from the Load overloads; XmiType is set here to mark the
		/// element as a classifier template parameter.
		/// </summary>
		internal ClassifierTemplateParameter(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlClassifierTemplateParameter;
		}

		/// <summary>
		/// Resolves the member called name under parentXElem. A null parent gives null. An
		/// IClassifierTemplateParameter returned by XmiElement.Load is used as is. If there is
		/// neither a child element nor an attribute called name, the result is null. An attribute
		/// alone, as in &lt;p signature="x"/&gt;, goes to SetReferenceFromAttribute. Otherwise the
		/// child element is parsed by LoadContent, even when an attribute of the same name is also
		/// present.
		/// </summary>
		public static IClassifierTemplateParameter Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			var result = XmiElement.Load(file, owner, parentXElem, name) as IClassifierTemplateParameter;
			if (result == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				result = new ClassifierTemplateParameter(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((ClassifierTemplateParameter)result).LoadContent(parentXElem.Element(name));
			}
			return result;
		}

    /// <summary>
    /// Treats xelem itself as the parameter, with no name lookup. A new instance is created and
    /// parsed only when XmiElement.Load returns nothing castable to IClassifierTemplateParameter.
    /// </summary>
    public static IClassifierTemplateParameter Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as IClassifierTemplateParameter;
			if (result == null)
			{
				result = new ClassifierTemplateParameter(file, owner);
				((ClassifierTemplateParameter)result).LoadContent(xelem);
			}
			return result;
		}

    /// <summary>
    /// base.LoadContent runs before this type's own members are read, and every member is loaded
    /// with this instance as its owner.
    /// </summary>
    protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);
			AllowSubstitutable = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "allowSubstitutable"), true);
			ConstrainingClassifier = LoadList<IClassifier>(File, this, xelem, "constrainingClassifier", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem);
			});
			ParameteredElement = Classifier.Load(File, this, xelem, "parameteredElement");
			Default = ParameterableElement.Load(File, this, xelem, "default");
			OwnedDefault = ParameterableElement.Load(File, this, xelem, "ownedDefault");
			OwnedParameteredElement = ParameterableElement.Load(File, this, xelem, "ownedParameteredElement");
			Signature = TemplateSignature.Load(File, this, xelem, "signature");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem);
			});
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem);
			});
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// XmlTextWriter accepts attributes only before any element content on the open start tag,
		/// so allowSubstitutable is written ahead of base.SaveContent and the child members, even
		/// when it is true. The remaining members follow LoadContent's order, and the ?. calls skip
		/// null single-valued members.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("allowSubstitutable", XmlUtils.BooleanToString(_allowSubstitutable));
			base.SaveContent(xw);
			SaveArray(xw, "constrainingClassifier", ConstrainingClassifier);
			((IXmiElement)ParameteredElement)?.Save(xw, "parameteredElement");
			((IXmiElement)Default)?.Save(xw, "default");
			((IXmiElement)OwnedDefault)?.Save(xw, "ownedDefault");
			((IXmiElement)OwnedParameteredElement)?.Save(xw, "ownedParameteredElement");
			((IXmiElement)Signature)?.Save(xw, "signature");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
		}

		IParameterableElement ITemplateParameter.Default
		{
			get { return (IParameterableElement)Default; }
			set { Default = (IParameterableElement)value; }
		}

		IParameterableElement ITemplateParameter.OwnedDefault
		{
			get { return (IParameterableElement)OwnedDefault; }
			set { OwnedDefault = (IParameterableElement)value; }
		}

		IParameterableElement ITemplateParameter.OwnedParameteredElement
		{
			get { return (IParameterableElement)OwnedParameteredElement; }
			set { OwnedParameteredElement = (IParameterableElement)value; }
		}

		/// <summary>
		/// The setter casts to IClassifier, so assigning an IParameterableElement that is not an
		/// IClassifier through ITemplateParameter throws InvalidCastException; null passes through.
		/// </summary>
		IParameterableElement ITemplateParameter.ParameteredElement
		{
			get { return (IParameterableElement)ParameteredElement; }
			set { ParameteredElement = (IClassifier)value; }
		}

		ITemplateSignature ITemplateParameter.Signature
		{
			get { return (ITemplateSignature)Signature; }
			set { Signature = (ITemplateSignature)value; }
		}

		/// <summary>
		/// These IElement members forward to the public properties, so both views read and write
		/// the same fields.
		/// </summary>
		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}

		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
	}
