/*
 * Defines the SysML toolbox from a few patterns. Most tools are generic ModelEntityTool or
 * ModelRelationTool instances whose lambda builds the model element; a handful use dedicated tool
 * classes. Where a UML or SysML element stands for a SysML concept, its ToolParameters carry one
 * Stereotype cast from a string. Many tools share an element type and differ only in that
 * stereotype, in an enum set in an object initializer, or in the frame type passed to the
 * constructor. Fields run alphabetically by name, and the last argument falls by 10 from 1000 to
 * 520 in that order.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the SysML diagrams, with keys prefixed "SysML.": SysML elements, and UML elements with the SysML stereotype of what they stand for.
/// </summary>
public class SysMLToolCatalog : ToolCatalog
{
    /// <summary>
    /// The frame type is the middle constructor argument, between the two lambda arguments. It is
    /// Act here, and Bdd, Ibd, Par and Req in the other frame tools, all of which pass
    /// ConcreteSysMLFrame.
    /// </summary>
    public static readonly ToolDefinition ActFrameTool = new(Default, "SysML.ActFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame, global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame>(x, ActFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType.Act, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame), 1000);

    /// <summary>
    /// A SysMLProperty tool whose ToolParameters carry the adjunct stereotype. The Composite,
    /// Distributed, Flow and plain Property tools build the same element and differ in the
    /// stereotype they pass, or in passing none.
    /// </summary>
    public static readonly ToolDefinition AdjunctPropertyTool = new(Default, "SysML.AdjunctProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLProperty>(x, AdjunctPropertyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"adjunct" }), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty), 990);

    /// <summary>
    /// A relationship built on its own SysMLAllocate element, with no stereotype, unlike the
    /// dependency-based relationships such as Conform and Trace.
    /// </summary>
    public static readonly ToolDefinition AllocateTool = new(Default, "SysML.Allocate", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLAllocate, global::ElleRen.Core.DiagramItems.SysML.SysMLAllocate>(x, AllocateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLAllocate(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLAllocate), 980);

    /// <summary>
    /// The same frame element as ActFrameTool, differing only in SysMLFrameType.Bdd.
    /// </summary>
    public static readonly ToolDefinition BddFrameTool = new(Default, "SysML.BddFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame, global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame>(x, BddFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType.Bdd, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame), 970);

    /// <summary>
    /// A generic relation tool for SysMLConnector with the bindingConnector stereotype.
    /// ConnectorTool below passes the same concrete type but creates a dedicated tool class
    /// instead.
    /// </summary>
    public static readonly ToolDefinition BindingConnectorTool = new(Default, "SysML.BindingConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConnector, global::ElleRen.Core.DiagramItems.SysML.SysMLConnector>(x, BindingConnectorTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"bindingConnector" }), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConnector), 960);

    /// <summary>
    /// A plain block with empty parameters; InterfaceBlockTool reuses SysMLBlock and adds only the
    /// interfaceBlock stereotype.
    /// </summary>
    public static readonly ToolDefinition BlockTool = new(Default, "SysML.Block", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBlock, global::ElleRen.Core.DiagramItems.SysML.SysMLBlock>(x, BlockTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLBlock(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBlock), 950);

    /// <summary>
    /// Places a SysMLBoundReference through the generic entity tool, with no stereotype and no
    /// initializer.
    /// </summary>
    public static readonly ToolDefinition BoundReferenceTool = new(Default, "SysML.BoundReference", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBoundReference, global::ElleRen.Core.DiagramItems.SysML.SysMLBoundReference>(x, BoundReferenceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLBoundReference(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBoundReference), 940);

    /// <summary>
    /// Builds the same SysMLProperty with the same empty parameters as PropertyTool; only the key,
    /// the definition passed in and the last argument differ.
    /// </summary>
    public static readonly ToolDefinition CompositePropertyTool = new(Default, "SysML.CompositeProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLProperty>(x, CompositePropertyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty), 930);

    /// <summary>
    /// One of several relationships built as a plain UmlDependency. The stereotype string in
    /// ToolParameters is all that separates conform from copy, deploy, deriveReqt, manifest,
    /// refine, satisfy and trace.
    /// </summary>
    public static readonly ToolDefinition ConformTool = new(Default, "SysML.Conform", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, ConformTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"conform" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 920);

    /// <summary>
    /// The dedicated SysML ConnectorTool is named in full, since no SysML tools namespace is
    /// imported. After new the name is that type, while the ConnectorTool argument is this field.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "SysML.Connector", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.ConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConnector), 910);

    /// <summary>
    /// Generic entity tool for SysMLConstraintBlock, with no stereotype.
    /// </summary>
    public static readonly ToolDefinition ConstraintBlockTool = new(Default, "SysML.ConstraintBlock", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintBlock, global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintBlock>(x, ConstraintBlockTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintBlock(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintBlock), 900);

    /// <summary>
    /// Its last argument, 890, sits one step above ConstraintPropertyTool's 880, which keeps the
    /// falling sequence in line with the alphabetical field order.
    /// </summary>
    public static readonly ToolDefinition ConstraintPropertyParameterTool = new(Default, "SysML.ConstraintPropertyParameter", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintPropertyParameter, global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintPropertyParameter>(x, ConstraintPropertyParameterTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintPropertyParameter(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintPropertyParameter), 890);

    /// <summary>
    /// Places a SysMLConstraintProperty with empty parameters through the generic entity tool.
    /// </summary>
    public static readonly ToolDefinition ConstraintPropertyTool = new(Default, "SysML.ConstraintProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintProperty>(x, ConstraintPropertyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLConstraintProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLConstraintProperty), 880);

    /// <summary>
    /// A dependency with the copy stereotype, built exactly like ConformTool.
    /// </summary>
    public static readonly ToolDefinition CopyTool = new(Default, "SysML.Copy", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, CopyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"copy" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 870);

    /// <summary>
    /// A dependency with the deploy stereotype; it passes ConcreteUmlDependency, as every
    /// stereotyped dependency in this catalog does.
    /// </summary>
    public static readonly ToolDefinition DeployTool = new(Default, "SysML.Deploy", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, DeployTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"deploy" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 860);

    /// <summary>
    /// The stereotype string is deriveReqt, not the key's DeriveRequirement, so a key and its
    /// stereotype do not have to match.
    /// </summary>
    public static readonly ToolDefinition DeriveRequirementTool = new(Default, "SysML.DeriveRequirement", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, DeriveRequirementTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"deriveReqt" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 850);

    /// <summary>
    /// A SysMLProperty marked with the distributedProperty stereotype.
    /// </summary>
    public static readonly ToolDefinition DistributedPropertyTool = new(Default, "SysML.DistributedProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLProperty>(x, DistributedPropertyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"distributedProperty" }), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty), 840);

    /// <summary>
    /// PortType is set in the object initializer after the constructor runs, so each call yields a
    /// port of this fixed kind. The In, Out and InOut tools differ only in that enum value.
    /// </summary>
    public static readonly ToolDefinition FlowPortConjugatedTool = new(Default, "SysML.FlowPortConjugated", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort>(x, FlowPortConjugatedTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort(p, n) { PortType = global::ElleRen.Core.DiagramItems.SysML.FlowPortType.Conjugated }), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort), 830);

    /// <summary>
    /// InOut variant of the flow port factory, at 820.
    /// </summary>
    public static readonly ToolDefinition FlowPortInOutTool = new(Default, "SysML.FlowPortInOut", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort>(x, FlowPortInOutTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort(p, n) { PortType = global::ElleRen.Core.DiagramItems.SysML.FlowPortType.InOut }), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort), 820);

    /// <summary>
    /// In variant of the flow port factory.
    /// </summary>
    public static readonly ToolDefinition FlowPortInTool = new(Default, "SysML.FlowPortIn", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort>(x, FlowPortInTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort(p, n) { PortType = global::ElleRen.Core.DiagramItems.SysML.FlowPortType.In }), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort), 810);

    /// <summary>
    /// Out variant of the flow port factory.
    /// </summary>
    public static readonly ToolDefinition FlowPortOutTool = new(Default, "SysML.FlowPortOut", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort>(x, FlowPortOutTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort(p, n) { PortType = global::ElleRen.Core.DiagramItems.SysML.FlowPortType.Out }), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort), 800);

    /// <summary>
    /// Sets no PortType, leaving whatever value the SysMLFlowPort constructor gives it.
    /// </summary>
    public static readonly ToolDefinition FlowPortTool = new(Default, "SysML.FlowPort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort>(x, FlowPortTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFlowPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFlowPort), 790);

    /// <summary>
    /// A SysMLProperty marked with the flowProperty stereotype.
    /// </summary>
    public static readonly ToolDefinition FlowPropertyTool = new(Default, "SysML.FlowProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLProperty>(x, FlowPropertyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"flowProperty" }), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty), 780);

    /// <summary>
    /// Built on the UML interface element: ModelEntityTool over ConcreteUmlInterface and
    /// UmlInterface, marked with the flowSpecification stereotype.
    /// </summary>
    public static readonly ToolDefinition FlowSpecificationTool = new(Default, "SysML.FlowSpecification", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInterface, global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterface>(x, FlowSpecificationTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"flowSpecification" }), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlInterface(p, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlInterface), 770);

    /// <summary>
    /// Places its own SysMLFullPort element with no stereotype, whereas ProxyPortTool uses
    /// SysMLProxyPort.
    /// </summary>
    public static readonly ToolDefinition FullPortTool = new(Default, "SysML.FullPort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFullPort, global::ElleRen.Core.DiagramItems.SysML.SysMLFullPort>(x, FullPortTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLFullPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLFullPort), 760);

    /// <summary>
    /// A frame with SysMLFrameType.Ibd.
    /// </summary>
    public static readonly ToolDefinition IbdFrameTool = new(Default, "SysML.IbdFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame, global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame>(x, IbdFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType.Ibd, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame), 750);

    /// <summary>
    /// Passes ConcreteSysMLBlock like BlockTool; only the interfaceBlock stereotype in
    /// ToolParameters sets it apart.
    /// </summary>
    public static readonly ToolDefinition InterfaceBlockTool = new(Default, "SysML.InterfaceBlock", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBlock, global::ElleRen.Core.DiagramItems.SysML.SysMLBlock>(x, InterfaceBlockTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"interfaceBlock" }), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLBlock(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLBlock), 740);

    /// <summary>
    /// A relationship tool for SysMLItemFlow with empty parameters.
    /// </summary>
    public static readonly ToolDefinition ItemFlowTool = new(Default, "SysML.ItemFlow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLItemFlow, global::ElleRen.Core.DiagramItems.SysML.SysMLItemFlow>(x, ItemFlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLItemFlow(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLItemFlow), 730);

    /// <summary>
    /// A dependency with the manifest stereotype.
    /// </summary>
    public static readonly ToolDefinition ManifestTool = new(Default, "SysML.Manifest", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, ManifestTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"manifest" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 720);

    /// <summary>
    /// A frame with SysMLFrameType.Par.
    /// </summary>
    public static readonly ToolDefinition ParFrameTool = new(Default, "SysML.ParFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame, global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame>(x, ParFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType.Par, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame), 710);

    /// <summary>
    /// The three association tools build UmlAssociation and pass ConcreteUmlRelation; the concrete
    /// type comes from the Uml namespace and the model type from UmlObjects. The RelationType set
    /// in the initializer picks Composition here, UniAssociation for the reference tool and
    /// Aggregation for the shared tool.
    /// </summary>
    public static readonly ToolDefinition PartAssociationTool = new(Default, "SysML.PartAssociation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, PartAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Composition }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 700);

    /// <summary>
    /// Uses its own SysMLParticipantProperty element rather than a stereotyped SysMLProperty.
    /// </summary>
    public static readonly ToolDefinition ParticipantPropertyTool = new(Default, "SysML.ParticipantProperty", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLParticipantProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLParticipantProperty>(x, ParticipantPropertyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLParticipantProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLParticipantProperty), 690);

    /// <summary>
    /// The base property tool, with no stereotype.
    /// </summary>
    public static readonly ToolDefinition PropertyTool = new(Default, "SysML.Property", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty, global::ElleRen.Core.DiagramItems.SysML.SysMLProperty>(x, PropertyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProperty(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProperty), 680);

    /// <summary>
    /// Places a SysMLProxyPort through the generic entity tool.
    /// </summary>
    public static readonly ToolDefinition ProxyPortTool = new(Default, "SysML.ProxyPort", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProxyPort, global::ElleRen.Core.DiagramItems.SysML.SysMLProxyPort>(x, ProxyPortTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML.SysMLProxyPort(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLProxyPort), 670);

    /// <summary>
    /// A dedicated tool that passes the general ConcreteUmlObject type, the same type UnitTool
    /// passes.
    /// </summary>
    public static readonly ToolDefinition QuantityKindTool = new(Default, "SysML.QuantityKind", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.QuantityKindTool(x, QuantityKindTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlObject), 660);

    /// <summary>
    /// Builds a UmlRealization rather than a stereotyped dependency.
    /// </summary>
    public static readonly ToolDefinition RealizationTool = new(Default, "SysML.Realization", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRealization, global::ElleRen.Core.DiagramItems.Uml.UmlRealization>(x, RealizationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlRealization(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRealization), 650);

    /// <summary>
    /// An association with RelationType UniAssociation.
    /// </summary>
    public static readonly ToolDefinition ReferenceAssociationTool = new(Default, "SysML.ReferenceAssociation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, ReferenceAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.UniAssociation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 640);

    /// <summary>
    /// A dependency with the refine stereotype.
    /// </summary>
    public static readonly ToolDefinition RefineTool = new(Default, "SysML.Refine", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, RefineTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"refine" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 630);

    /// <summary>
    /// A frame with SysMLFrameType.Req.
    /// </summary>
    public static readonly ToolDefinition ReqFrameTool = new(Default, "SysML.ReqFrame", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame, global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame>(x, ReqFrameTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.SysMLFrame(p, global::ElleRen.Core.Diagrams.UmlDiagrams.SysMLFrameType.Req, n)), typeof(global::ElleRen.Core.DiagramItems.UmlObjects.ConcreteSysMLFrame), 620);

    /// <summary>
    /// A dedicated RequirementTool with empty parameters, passing ConcreteSysMLRequirement.
    /// </summary>
    public static readonly ToolDefinition RequirementTool = new(Default, "SysML.Requirement", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.RequirementTool(x, RequirementTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLRequirement), 610);

    /// <summary>
    /// A dependency with the satisfy stereotype.
    /// </summary>
    public static readonly ToolDefinition SatisfyTool = new(Default, "SysML.Satisfy", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, SatisfyTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"satisfy" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 600);

    /// <summary>
    /// An association with RelationType Aggregation.
    /// </summary>
    public static readonly ToolDefinition SharedAssociationTool = new(Default, "SysML.SharedAssociation", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation, global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation>(x, SharedAssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UmlObjects.UmlAssociation(p, n) { RelationType = global::ElleRen.Core.DiagramItems.Uml.UmlRelationType.Aggregation }), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlRelation), 590);

    /// <summary>
    /// A dedicated tool that passes ConcreteUmlActor, a UML type rather than a SysML one.
    /// </summary>
    public static readonly ToolDefinition StakeholderTool = new(Default, "SysML.Stakeholder", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.StakeholderTool(x, StakeholderTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlActor), 580);

    /// <summary>
    /// A dedicated TestCaseTool passing ConcreteSysMLTestCase.
    /// </summary>
    public static readonly ToolDefinition TestCaseTool = new(Default, "SysML.TestCase", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.TestCaseTool(x, TestCaseTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLTestCase), 570);

    /// <summary>
    /// A dependency with the trace stereotype.
    /// </summary>
    public static readonly ToolDefinition TraceTool = new(Default, "SysML.Trace", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency, global::ElleRen.Core.DiagramItems.Uml.UmlDependency>(x, TraceTool, new ToolParameters(new[] { (global::ElleRen.Core.Projecting.Stereotypes.Stereotype)"trace" }), (p, n) => new global::ElleRen.Core.DiagramItems.Uml.UmlDependency(p, n)), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlDependency), 560);

    /// <summary>
    /// Shares ConcreteUmlObject with QuantityKindTool; the two differ only in their dedicated tool
    /// class.
    /// </summary>
    public static readonly ToolDefinition UnitTool = new(Default, "SysML.Unit", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.UnitTool(x, UnitTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Uml.ConcreteUmlObject), 550);

    /// <summary>
    /// The only tool here given CompositeStructureToolParameters, constructed with false, in place
    /// of a plain ToolParameters.
    /// </summary>
    public static readonly ToolDefinition ValueTypeTool = new(Default, "SysML.ValueType", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.ValueTypeTool(x, ValueTypeTool, new global::ElleRen.Core.Diagramming.Tools.CompositeStructureToolParameters(false)), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLValueType), 540);

    /// <summary>
    /// Comes from the SysML2 item namespace and builds SysMLVerify, not a UmlDependency with a
    /// stereotype like Satisfy or Trace.
    /// </summary>
    public static readonly ToolDefinition VerifyTool = new(Default, "SysML.Verify", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.SysML2.ConcreteSysMLVerify, global::ElleRen.Core.DiagramItems.SysML2.SysMLVerify>(x, VerifyTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.SysML2.SysMLVerify(p, n)), typeof(global::ElleRen.Core.DiagramItems.SysML2.ConcreteSysMLVerify), 530);

    /// <summary>
    /// The last definition, at 520, the lowest value in this catalog.
    /// </summary>
    public static readonly ToolDefinition ViewpointTool = new(Default, "SysML.Viewpoint", ToolType.Box,
        x => new global::ElleRen.Core.Diagramming.Tools.SysML.ViewpointTool(x, ViewpointTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.SysML.ConcreteSysMLViewpoint), 520);
}
