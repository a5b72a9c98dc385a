/*
 * Builds a Gate model element from XMI XML and writes it back out. Either static Load overload
 * creates a Gate when XmiElement.Load gives back no IGate; it then calls LoadContent, which runs
 * the base loader and then reads each property from the child elements or attributes of the same
 * name. SaveContent writes those properties in the same order they are loaded. The explicit
 * interface members forward to the public properties, so the class view and the interface view of
 * a Gate share one set of backing fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Inherits file and parent tracking from XmiElement. LoadContent and SaveContent extend the
	/// base versions rather than replace them.
	/// </summary>
	public class Gate : XmiElement, IGate
	{
		#region Fields
		/// <summary>
		/// Collections start as empty lists, so a Gate that was never loaded still returns non-null
		/// lists. LoadContent replaces each list with whatever XmiElement.LoadList returns.
		/// </summary>
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IMessage _message;
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		private VisibilityKind _visibility;
		#endregion

		#region Properties
		public IMessage Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion

		#region IMessageEnd Members
		/// <summary>
		/// Every explicit interface member below only forwards to the matching public property, so
		/// both views always read and write the same field.
		/// </summary>
		IMessage IMessageEnd.Message
		{
			get { return this.Message; }
			set { this.Message = value; }
		}
		#endregion

		#region INamedElement Members
		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}

		/// <summary>
		/// No field backs Name in this class; it forwards to the Name inherited from XmiElement,
		/// which LoadContent also sets.
		/// </summary>
		string INamedElement.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		IStringExpression INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}

		INamespace INamedElement.Namespace
		{
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}

		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}

		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}
		#endregion

		#region IElement Members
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
		#endregion

		#region Construction
		/// <summary>
		/// Internal, so code outside the assembly gets instances through the static Load methods.
		/// It tags the element with its XMI type before any content is read.
		/// </summary>
		internal Gate(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlGate;
		}
		#endregion

		#region Loading
		/// <summary>
		/// Looks up the member called name under parentXElem. It returns null when parentXElem is
		/// null, and also when no usable IGate comes back and there is neither a child element nor
		/// an attribute of that name.
		/// </summary>
		public static IGate Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			// Because of the as cast, a non-null result of another element type also counts as
			// null here, and a new Gate is built instead.
			IGate value = XmiElement.Load(file, owner, parentXElem, name) as IGate;
			if (value == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				value = new Gate(file, owner);
				// Example: for <x message="g1"/> only the attribute exists, so "g1" goes to
				// SetReferenceFromAttribute. If a child element is present, it wins and is fully
				// loaded, even when an attribute of the same name also exists.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((Gate)value).LoadContent(parentXElem.Element(name));
			}
			return value;
		}

		/// <summary>
		/// Unlike the overload above, xelem is the gate's own element, so there is no name lookup
		/// and no attribute-reference case.
		/// </summary>
		public static IGate Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			IGate value = XmiElement.Load(file, owner, xelem) as IGate;
			if (value == null)
			{
				value = new Gate(file, owner);
				((Gate)value).LoadContent(xelem);
			}
			return value;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			// The base content is read first; the properties below come after it.
			base.LoadContent(xelem);

			// The Message type is written in full because inside this class the bare name Message
			// means the property. The same holds for Namespace below.
			this.Message = ElleRen.Core.Xmi.Elements.Uml.Message.Load(this.File, this, xelem, "message");
			// Each matching child element goes through the delegate to Dependency.Load, with this
			// gate passed as the parent.
			this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return Dependency.Load(file, parent, elem);
				});
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return Comment.Load(file, parent, elem);
				});
			this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return RedefinableElement.Load(file, parent, elem);
				});
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
		}
		#endregion

		#region Saving
		/// <summary>
		/// Writes the properties in the same order LoadContent reads them, and skips single-valued
		/// members that are null.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			if (this.Message != null)
				this.Message.Save(xw, "message");
			// SaveArray is called even when a list is empty; what it writes in that case is
			// decided by SaveArray.
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			if (this.NameExpression != null)
				this.NameExpression.Save(xw, "nameExpression");
			if (this.Namespace != null)
				this.Namespace.Save(xw, "namespace");
			if (this.QualifiedName != null)
				xw.WriteElementString("qualifiedName", this.QualifiedName);
			if (this.Visibility != null)
				this.Visibility.Save(xw, "visibility");
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			if (this.Owner != null)
				this.Owner.Save(xw, "owner");
		}
		#endregion
	}
}
