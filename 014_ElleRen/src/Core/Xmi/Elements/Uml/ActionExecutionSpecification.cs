/*
 * Holds one UML action execution specification read from and written to XMI, keeping each property
 * in a private field behind a public property. The explicit members for IExecutionSpecification,
 * IInteractionFragment, INamedElement and IElement forward to those same public properties, so
 * every interface view shares one state. The static Load overloads first ask XmiElement.Load for
 * an existing instance; failing that, they construct one and either record a reference or call
 * LoadContent. LoadContent loads the base part, then each property by its XMI name, and
 * SaveContent writes them back under the same names after the base content.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    ///<summary>
    /// The specification of the execution of an Action.
    /// </summary>
    public class ActionExecutionSpecification : XmiElement, IActionExecutionSpecification
    {


        public IAction Action { get { return _action; } set { _action = value; } } 
        private IAction _action;


        /// <summary>
        /// Reads and writes the public Finish property, so setting Finish through
        /// IExecutionSpecification changes the same _finish field as the class's own setter.
        /// </summary>
        IOccurrenceSpecification IExecutionSpecification.Finish { get => Finish; set => Finish = value; }

        public IOccurrenceSpecification Finish { get { return _finish; } set { _finish = value; } } 
        private IOccurrenceSpecification _finish;


        IOccurrenceSpecification IExecutionSpecification.Start { get => Start; set => Start = value; }

        public IOccurrenceSpecification Start { get { return _start; } set { _start = value; } } 
        private IOccurrenceSpecification _start;


        /// <summary>
        /// Assigning through the interface replaces the list object itself; nothing is copied or
        /// merged into the existing list.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered { get => Covered; set => Covered = value; }

        public System.Collections.Generic.List<ILifeline> Covered { get { return _covered; } set { _covered = value; } } 
        /// <summary>
        /// Starts as an empty list so a newly constructed element has a list to add to, but
        /// LoadContent overwrites it with whatever LoadList returns.
        /// </summary>
        private System.Collections.Generic.List<ILifeline> _covered = new System.Collections.Generic.List<ILifeline>();


        IInteraction IInteractionFragment.EnclosingInteraction { get => EnclosingInteraction; set => EnclosingInteraction = value; }

        public IInteraction EnclosingInteraction { get { return _enclosingInteraction; } set { _enclosingInteraction = value; } } 
        private IInteraction _enclosingInteraction;


        IInteractionOperand IInteractionFragment.EnclosingOperand { get => EnclosingOperand; set => EnclosingOperand = value; }

        public IInteractionOperand EnclosingOperand { get { return _enclosingOperand; } set { _enclosingOperand = value; } } 
        private IInteractionOperand _enclosingOperand;



        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering { get => GeneralOrdering; set => GeneralOrdering = value; }

        public System.Collections.Generic.List<IGeneralOrdering> GeneralOrdering { get { return _generalOrdering; } set { _generalOrdering = value; } } 
        private System.Collections.Generic.List<IGeneralOrdering> _generalOrdering = new System.Collections.Generic.List<IGeneralOrdering>();


        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

        public System.Collections.Generic.List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } } 
        private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();


        /// <summary>
        /// No Name property is declared in this class, so this forwards to the inherited Name
        /// member.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }


        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } } 
        private IStringExpression _nameExpression;


        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } } 
        private INamespace _namespace;


        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } } 
        private string _qualifiedName;


        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } } 
        private VisibilityKind _visibility;



        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        /// <item>
        /// <description>
        /// The Comments owned by this element.
        /// </description>
        /// </item>

        public System.Collections.Generic.List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } } 
        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();


        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        /// <item>
        /// <description>
        /// The Elements owned by this element.
        /// </description>
        /// </item>

        public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } } 
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();



        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } } 
        private IRedefinableElement _owner;


        #region Constructor(s) 

    /// <summary>
    /// Being internal, code outside the assembly gets instances only through the Load methods; the
    /// base constructor links the element to its file and parent before XmiType is set.
    /// </summary>
    internal ActionExecutionSpecification(XmiFile file, XmiElement parent) : base(file, parent) 
    { 
        this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlActionExecutionSpecification; 
    } 
 
    /// <summary>
    /// Loads the property called name from parentXElem: a null parent gives null, and an instance
    /// found by XmiElement.Load is returned as is. Otherwise a child element named name is parsed
    /// as full content, or an attribute named name is kept as a reference. For example, with name
    /// "finish", an attribute finish="x" and no finish child, the result is a new element holding
    /// only the reference "x".
    /// </summary>
    public static IActionExecutionSpecification Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name) 
    { 
        if (parentXElem == null)
		{
			return null;
		}

        // The as cast yields null both when nothing is found and when the object found is not an
        // IActionExecutionSpecification; both cases fall through to building a new element.
        IActionExecutionSpecification myElement = XmiElement.Load(file, owner, parentXElem, name) as IActionExecutionSpecification;
        if (myElement == null)
        {
            //Check to see if it is actually populated and should exist.  In Metamodel this is actually sometimes
            //just left as blank rather than left null.
            if ((parentXElem.Element(name) == null) &&
                (parentXElem.Attribute(name) == null))
            {
                // With neither a child element nor an attribute of that name there is nothing to
                // build, so null is returned and no element is created.
                return null;
            }

			myElement = new ActionExecutionSpecification(file, owner);

            // A child element takes precedence: the attribute is used as a reference only when no
            // child element of the same name exists, and in that case no content is loaded.
            if ((parentXElem.Element(name) == null) &&
                (parentXElem.Attribute(name) != null))
            {
                myElement.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
			}
            else
            {
				((ActionExecutionSpecification)myElement).LoadContent(parentXElem.Element(name));
			}
            
        }

        return myElement;
    } 
 
    /// <summary>
    /// Hides XmiElement.Load with the same parameters so callers get the interface type; here xelem
    /// is the element's own node, and any non-null xelem without an existing instance produces a
    /// new, fully loaded element.
    /// </summary>
    public new static IActionExecutionSpecification Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem) 
    { 
		if (xelem == null)
		{
			return null;
		}

        IActionExecutionSpecification myElement = XmiElement.Load(file, owner, xelem) as IActionExecutionSpecification;
        if (myElement == null)
		{
			myElement = new ActionExecutionSpecification(file, owner);
			((ActionExecutionSpecification)myElement).LoadContent(xelem);
		}

        return myElement;
    } 
 
    /// <summary> 
    /// Load the content for the current node from an Xml element.
    /// 
    /// LoadContent loads all elements in the tree that are in this element
    /// (this node).
    /// </summary> 
    /// <param name="xelem">The XML representation for this modeler element.</param> 
    protected override void LoadContent(System.Xml.Linq.XElement xelem) 
    { 
        // A null node leaves every property at its constructed default, including the empty lists.
        if (xelem == null) { return; } 
 
        //Load my base element.
        base.LoadContent(xelem); 
 
        // Each reference is loaded with this element as owner and looked up by the same name
        // SaveContent writes, so a save followed by a load keeps the names aligned.
        Action = ElleRen.Core.Xmi.Elements.Uml.Action.Load(File, this, xelem, "action"); 
        Finish = OccurrenceSpecification.Load(File, this, xelem, "finish"); 
        Start = OccurrenceSpecification.Load(File, this, xelem, "start"); 
        // Lists go through LoadList with a lambda that loads one item; the returned list replaces
        // the initial empty one.
        Covered = XmiElement.LoadList<ILifeline>(File, this, xelem, "covered", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Lifeline.Load(@file, parent, elem)); 
        EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction"); 
        EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand"); 
        GeneralOrdering = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(@file, parent, elem)); 
        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(@file, parent, elem)); 
        // Name and QualifiedName are plain strings read by the utility call rather than loaded as
        // elements.
        Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name"); 
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression"); 
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace"); 
        QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName"); 
        // Visibility is loaded as an element object by VisibilityKind.Load, unlike the two string
        // properties around it.
        Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility"); 
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(@file, parent, elem)); 
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (@file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(@file, parent, elem)); 
        Owner = RedefinableElement.Load(File, this, xelem, "owner"); 
 
    } 
 
    #endregion Constructor(s)  



        /// <summary>
        /// Save the content of this element to the XML writer.
        /// </summary>
        /// <param name="xw"></param> 
        public override void SaveContent(System.Xml.XmlTextWriter xw) 
        { 
            // Base content is written first, mirroring LoadContent, which also loads the base part
            // before this class's properties.
            base.SaveContent(xw); 
 
            ((IXmiElement)Action)?.Save(xw, "action");
            ((IXmiElement)Finish)?.Save(xw, "finish");
            ((IXmiElement)Start)?.Save(xw, "start");
            // List properties are written through SaveArray under the same names LoadContent
            // reads.
            SaveArray(xw, "covered", Covered); 
            ((IXmiElement)EnclosingInteraction)?.Save(xw, "enclosingInteraction");
            ((IXmiElement)EnclosingOperand)?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering); 
            SaveArray(xw, "clientDependency", ClientDependency); 
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");

            // QualifiedName is written as a child element string only when it has a value; null
            // leaves the element out entirely.
            if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}

            // Visibility is written only when set, through its own Save method rather than as a
            // plain string.
            if (Visibility != null)
			{
				Visibility.Save(xw, "visibility");
			}

            SaveArray(xw, "ownedComment", OwnedComment); 
            SaveArray(xw, "ownedElement", OwnedElement); 
            ((IXmiElement)Owner)?.Save(xw, "owner");

 
        } 
    } 
} 
