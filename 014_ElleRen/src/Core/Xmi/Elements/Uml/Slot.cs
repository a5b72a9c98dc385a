using System;

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using GarreTix.Controls;
using ElleRen.Core.Xmi;

using GarreTix.Common;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml;  
	/// <summary>
	/// \brief A slot identifies a StructuralFeature with its entire value. Its purpose is to specify values for each of the  structural features of its owning instance.
	/// </summary>
	public  class Slot : XmiElement, ISlot {
		/// <summary>
		/// Construction is internal, so instances come from the Load methods, which set the owner
		/// and fill the content.
		/// </summary>
		internal Slot(XmiFile file, XmiElement parent) : base(file, parent) { XmiType = Elements.XmiType.UmlSlot; }

		/// <summary>
		/// Same rules as the other named loaders: a child element is read in full, an attribute
		/// alone becomes a reference, and neither gives null.
		/// </summary>
		public new static ISlot Load(XmiFile file, XmiElement owner, XElement parentXElem, string name) {
			if (parentXElem == null) return null;
			ISlot element = XmiElement.Load(file, owner, parentXElem, name) as ISlot;
			if (element == null){
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				element = new Slot(file, owner);
				// With both forms present, the child element is used and the attribute is ignored.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					((XmiElement)element).SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((Slot)element).LoadContent(parentXElem.Element(name));
			}
			return element;
		}

		/// Load the Slot from the XElem.  
		public new static ISlot Load(XmiFile file, XmiElement owner, XElement xelem) {
			// A null xelem gives null, and an ISlot already returned by the base loader is reused.
			if (null == xelem) return null;
			ISlot element = XmiElement.Load(file, owner, xelem) as ISlot;
			if (null == element) {
				element = new Slot(file, owner);
				((Slot)element).LoadContent(xelem);
			}
			return element;
		}

		protected override void LoadContent(XElement xelem) {
			if (null == xelem) return;
			base.LoadContent(xelem);
			// DefiningFeature and OwningInstance are single references and stay null when the file
			// has neither an element nor an attribute for them.
			DefiningFeature = StructuralFeature.Load(File, this, xelem, "definingFeature");
			OwningInstance = InstanceSpecification.Load(File, this, xelem, "owningInstance");
			// Value is the only list here marked ordered, so any change to it should keep the
			// sequence of the values.
			Value = XmiElement.LoadList(File, this, xelem, "value",(XmiFile file, XmiElement parent, XElement elem) => { return ValueSpecification.Load(file, parent, elem); });
			OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
			OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// Save to the output stream.
		public override void SaveContent(XmlTextWriter xw) {
			// Base content is written first, then the properties in load order. Null references
			// write nothing.
			base.SaveContent(xw);
			((IXmiElement)DefiningFeature)?.Save(xw, "definingFeature");
			((IXmiElement)OwningInstance)?.Save(xw, "owningInstance");
			SaveArray(xw, "value", Value);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
		}
	
		#region Attributes
			/// <summary>	\brief The StructuralFeature identified by this Slot.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=false isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private IStructuralFeature _definingFeature = null;
			public IStructuralFeature DefiningFeature { get { return _definingFeature;} set { _definingFeature = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief The InstanceSpecification that owns this Slot.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private IInstanceSpecification _owningInstance = null;
			public IInstanceSpecification OwningInstance { get { return _owningInstance;} set { _owningInstance = value;} }
		#endregion

		#region Attributes
			/// <summary>	\brief The value or values of the structural feature.	# isStatic=false isLeaf=false isOrdered=true isReadOnly=false isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IValueSpecification> _value = new List<IValueSpecification>();
			/// <summary>
			/// Lists start empty. LoadContent replaces them wholesale, and the setter takes any
			/// list, including null.
			/// </summary>
			public List<IValueSpecification> Value { get { return _value;} set { _value = value;} }
		#endregion

		#region Attributes
			/// <summary>	\brief The Comments owned by this element.	 isOrdered=false isUnique=false defaultValue=null	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IComment> _ownedComment = new List<IComment>();
			public List<IComment> OwnedComment { get { return _ownedComment;} set { _ownedComment = value;} }
		#endregion
		#region Attributes
			/// <summary>		# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Way to access the enumeration of the containees directly from the container.
			/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
			public List<IRedefinableElement> OwnedElement { get { return _ownedElement;} set { _ownedElement = value;} }
		#endregion
		#region Attributes
			/// <summary>	\brief The owner of the element.	# isStatic=false isLeaf=false isOrdered=false isReadOnly=true isUnique=false defaultValue=null	  
			/// Data is directly associated.
			/// </summary>
		private IRedefinableElement _owner = null;
			public IRedefinableElement Owner { get { return _owner;} set { _owner = value;} }
		#endregion
		#region Properties to upcast to other base-types.

			/// <summary>
			/// IElement members forward to the public properties, so both views share one field.
			/// </summary>
			List<IComment> IElement.OwnedComment { get { return this.OwnedComment;} set { this.OwnedComment = value;} }
			List<IRedefinableElement> IElement.OwnedElement { get { return this.OwnedElement;} set { this.OwnedElement = value;} }
			IRedefinableElement IElement.Owner { get { return this.Owner;} set { this.Owner = value;} }
		#endregion
	}
