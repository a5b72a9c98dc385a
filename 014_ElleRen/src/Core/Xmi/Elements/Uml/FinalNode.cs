/*
 * FinalNode holds the data of a UML final node and moves it between an XMI document and memory.
 * The static Load overloads first ask XmiElement.Load for an existing element and reuse it if it
 * is an IFinalNode. Otherwise they build a new FinalNode and fill it, either as a reference taken
 * from an attribute or through LoadContent reading a child element. LoadContent assigns every
 * property from the XElement, and SaveContent writes them back in nearly the same order. The
 * explicit interface members forward to the public properties, so both views read and write the
 * same backing fields.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Implements the activity node, redefinable element, named element and element members through
	/// the regions below. Each property is a plain wrapper over its private field, with no
	/// validation.
	/// </summary>
	public class FinalNode : XmiElement, IFinalNode
	{
		#region IActivityNode Members
		/// <summary>
		/// Starts as null and stays null until LoadContent or a caller assigns it; SaveContent then
		/// writes nothing for it.
		/// </summary>
		private IActivity _activity;
		public IActivity Activity { get { return _activity; } set { _activity = value; } }

		/// <summary>
		/// Each list field starts empty, so a FinalNode made only by the constructor exposes empty
		/// collections rather than null. The setters accept any value, including null, and
		/// LoadContent replaces every list with what LoadList returns.
		/// </summary>
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		public List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }

		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		public List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }

		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		public List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }

		private IStructuredActivityNode _inStructuredNode;
		public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }

		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		public List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }

		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		public List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }

		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		public List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }
		#endregion

		#region IRedefinableElement Members
		/// <summary>
		/// False until LoadContent reads "isLeaf"; SaveContent always writes it, even when it was
		/// never loaded.
		/// </summary>
		private bool _isLeaf;
		public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }

		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
		#endregion

		#region INamedElement Members
		private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }

		private IStringExpression _nameExpression;
		public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

		private INamespace _namespace;
		public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

		private string _qualifiedName;
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

		private VisibilityKind _visibility;
		public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
		#endregion

		#region IElement Members
		private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }

		private IRedefinableElement _owner;
		public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
		#endregion

		#region Initialization
		/// <summary>
		/// Adds nothing beyond the base constructor; properties stay at their defaults until
		/// LoadContent or the setters fill them.
		/// </summary>
		public FinalNode( XmiFile file, XmiElement parent ) : base( file, parent )
		{
		}

		/// <summary>
		/// Looks up the child element or attribute called name under parentXElem. It returns null
		/// when parentXElem is null, and also when neither a child element nor an attribute of that
		/// name exists. An existing IFinalNode from XmiElement.Load wins over building a new one.
		/// </summary>
		public static new IFinalNode Load( XmiFile file, XmiElement owner, XElement parentXElem, string name )
		{
			if( parentXElem == null )
				return null;

			IFinalNode e = XmiElement.Load( file, owner, parentXElem, name ) as IFinalNode;
			if( e != null )
				return e;

			// Both forms are checked because XMI may give a property either as a nested element or
			// as an attribute holding a reference.
			if( parentXElem.Element( name ) == null && parentXElem.Attribute( name ) == null )
				return null;

			e = new FinalNode( file, owner );
			// A child element takes precedence over an attribute. For example, if parentXElem has
			// both <activity> and activity="...", the element is loaded in full and the attribute
			// is ignored; with only the attribute, the node becomes a reference set from its
			// value.
			if( parentXElem.Element( name ) == null && parentXElem.Attribute( name ) != null )
				e.SetReferenceFromAttribute( parentXElem.Attribute( name ).GetValue() );
			else
				( ( FinalNode ) e ).LoadContent( parentXElem.Element( name ) );

			return e;
		}

		/// <summary>
		/// Unlike the name-based overload, this one has no reference branch. Whenever
		/// XmiElement.Load yields nothing that is an IFinalNode, it builds a new node from xelem
		/// itself.
		/// </summary>
		public static new IFinalNode Load( XmiFile file, XmiElement owner, XElement xelem )
		{
			if( xelem == null )
				return null;

			IFinalNode e = XmiElement.Load( file, owner, xelem ) as IFinalNode;
			if( e != null )
				return e;

			e = new FinalNode( file, owner );
			( ( FinalNode ) e ).LoadContent( xelem );
			return e;
		}

		/// <summary>
		/// A null xelem leaves the node untouched and skips the base call as well. Otherwise
		/// base.LoadContent runs first, so inherited state is in place before this class assigns
		/// its own properties.
		/// </summary>
		protected override void LoadContent( XElement xelem )
		{
			if( xelem == null )
				return;

			base.LoadContent( xelem );

			// Single-valued properties are loaded through the target type's name-based Load.
			// List-valued ones go through LoadList with a lambda that calls the matching element
			// type's Load for each item.
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load( File, this, xelem, "activity" );
			InGroup = LoadList<IActivityGroup>( File, this, xelem, "inGroup", ( file, parent, elem ) => ActivityGroup.Load( file, parent, elem ) );
			InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>( File, this, xelem, "inInterruptibleRegion", ( file, parent, elem ) => InterruptibleActivityRegion.Load( file, parent, elem ) );
			InPartition = LoadList<IActivityPartition>( File, this, xelem, "inPartition", ( file, parent, elem ) => ActivityPartition.Load( file, parent, elem ) );
			InStructuredNode = StructuredActivityNode.Load( File, this, xelem, "inStructuredNode" );
			Incoming = LoadList<IActivityEdge>( File, this, xelem, "incoming", ( file, parent, elem ) => ActivityEdge.Load( file, parent, elem ) );
			Outgoing = LoadList<IActivityEdge>( File, this, xelem, "outgoing", ( file, parent, elem ) => ActivityEdge.Load( file, parent, elem ) );
			RedefinedNode = LoadList<IActivityNode>( File, this, xelem, "redefinedNode", ( file, parent, elem ) => ActivityNode.Load( file, parent, elem ) );
			// GetAttributeOrElementValue accepts isLeaf in either form on reading, but SaveContent
			// always writes it back as an attribute.
			IsLeaf = xelem.GetAttributeOrElementValue( "isLeaf" ).GetBoolean();
			RedefinedElement = LoadList<IRedefinableElement>( File, this, xelem, "redefinedElement", ( file, parent, elem ) => RedefinableElement.Load( file, parent, elem ) );
			RedefinitionContext = LoadList<IClassifier>( File, this, xelem, "redefinitionContext", ( file, parent, elem ) => Classifier.Load( file, parent, elem ) );
			ClientDependency = LoadList<IDependency>( File, this, xelem, "clientDependency", ( file, parent, elem ) => Dependency.Load( file, parent, elem ) );
			// Name is inherited rather than declared here. Like QualifiedName, it is read as a
			// plain string instead of a loaded element.
			Name = xelem.GetAttributeOrElementValue( "name" );
			NameExpression = StringExpression.Load( File, this, xelem, "nameExpression" );
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load( File, this, xelem, "namespace" );
			QualifiedName = xelem.GetAttributeOrElementValue( "qualifiedName" );
			Visibility = VisibilityKind.Load( File, this, xelem, "visibility" );
			OwnedComment = LoadList<IComment>( File, this, xelem, "ownedComment", ( file, parent, elem ) => Comment.Load( file, parent, elem ) );
			OwnedElement = LoadList<IRedefinableElement>( File, this, xelem, "ownedElement", ( file, parent, elem ) => RedefinableElement.Load( file, parent, elem ) );
			Owner = RedefinableElement.Load( File, this, xelem, "owner" );
		}
		#endregion

		#region IActivityNode Explicit Interface
		/// <summary>
		/// Each explicit member forwards to the public property of the same name, so setting
		/// through the interface or the class changes the same field.
		/// </summary>
		IActivity IActivityNode.Activity { get { return Activity; } set { Activity = value; } }
		List<IActivityGroup> IActivityNode.InGroup { get { return InGroup; } set { InGroup = value; } }
		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get { return InInterruptibleRegion; } set { InInterruptibleRegion = value; } }
		List<IActivityPartition> IActivityNode.InPartition { get { return InPartition; } set { InPartition = value; } }
		IStructuredActivityNode IActivityNode.InStructuredNode { get { return InStructuredNode; } set { InStructuredNode = value; } }
		List<IActivityEdge> IActivityNode.Incoming { get { return Incoming; } set { Incoming = value; } }
		List<IActivityEdge> IActivityNode.Outgoing { get { return Outgoing; } set { Outgoing = value; } }
		List<IActivityNode> IActivityNode.RedefinedNode { get { return RedefinedNode; } set { RedefinedNode = value; } }
		#endregion

		#region IRedefinableElement Explicit Interface
		bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }
		List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }
		#endregion

		#region INamedElement Explicit Interface
		List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
		string INamedElement.Name { get { return Name; } set { Name = value; } }
		IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
		INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
		string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
		VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
		#endregion

		#region IElement Explicit Interface
		List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
		List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
		IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
		#endregion

		/// <summary>
		/// Writes isLeaf before base.SaveContent and before every element written here.
		/// XmlTextWriter accepts an attribute only while the element's start tag is still open, and
		/// once content follows, WriteAttributeString throws.
		/// </summary>
		public override void SaveContent( XmlTextWriter xw )
		{
			xw.WriteAttributeString( "isLeaf", _isLeaf.BooleanToString() );
			base.SaveContent( xw );
			( ( IXmiElement ) Activity )?.Save( xw, "activity" );
			// Single references, above and below, are cast to IXmiElement and saved with the
			// null-conditional operator, so a null reference writes nothing. Lists go through
			// SaveArray under their XMI property names.
			SaveArray( xw, "inGroup", InGroup );
			SaveArray( xw, "inInterruptibleRegion", InInterruptibleRegion );
			SaveArray( xw, "inPartition", InPartition );
			( ( IXmiElement ) InStructuredNode )?.Save( xw, "inStructuredNode" );
			SaveArray( xw, "incoming", Incoming );
			SaveArray( xw, "outgoing", Outgoing );
			SaveArray( xw, "redefinedNode", RedefinedNode );
			SaveArray( xw, "redefinedElement", RedefinedElement );
			SaveArray( xw, "redefinitionContext", RedefinitionContext );
			SaveArray( xw, "clientDependency", ClientDependency );
			( ( IXmiElement ) NameExpression )?.Save( xw, "nameExpression" );
			( ( IXmiElement ) Namespace )?.Save( xw, "namespace" );
			// QualifiedName is written as a child element only when it is non-null, so a node
			// loaded without it saves without it.
			if( QualifiedName != null )
				xw.WriteElementString( "qualifiedName", QualifiedName );
			// VisibilityKind saves itself under "visibility", and a null value writes nothing.
			Visibility?.Save( xw, "visibility" );
			SaveArray( xw, "ownedComment", OwnedComment );
			// The order of the calls sets the order of the child elements in the output.
			SaveArray( xw, "ownedElement", OwnedElement );
			( ( IXmiElement ) Owner )?.Save( xw, "owner" );
		}
	}
}
