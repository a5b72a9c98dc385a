/*
 * Maps a UML Clause between XMI and an object model: its body and test node lists, body output
 * pins, decider pin, links to predecessor and successor clauses, comments, owned elements and
 * owner. The Load overloads reuse whatever IClause XmiElement.Load returns for the element, and
 * otherwise build a Clause and parse it with LoadContent. SaveContent writes the members back in
 * the same order and under the same names that LoadContent reads them.
 */
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

using Xmi;
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml;

public class Clause : XmiElement, IClause
	{
		/// <summary>
		/// Each list starts empty; LoadContent replaces them with LoadList results, and the setters
		/// take any list, null included.
		/// </summary>
		private System.Collections.Generic.List<IExecutableNode> _body = new System.Collections.Generic.List<IExecutableNode>();
		private System.Collections.Generic.List<IOutputPin> _bodyOutput = new System.Collections.Generic.List<IOutputPin>();
		private IOutputPin _decider;
		private System.Collections.Generic.List<IClause> _predecessorClause = new System.Collections.Generic.List<IClause>();
		private System.Collections.Generic.List<IClause> _successorClause = new System.Collections.Generic.List<IClause>();
		private System.Collections.Generic.List<IExecutableNode> _test = new System.Collections.Generic.List<IExecutableNode>();
		private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
		private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
		private IRedefinableElement _owner;

		public System.Collections.Generic.List<IExecutableNode> Body
		{
			get { return _body; }
			set { _body = value; }
		}

		public System.Collections.Generic.List<IOutputPin> BodyOutput
		{
			get { return _bodyOutput; }
			set { _bodyOutput = value; }
		}

		public IOutputPin Decider
		{
			get { return _decider; }
			set { _decider = value; }
		}

		public System.Collections.Generic.List<IClause> PredecessorClause
		{
			get { return _predecessorClause; }
			set { _predecessorClause = value; }
		}

		public System.Collections.Generic.List<IClause> SuccessorClause
		{
			get { return _successorClause; }
			set { _successorClause = value; }
		}

		public System.Collections.Generic.List<IExecutableNode> Test
		{
			get { return _test; }
			set { _test = value; }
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
		/// Internal, so Load builds the instances; XmiType marks each one as a clause.
		/// </summary>
		internal Clause(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlClause;
		}

		/// <summary>
		/// A null parent gives null, and so does a parent with neither a child element nor an
		/// attribute called name. An attribute alone is passed to SetReferenceFromAttribute. A
		/// child element is parsed and takes priority over an attribute of the same name. A result
		/// from XmiElement.Load is kept only if it is an IClause.
		/// </summary>
		public static IClause Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			var result = XmiElement.Load(file, owner, parentXElem, name) as IClause;
			if (result == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				result = new Clause(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((Clause)result).LoadContent(parentXElem.Element(name));
			}
			return result;
		}

    /// <summary>
    /// Parses xelem directly as the clause, with no name lookup; the PredecessorClause and
    /// SuccessorClause entries in LoadContent also come through this overload.
    /// </summary>
    public static IClause Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as IClause;
			if (result == null)
			{
				result = new Clause(file, owner);
				((Clause)result).LoadContent(xelem);
			}
			return result;
		}

    /// <summary>
    /// base.LoadContent runs first, then each member is read with this clause as owner.
    /// </summary>
    protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);
			Body = LoadList<IExecutableNode>(File, this, xelem, "body", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.ExecutableNode.Load(file, parent, elem);
			});
			BodyOutput = LoadList<IOutputPin>(File, this, xelem, "bodyOutput", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem);
			});
			Decider = OutputPin.Load(File, this, xelem, "decider");
			// Predecessor and successor entries recurse into this class's three-argument Load, so
			// a linked clause written inline is parsed as a full Clause with its own members.
			PredecessorClause = LoadList<IClause>(File, this, xelem, "predecessorClause", (file, parent, elem) => Load(file, parent, elem));
			SuccessorClause = LoadList<IClause>(File, this, xelem, "successorClause", (file, parent, elem) => Load(file, parent, elem));
			Test = LoadList<IExecutableNode>(File, this, xelem, "test", (file, parent, elem) =>
			{
				return ElleRen.Core.Xmi.Elements.Uml.ExecutableNode.Load(file, parent, elem);
			});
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
		/// Clause writes no attributes of its own, so base.SaveContent runs first. The rest mirrors
		/// LoadContent's order, and a null Decider or Owner writes nothing.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			SaveArray(xw, "body", Body);
			SaveArray(xw, "bodyOutput", BodyOutput);
			((IXmiElement)Decider)?.Save(xw, "decider");
			SaveArray(xw, "predecessorClause", PredecessorClause);
			SaveArray(xw, "successorClause", SuccessorClause);
			SaveArray(xw, "test", Test);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
		}

		/// <summary>
		/// Explicit IElement members forward to the public properties, so both views share the same
		/// fields.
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
