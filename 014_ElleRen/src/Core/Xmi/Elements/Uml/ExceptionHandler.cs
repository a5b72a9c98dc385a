/*
 * Holds one exception handler read from XMI: the protected node, the handler body, the exception
 * input node and the list of exception types, plus comment and ownership data. Load returns the
 * result of the base loader when it implements IExceptionHandler. Otherwise it builds a new
 * handler and fills it through LoadContent. SaveContent writes the properties back in a fixed
 * order after the base content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ExceptionHandler : XmiElement, IExceptionHandler
	{
		private IObjectNode _exceptionInput;

		public IObjectNode ExceptionInput { get => _exceptionInput; set => _exceptionInput = value; }

		private List<IClassifier> _exceptionType = new List<IClassifier>();

		public List<IClassifier> ExceptionType { get => _exceptionType; set => _exceptionType = value; }

		private IExecutableNode _handlerBody;

		public IExecutableNode HandlerBody { get => _handlerBody; set => _handlerBody = value; }

		private IExecutableNode _protectedNode;

		public IExecutableNode ProtectedNode { get => _protectedNode; set => _protectedNode = value; }

		private List<IComment> _ownedComment = new List<IComment>();

		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

		private IRedefinableElement _owner;

		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		/// <summary>
		/// The explicit IElement members forward to the public properties, so both views share the
		/// same fields.
		/// </summary>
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

		/// <summary>
		/// Code outside the assembly cannot call this constructor. The constructor tags the object
		/// with its XMI type.
		/// </summary>
		internal ExceptionHandler(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlExceptionHandler;
		}

		/// <summary>
		/// A null parent, or a property missing both as an element and as an attribute, gives null.
		/// An attribute on its own becomes a reference through SetReferenceFromAttribute. A child
		/// element, if present, is loaded as content instead.
		/// </summary>
		public static IExceptionHandler Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem is null)
			{
				return null;
			}

			IExceptionHandler ret = XmiElement.Load(file, owner, parentXElem, name) as IExceptionHandler;
			if (ret is null)
			{
				if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
				{
					return null;
				}

				ret = new ExceptionHandler(file, owner);

				if (parentXElem.Element(name) is null && !(parentXElem.Attribute(name) is null))
					ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((ExceptionHandler)ret).LoadContent(parentXElem.Element(name));
			}
			return ret;
		}

		/// <summary>
		/// Uses xelem itself, so anything the base loader does not resolve to an IExceptionHandler
		/// becomes a new handler.
		/// </summary>
		public static IExceptionHandler Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem is null)
				return null;

			IExceptionHandler ret = XmiElement.Load(file, owner, xelem) as IExceptionHandler;
			if (ret is null)
			{
				ret = new ExceptionHandler(file, owner);
				((ExceptionHandler)ret).LoadContent(xelem);
			}
			return ret;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem is null)
				return;

			base.LoadContent(xelem);

			ExceptionInput = ObjectNode.Load(File, this, xelem, "exceptionInput");
			// Classifier here is the loader of that type, because this class has no member of that
			// name.
			ExceptionType = LoadList(File, this, xelem, "exceptionType", (file, parent, elem) => Classifier.Load(file, parent, elem));
			HandlerBody = ExecutableNode.Load(File, this, xelem, "handlerBody");
			ProtectedNode = ExecutableNode.Load(File, this, xelem, "protectedNode");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Writes the base content first. Single objects that are null or not IXmiElement are
		/// skipped, and lists go through SaveArray.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			(ExceptionInput as IXmiElement)?.Save(xw, "exceptionInput");
			SaveArray(xw, "exceptionType", ExceptionType);
			(HandlerBody as IXmiElement)?.Save(xw, "handlerBody");
			(ProtectedNode as IXmiElement)?.Save(xw, "protectedNode");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			(Owner as IXmiElement)?.Save(xw, "owner");
		}
	}
}
