/*
 * Represents a UML behavior execution specification read from and written to an XMI document. The
 * static Load overloads either return what the generic XmiElement.Load produces or build a new
 * instance, and then fill it through LoadContent or from an attribute reference. LoadContent and
 * SaveContent first delegate to the base class and then handle this element's own properties in a
 * fixed sequence. The interface views read and write the same backing fields as the public
 * properties.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{              
	/// <summary>
	/// Created only through the static Load methods, because the constructor is internal.
	/// </summary>
	public class BehaviorExecutionSpecification : XmiElement, IBehaviorExecutionSpecification
	{
		private IBehavior _behavior;
		public IBehavior Behavior
		{
			get { return _behavior; }
			set { _behavior = value; }
		}
		private IOccurrenceSpecification _finish;
		public IOccurrenceSpecification Finish
		{
			get { return _finish; }
			set { _finish = value; }
		}
		private IOccurrenceSpecification _start;
		public IOccurrenceSpecification Start
		{
			get { return _start; }
			set { _start = value; }
		}
		/// <summary>
		/// The list fields start as empty lists, so a new instance has non-null collections until a
		/// setter or LoadContent replaces them.
		/// </summary>
		private System.Collections.Generic.List<ILifeline> _covered = new System.Collections.Generic.List<ILifeline>();
		public System.Collections.Generic.List<ILifeline> Covered
		{
			get { return _covered; }
			set { _covered = value; }
		}
		private IInteraction _enclosingInteraction;
		public IInteraction EnclosingInteraction
		{
			get { return _enclosingInteraction; }
			set { _enclosingInteraction = value; }
		}
		private IInteractionOperand _enclosingOperand;
		public IInteractionOperand EnclosingOperand
		{
			get { return _enclosingOperand; }
			set { _enclosingOperand = value; }
		}
		private System.Collections.Generic.List<IGeneralOrdering> _generalOrdering = new System.Collections.Generic.List<IGeneralOrdering>();
		public System.Collections.Generic.List<IGeneralOrdering> GeneralOrdering
		{
			get { return _generalOrdering; }
			set { _generalOrdering = value; }
		}
		private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
		public System.Collections.Generic.List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}
		private IStringExpression _nameExpression;
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}
		private INamespace _namespace;
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}
		private string _qualifiedName;
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}
		private VisibilityKind _visibility;
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
		public System.Collections.Generic.List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}
		private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
		public System.Collections.Generic.List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}
		private IRedefinableElement _owner;
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		/// <summary>
		/// The explicit interface implementations forward to the public properties, so a value set
		/// through any interface view is the same one stored in the backing fields.
		/// </summary>
		IOccurrenceSpecification IExecutionSpecification.Finish
		{ 
			get => this.Finish;
			set => this.Finish = value;
		}
		IOccurrenceSpecification IExecutionSpecification.Start
		{ 
			get => this.Start;
			set => this.Start = value;
		}
		System.Collections.Generic.List<ILifeline> IInteractionFragment.Covered
		{ 
			get => this.Covered;
			set => this.Covered = value;
		}
		IInteraction IInteractionFragment.EnclosingInteraction
		{ 
			get => this.EnclosingInteraction;
			set => this.EnclosingInteraction = value;
		}
		IInteractionOperand IInteractionFragment.EnclosingOperand
		{ 
			get => this.EnclosingOperand;
			set => this.EnclosingOperand = value;
		}
		System.Collections.Generic.List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
		{ 
			get => this.GeneralOrdering;
			set => this.GeneralOrdering = value;
		}
		System.Collections.Generic.List<IDependency> INamedElement.ClientDependency
		{ 
			get => this.ClientDependency;
			set => this.ClientDependency = value;
		}
		/// <summary>
		/// Name is not declared in this class, so this resolves to a member inherited through
		/// XmiElement.
		/// </summary>
		string INamedElement.Name
		{ 
			get => this.Name;
			set => this.Name = value;
		}
		IStringExpression INamedElement.NameExpression
		{ 
			get => this.NameExpression;
			set => this.NameExpression = value;
		}
		INamespace INamedElement.Namespace
		{ 
			get => this.Namespace;
			set => this.Namespace = value;
		}
		string INamedElement.QualifiedName
		{ 
			get => this.QualifiedName;
			set => this.QualifiedName = value;
		}
		VisibilityKind INamedElement.Visibility
		{ 
			get => this.Visibility;
			set => this.Visibility = value;
		}
		System.Collections.Generic.List<IComment> IElement.OwnedComment
		{ 
			get => this.OwnedComment;
			set => this.OwnedComment = value;
		}
		System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
		{ 
			get => this.OwnedElement;
			set => this.OwnedElement = value;
		}
		IRedefinableElement IElement.Owner
		{ 
			get => this.Owner;
			set => this.Owner = value;
		}

		/// <summary>
		/// Tags the instance with its XMI type right after the base constructor runs with the
		/// owning file and parent.
		/// </summary>
		internal BehaviorExecutionSpecification(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = Xmi.Elements.XmiType.UmlBehaviorExecutionSpecification;
		}

		#region Static Loading Methods
		/// <summary>
		/// Resolves the child element or attribute called name under parentXElem. The generic
		/// XmiElement.Load result is used when it is an IBehaviorExecutionSpecification. Otherwise
		/// there are three cases: neither a child nor an attribute exists, which gives null; only
		/// an attribute exists, which gives a new instance holding a reference; a child element
		/// exists, which gives a new instance loaded from that child.
		/// </summary>
		public static IBehaviorExecutionSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			// The as cast turns a result of any other element type into null, which leads to the
			// fallback below.
			IBehaviorExecutionSpecification xmiEl = XmiElement.Load(file, owner, parentXElem, name) as IBehaviorExecutionSpecification;
			if (xmiEl == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				{
					return null;
				}
				else
				{
					xmiEl = new BehaviorExecutionSpecification(file, owner);
					// For example, a parent carrying finish="abc" with no finish child produces an
					// empty instance whose reference is set from "abc". A child element wins when
					// both a child and an attribute are present.
					if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					{
						xmiEl.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
					}
					else
					{
						((BehaviorExecutionSpecification)xmiEl).LoadContent(parentXElem.Element(name));
					}
				}
			}
			return xmiEl;
		}

		/// <summary>
		/// Loads from the element itself rather than from a named child. It builds and fills a new
		/// instance whenever the generic loader yields nothing usable.
		/// </summary>
		public static IBehaviorExecutionSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}
			IBehaviorExecutionSpecification xmiEl = XmiElement.Load(file, owner, xelem) as IBehaviorExecutionSpecification;
			if (xmiEl == null)
			{
				xmiEl = new BehaviorExecutionSpecification(file, owner);
				((BehaviorExecutionSpecification)xmiEl).LoadContent(xelem);
			}
			return xmiEl;
		}
		#endregion
		
		#region Load/Save Methods
		/// <summary>
		/// Does nothing for a null element. The base content is loaded before this class's own
		/// properties.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}
        
			base.LoadContent(xelem);
        
			// Each related element is loaded with this instance as owner. Single values come from
			// a named child element or attribute of xelem.
			Behavior = Core.Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "behavior");
			Finish = OccurrenceSpecification.Load(File, this, xelem, "finish");
			Start = OccurrenceSpecification.Load(File, this, xelem, "start");
			// LoadList builds each item through the supplied factory lambda, and the result
			// replaces the list set up by the field initializer.
			Covered = XmiElement.LoadList<ILifeline>(File, this, xelem, "covered", (XmiFile file, XmiElement parent, XElement elem) => { return Lifeline.Load(file, parent, elem); });
			EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
			EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
			GeneralOrdering = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (XmiFile file, XmiElement parent, XElement elem) => { return Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem); });
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
			// Name and QualifiedName are plain strings read from either an attribute or a child
			// element with that name, not loaded as XMI elements.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
        
		/// <summary>
		/// Writes the base content first, then each property in the same order that LoadContent
		/// reads them. Null single-valued properties are skipped through the null-conditional
		/// operator.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			Behavior?.Save(xw, "behavior");
			Finish?.Save(xw, "finish");
			Start?.Save(xw, "start");
			// SaveArray receives the whole list along with the element name it is written under.
			SaveArray( xw, "covered", Covered);
			EnclosingInteraction?.Save(xw, "enclosingInteraction");
			EnclosingOperand?.Save(xw, "enclosingOperand");
			SaveArray( xw, "generalOrdering", GeneralOrdering);
			SaveArray( xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is written as a child element only when it is non-null. Name is not
			// written in this method.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			Visibility?.Save(xw, "visibility");
			SaveArray( xw, "ownedComment", OwnedComment);
			SaveArray( xw, "ownedElement", OwnedElement);
			// Owner is written last, under the owner element name that LoadContent reads back.
			Owner?.Save(xw, "owner");
		}
		#endregion
	}
}
