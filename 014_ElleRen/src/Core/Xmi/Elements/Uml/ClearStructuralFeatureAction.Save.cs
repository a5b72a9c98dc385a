/*
 * Writes a ClearStructuralFeatureAction's state to an XmlTextWriter, mirroring the names that
 * LoadContent reads. The two boolean flags go out first as attributes, followed by the base
 * content. After that come the properties: single references through their own Save when they are
 * not null, lists through SaveArray, and QualifiedName as a text element.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using Core;
using GarreTix.Common.Utils;


public partial class ClearStructuralFeatureAction
{

    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        // The flags are written before base.SaveContent and before any child element.
        // XmlTextWriter accepts attributes only while the start tag is still open, so moving them
        // below a call that writes an element would throw. Both flags are written even when false.
        xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
        xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
        base.SaveContent(xw);
        // Null single-valued properties are skipped, so on reload the named Load finds neither
        // element nor attribute and returns null again.
        Result?.Save(xw, "result");
        Object?.Save(xw, "object");
        StructuralFeature?.Save(xw, "structuralFeature");
        Context?.Save(xw, "context");
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "input", Input);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "localPostcondition", LocalPostcondition);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "localPrecondition", LocalPrecondition);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "output", Output);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "handler", Handler);
        Activity?.Save(xw, "activity");
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "inGroup", InGroup);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "inPartition", InPartition);
        InStructuredNode?.Save(xw, "inStructuredNode");
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "incoming", Incoming);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "outgoing", Outgoing);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "redefinedNode", RedefinedNode);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "redefinedElement", RedefinedElement);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "redefinitionContext", RedefinitionContext);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written only when set, and as element text rather than as an attribute.
        if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }; // qualifiedName
        Visibility?.Save(xw, "visibility");
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "ownedComment", OwnedComment);
        (this as Core.Xmi.Elements.Uml.ClearStructuralFeatureAction)!.SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");

    }

}
