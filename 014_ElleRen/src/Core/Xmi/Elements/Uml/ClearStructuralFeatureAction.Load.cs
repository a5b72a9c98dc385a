/*
 * Builds a ClearStructuralFeatureAction from XML through two static Load entry points and the
 * LoadContent override that fills its properties. The named overload reads one property slot under
 * a parent element, where the value may be a nested element or an attribute that holds a
 * reference. The unnamed overload reads an element that is itself the action. Both first ask
 * XmiElement.Load for a result and construct a new instance only when that yields nothing of this
 * interface type. LoadContent runs the base loader first, then reads each property in turn,
 * passing this object as the owner of every nested element it loads.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using System;
using System.Collections.Generic;
using Core;
using GarreTix.Common.Utils;
using System.Xml.Linq;


public partial class ClearStructuralFeatureAction
{
    /// <summary>
    /// Tags the new instance with its UML kind in XmiType. The Load overloads below create
    /// instances through this constructor, passing the owner on as the parent.
    /// </summary>
    internal ClearStructuralFeatureAction(XmiFile file, XmiElement? parent) : base(file, parent)
    {
        XmiType = XmiType.UmlClearStructuralFeatureAction;
    }

    /// <summary>
    /// Resolves the property called name under parentXElem. If XmiElement.Load returns an
    /// IClearStructuralFeatureAction, it is returned as is. Any other result is turned into null by
    /// the as cast, and the element is then built here instead.
    /// </summary>
    public static Core.Xmi.Elements.Uml.IClearStructuralFeatureAction? Load(XmiFile file, XmiElement? owner, XElement parentXElem, string name)
    {
        // A null parent returns null without any lookup.
        if (parentXElem == null)
        {
            return null;
        }

        Core.Xmi.Elements.Uml.IClearStructuralFeatureAction? element = Core.Xmi.Elements.XmiElement.Load(file, owner, parentXElem, name) as Core.Xmi.Elements.Uml.IClearStructuralFeatureAction;
        if (element == null)
        {
            // If neither a child element nor an attribute carries the name, the property is absent
            // and the caller receives null.
            if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
            { 
                return null;
            }
            element = new Core.Xmi.Elements.Uml.ClearStructuralFeatureAction(file, owner);
            // In the attribute-only form, for example structuralFeature="f1" on the parent, the
            // attribute value is stored through SetReferenceFromAttribute instead of being loaded
            // as a body. When a child element exists it wins, even if an attribute of the same
            // name is also present.
            if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
            {
                element.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            { 
                ((Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)element).LoadContent(parentXElem.Element(name));
            }
        }
        return element;
    }


    /// <summary>
    /// Loads an action from an element that is the action itself. Unlike the named overload it has
    /// no attribute-reference form, so a new instance always reads its content from xelem.
    /// </summary>
    public static Core.Xmi.Elements.Uml.IClearStructuralFeatureAction? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        // Uses the same check as the named overload: only a result of this interface type is kept,
        // and anything else leads to a fresh instance.
        Core.Xmi.Elements.Uml.IClearStructuralFeatureAction? element = Core.Xmi.Elements.XmiElement.Load(file, owner, xelem) as Core.Xmi.Elements.Uml.IClearStructuralFeatureAction;
        if (element == null)
        {
            element = new Core.Xmi.Elements.Uml.ClearStructuralFeatureAction(file, owner);
            ((Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)element).LoadContent(xelem);
        }
        return element;
    }

    /// <summary>
    /// Fills every property from xelem. Each nested loader receives this as its owner argument, and
    /// each property setter replaces the previous value or list.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // Both Load overloads reach this method only with a non-null element, so this guard
        // matters only for other callers.
        if (xelem == null)
        {
            return;
        }

        // The base content is loaded before the properties declared for this action.
        base.LoadContent(xelem);
        // Single-valued properties use the named Load overloads of their types. Each one may come
        // from a nested element or an attribute reference, or be null when the name is absent.
        Result = (Core.Xmi.Elements.Uml.IOutputPin)Core.Xmi.Elements.Uml.OutputPin.Load(File, this, xelem, "result");
        Object = (Core.Xmi.Elements.Uml.IInputPin)Core.Xmi.Elements.Uml.InputPin.Load(File, this, xelem, "object");
        StructuralFeature = (Core.Xmi.Elements.Uml.IStructuralFeature)Core.Xmi.Elements.Uml.StructuralFeature.Load(File, this, xelem, "structuralFeature");
        Context = (Core.Xmi.Elements.Uml.IClassifier)Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
        // List properties go through XmiElement.LoadList with a lambda. The lambda loads one item
        // with the element overload of the item's type and casts it to the interface the list
        // holds.
        Input = (List<Core.Xmi.Elements.Uml.IInputPin>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IInputPin>(File, this, xelem, "input", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IInputPin)Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem));
        // The flag is read as text under its name and converted with GetBoolean. SaveContent
        // writes it back as an attribute.
        IsLocallyReentrant = xelem.GetAttributeOrElementValue("isLocallyReentrant").GetBoolean();
        LocalPostcondition = (List<Core.Xmi.Elements.Uml.IConstraint>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IConstraint>(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IConstraint)Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
        LocalPrecondition = (List<Core.Xmi.Elements.Uml.IConstraint>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IConstraint>(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IConstraint)Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
        Output = (List<Core.Xmi.Elements.Uml.IOutputPin>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IOutputPin>(File, this, xelem, "output", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IOutputPin)Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem));
        Handler = (List<Core.Xmi.Elements.Uml.IExceptionHandler>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IExceptionHandler>(File, this, xelem, "handler", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IExceptionHandler)Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem));
        Activity = (Core.Xmi.Elements.Uml.IActivity)Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = (List<Core.Xmi.Elements.Uml.IActivityGroup>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IActivityGroup)Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = (List<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IInterruptibleActivityRegion)Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = (List<Core.Xmi.Elements.Uml.IActivityPartition>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IActivityPartition)Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem));
        InStructuredNode = (Core.Xmi.Elements.Uml.IStructuredActivityNode)Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = (List<Core.Xmi.Elements.Uml.IActivityEdge>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IActivityEdge)Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
        Outgoing = (List<Core.Xmi.Elements.Uml.IActivityEdge>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IActivityEdge)Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
        RedefinedNode = (List<Core.Xmi.Elements.Uml.IActivityNode>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IActivityNode)Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem));
        IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
        RedefinedElement = (List<Core.Xmi.Elements.Uml.IRedefinableElement>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IRedefinableElement)Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = (List<Core.Xmi.Elements.Uml.IClassifier>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IClassifier)Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
        ClientDependency = (List<Core.Xmi.Elements.Uml.IDependency>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IDependency)Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
        // Name and QualifiedName are stored as the raw strings read, with no conversion.
        Name = xelem.GetAttributeOrElementValue("name");
        NameExpression = (Core.Xmi.Elements.Uml.IStringExpression)Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = (Core.Xmi.Elements.Uml.INamespace)Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
        // Visibility is loaded like the other single references, but its result is assigned
        // without an interface cast.
        Visibility = Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = (List<Core.Xmi.Elements.Uml.IComment>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IComment)Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
        OwnedElement = (List<Core.Xmi.Elements.Uml.IRedefinableElement>)XmiElement.LoadList<Core.Xmi.Elements.Uml.IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement elem) => (Core.Xmi.Elements.Uml.IRedefinableElement)Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        // Owner is read from the owner slot in the XML. It is separate from the owner argument
        // that the Load overloads pass to the constructor.
        Owner = (Core.Xmi.Elements.Uml.IRedefinableElement)Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
    }

}
