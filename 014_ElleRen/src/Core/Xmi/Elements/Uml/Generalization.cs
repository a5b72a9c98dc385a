/*
 * Reads and writes a Generalization model element from XMI XML, including its general and specific
 * classifiers, its generalization sets and its relationship end lists. The two static Load
 * overloads build an instance only when XmiElement.Load yields no IGeneralization, then fill it
 * through LoadContent. SaveContent writes the isSubstitutable attribute first, then the base
 * content, then each member in load order. The interface members forward to the public properties,
 * so both views share one set of fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class Generalization : XmiElement, IGeneralization
	{
		#region Fields
		private IClassifier _general;
		private List<IGeneralizationSet> _generalizationSet = new List<IGeneralizationSet>();
		/// <summary>
		/// Starts as true, and LoadContent also uses true as the value to pass when the
		/// isSubstitutable entry is missing. An unloaded or loaded-without-attribute generalization
		/// therefore agrees on true.
		/// </summary>
		private bool _isSubstitutable = true;
		private IClassifier _specific;
		private List<IRedefinableElement> _source = new List<IRedefinableElement>();
		private List<IRedefinableElement> _target = new List<IRedefinableElement>();
		private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		#endregion

		#region Properties
		public IClassifier General
		{
			get { return _general; }
			set { _general = value; }
		}

		public List<IGeneralizationSet> GeneralizationSet
		{
			get { return _generalizationSet; }
			set { _generalizationSet = value; }
		}

		public bool IsSubstitutable
		{
			get { return _isSubstitutable; }
			set { _isSubstitutable = value; }
		}

		public IClassifier Specific
		{
			get { return _specific; }
			set { _specific = value; }
		}

		public List<IRedefinableElement> Source
		{
			get { return _source; }
			set { _source = value; }
		}

		public List<IRedefinableElement> Target
		{
			get { return _target; }
			set { _target = value; }
		}

		public List<IRedefinableElement> RelatedElement
		{
			get { return _relatedElement; }
			set { _relatedElement = value; }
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

		#region IDirectedRelationship Members
		/// <summary>
		/// The IDirectedRelationship, IRelationship and IElement members only forward to the public
		/// properties; they hold no state of their own.
		/// </summary>
		List<IRedefinableElement> IDirectedRelationship.Source
		{
			get { return Source; }
			set { Source = value; }
		}

		List<IRedefinableElement> IDirectedRelationship.Target
		{
			get { return Target; }
			set { Target = value; }
		}
		#endregion

		#region IRelationship Members
		List<IRedefinableElement> IRelationship.RelatedElement
		{
			get { return RelatedElement; }
			set { RelatedElement = value; }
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
		/// Internal constructor used by the Load methods below; it sets the XMI type tag before any
		/// content is read.
		/// </summary>
		internal Generalization(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlGeneralization;
		}
		#endregion

		#region Loading
		/// <summary>
		/// Same lookup as the other element loaders. It returns null for a null parent, or when
		/// there is no usable result and neither a child element nor an attribute named name
		/// exists.
		/// </summary>
		public static IGeneralization Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			IGeneralization value = XmiElement.Load(file, owner, parentXElem, name) as IGeneralization;
			if (value == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				value = new Generalization(file, owner);
				// Only the attribute form is treated as a reference. When a child element exists,
				// it is loaded in full, even if an attribute of the same name exists too.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((Generalization)value).LoadContent(parentXElem.Element(name));
			}
			return value;
		}

		/// <summary>
		/// Used by LoadList delegates, where xelem is already this generalization's own element.
		/// </summary>
		public static IGeneralization Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			IGeneralization value = XmiElement.Load(file, owner, xelem) as IGeneralization;
			if (value == null)
			{
				value = new Generalization(file, owner);
				((Generalization)value).LoadContent(xelem);
			}
			return value;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);
			
			// General and Specific are both read through Classifier.Load, each under its own child
			// name.
			this.General = Classifier.Load(this.File, this, xelem, "general");
			this.GeneralizationSet = XmiElement.LoadList<IGeneralizationSet>(this.File, this, xelem, "generalizationSet",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					// Written in full because inside this class the bare name GeneralizationSet
					// refers to the list property, not the type.
					return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem);
				});
			// The second argument true matches the field initializer. Example: with no
			// isSubstitutable attribute or element, the property stays true.
			this.IsSubstitutable = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isSubstitutable"), true);
			this.Specific = Classifier.Load(this.File, this, xelem, "specific");
			// Source, Target and RelatedElement are each loaded from their own child name. Nothing
			// here links the three lists together or to General and Specific.
			this.Source = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "source",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return RedefinableElement.Load(file, parent, elem);
				});
			this.Target = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "target",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return RedefinableElement.Load(file, parent, elem);
				});
			this.RelatedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "relatedElement",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{
					return RedefinableElement.Load(file, parent, elem);
				});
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
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmlTextWriter requires attributes to come before any child content of the current
			// element. This line must therefore stay ahead of base.SaveContent and the element
			// writes below it. The value is always written, even when it is true.
			xw.WriteAttributeString("isSubstitutable", XmlUtils.BooleanToString(this._isSubstitutable));

			// After the attribute, the base content is written, then each member in the order
			// LoadContent reads it. Null single-valued members are skipped.
			base.SaveContent(xw);
			if (this.General != null)
				this.General.Save(xw, "general");
			this.SaveArray(xw, "generalizationSet", this.GeneralizationSet);
			if (this.Specific != null)
				this.Specific.Save(xw, "specific");
			this.SaveArray(xw, "source", this.Source);
			this.SaveArray(xw, "target", this.Target);
			this.SaveArray(xw, "relatedElement", this.RelatedElement);
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			if (this.Owner != null)
				this.Owner.Save(xw, "owner");
		}
		#endregion
	}
}
