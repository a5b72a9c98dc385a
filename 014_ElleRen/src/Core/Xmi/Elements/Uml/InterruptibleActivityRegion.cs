/*
 * Represents a UML interruptible activity region as an XMI element, holding edges, nodes, groups
 * and naming data, with XML load and save. Public properties sit over private fields, and the
 * explicit interface members route through them, so every interface view reads and writes the same
 * values. The static Load overloads either reuse the result of XmiElement.Load or build a new
 * region and fill it with LoadContent. SaveContent writes the region back after the base content.
 */
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class InterruptibleActivityRegion : XmiElement, IInterruptibleActivityRegion
	{
		/// <summary>
		/// Every list field starts empty, so an unloaded region never returns a null collection.
		/// LoadContent replaces each one with the list LoadList builds.
		/// </summary>
		private List<IActivityEdge> _interruptingEdge = new();
		public List<IActivityEdge> InterruptingEdge { get => _interruptingEdge; set => _interruptingEdge = value; }
		private List<IActivityNode> _node = new();
		public List<IActivityNode> Node { get => _node; set => _node = value; }
		private List<IActivityEdge> _containedEdge = new();
		public List<IActivityEdge> ContainedEdge { get => _containedEdge; set => _containedEdge = value; }
		private List<IActivityNode> _containedNode = new();
		public List<IActivityNode> ContainedNode { get => _containedNode; set => _containedNode = value; }
		/// <summary>
		/// The activity and super-group links stay null unless loaded or set, and are not saved
		/// while null.
		/// </summary>
		private IActivity? _inActivity;
		public IActivity? InActivity { get => _inActivity; set => _inActivity = value; }
		private List<IActivityGroup> _subgroup = new();
		public List<IActivityGroup> Subgroup { get => _subgroup; set => _subgroup = value; }
		private IActivityGroup? _superGroup;
		public IActivityGroup? SuperGroup { get => _superGroup; set => _superGroup = value; }
		private List<IDependency> _clientDependency = new();
		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
		private IStringExpression? _nameExpression;
		public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
		private INamespace? _namespace;
		public INamespace? Namespace { get => _namespace; set => _namespace = value; }
		private string? _qualifiedName;
		public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
		private VisibilityKind? _visibility;
		public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
		private List<IComment> _ownedComment = new();
		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		private List<IRedefinableElement> _ownedElement = new();
		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		private IRedefinableElement? _owner;
		public IRedefinableElement? Owner { get => _owner; set => _owner = value; }

		// Explicit interface implementations needed due to property type changes
		List<IActivityEdge> IActivityGroup.ContainedEdge { get => ContainedEdge; set => ContainedEdge = value; }
		/// <summary>
		/// These forward to the public properties, so the activity-group and named-element views
		/// share the region's own fields.
		/// </summary>
		List<IActivityNode> IActivityGroup.ContainedNode { get => ContainedNode; set => ContainedNode = value; }
		IActivity? IActivityGroup.InActivity { get => InActivity; set => InActivity = value; }
		List<IActivityGroup> IActivityGroup.Subgroup { get => Subgroup; set => Subgroup = value; }
		IActivityGroup? IActivityGroup.SuperGroup { get => SuperGroup; set => SuperGroup = value; }
		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		/// <summary>
		/// Name is not declared in this class, so this member reaches the inherited Name property.
		/// </summary>
		string? INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

		/// <summary>
		/// The constructor is internal and is called only from the Load methods shown here. It
		/// marks the element with the interruptible-region XMI type.
		/// </summary>
		internal InterruptibleActivityRegion(XmiFile? file, XmiElement? parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlInterruptibleActivityRegion;
		}
		/// <summary>
		/// Loads the region stored under name beneath parentXElem, either as a nested element or as
		/// an attribute that only refers to one.
		/// </summary>
		public static IInterruptibleActivityRegion? Load(XmiFile? file, XmiElement? owner, System.Xml.Linq.XElement? parentXElem, string name)
		{
			if (parentXElem == null) return null;

			// The as-cast gives null when the base returns nothing or an object of another type,
			// and building a new region then takes over.
			var thisObj = XmiElement.Load(file, owner, parentXElem, name) as IInterruptibleActivityRegion;

			if (thisObj == null)
			{
				// Null is returned without creating anything when the parent has no child element
				// and no attribute of that name.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				thisObj = new InterruptibleActivityRegion(file, owner);
				// A child element takes precedence. The attribute is used only when it exists and
				// no element of the same name does.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					var val = XmlUtils.GetValue(parentXElem.Attribute(name));
					// Only the reference text is stored here, and no region content is read in
					// this case.
					thisObj.SetReferenceFromAttribute(val);
				}
				else
				{
					((InterruptibleActivityRegion)thisObj).LoadContent(parentXElem.Element(name));
				}
			}
			return thisObj;
		}
		/// <summary>
		/// Use this overload when xelem is the region's own element, so its content is loaded
		/// directly with no name lookup.
		/// </summary>
		public static IInterruptibleActivityRegion? Load(XmiFile? file, XmiElement? owner, System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return null;

			var thisObj = XmiElement.Load(file, owner, xelem) as IInterruptibleActivityRegion;

			if (thisObj == null)
			{
				thisObj = new InterruptibleActivityRegion(file, owner);
				((InterruptibleActivityRegion)thisObj).LoadContent(xelem);
			}
			return thisObj;
		}
		/// <summary>
		/// Does nothing on a null element. Otherwise it reads the base content, then each region
		/// property by its XML name.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return;

			base.LoadContent(xelem);
			// Each collection is built by LoadList calling the item type's element Load, and the !
			// adds no runtime null check.
			InterruptingEdge = LoadList(File, this, xelem, "interruptingEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem)!);
			Node = LoadList(File, this, xelem, "node", (file, parent, elem) => ActivityNode.Load(file, parent, elem)!);
			ContainedEdge = LoadList(File, this, xelem, "containedEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem)!);
			ContainedNode = LoadList(File, this, xelem, "containedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem)!);
			InActivity = Activity.Load(File, this, xelem, "inActivity");
			Subgroup = LoadList(File, this, xelem, "subgroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem)!);
			SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem)!);
			// Name and QualifiedName may come from an attribute or a child element and are stored
			// as plain strings.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			// The Uml. prefix keeps Namespace from binding to this class's own Namespace property.
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem)!);
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
		/// <summary>
		/// Writes the base content, then the region properties. Single links are written only when
		/// set, and every list is passed to SaveArray.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			base.SaveContent(xw);
			SaveArray(xw, "interruptingEdge", InterruptingEdge);
			SaveArray(xw, "node", Node);
			SaveArray(xw, "containedEdge", ContainedEdge);
			SaveArray(xw, "containedNode", ContainedNode);
			InActivity?.Save(xw, "inActivity");
			SaveArray(xw, "subgroup", Subgroup);
			SuperGroup?.Save(xw, "superGroup");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is emitted as a child element only when it has a value.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// Owner is written last and only when it is set.
			Owner?.Save(xw, "owner");
		}
	}
}
