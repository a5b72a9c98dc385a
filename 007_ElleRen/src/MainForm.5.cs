/*
 * Builds the toolbox groups for seven diagram kinds on the main form: Petri net, organizational
 * chart, object role mapping, cause and effect graph, AUTOSAR, Nassi-Shneiderman and GRAFCET.
 * Every method follows one pattern. It creates an ExpanderGroup in tool style and takes the group
 * title from the localizer, using the group's own id as the key. It then gets a localizer scoped
 * to the form's Toolbox section for button labels. Finally it makes one AddToolButton call per
 * drawing tool, each pairing a label, an SVG icon built from embedded resource bytes, a tool
 * object from a catalog and a shortcut key. The methods read only the localizer singleton and
 * LocalizedFormName, and none uses another's result, so each call returns a freshly constructed
 * group.
 */
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Svg;
using ElleRen.Synchro;
using EvnoRio.Gui;
using System;
using System.Data;
using System.Windows.Forms;
using ThirdPartyRepositoryBrowser.Core;

namespace ElleRen;

public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
{
    /// <summary>
    /// Helper function to get the Petri Net Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetPetriNetDiagramToolGroup()
    {
        // The id string passed to the constructor is also the key for the Title lookup below, so
        // renaming one without the other makes the title come from a different localization entry.
        var group = new ExpanderGroup("PetriNetDiagram")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "PetriNetDiagram"),
            Style = ButtonListStyle.Tool
        };
        // l is scoped to the form's Toolbox section, the same section the title lookup uses, so
        // each l.Get key below names a label entry in that section.
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // Each button pairs a label, an icon from embedded SVG bytes, a tool from the Petri net
        // catalog and a shortcut; P, T and A are distinct within this group, which a new button
        // must keep in mind.
        AddToolButton(group, l.Get("Place"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlEntryPoint),
            ElleRen.Core.Diagramming.Tools.Catalogs.PnToolCatalog.PlaceTool, Keys.P);
        AddToolButton(group, l.Get("Transition"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlFork),
            ElleRen.Core.Diagramming.Tools.Catalogs.PnToolCatalog.TransitionTool, Keys.T);
        // Arc shows the Flow icon, which the object role mapping group also uses for two
        // constraints, so the icon alone does not tell tools apart; the tool argument does.
        AddToolButton(group, l.Get("Arc"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.Flow),
            ElleRen.Core.Diagramming.Tools.Catalogs.PnToolCatalog.ArcTool, Keys.A);

        // The returned group holds exactly the three buttons added above.
        return group;
    }

    /// <summary>
    /// Helper function to get the Organizational Chart Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetOrganizationalChartDiagramToolGroup()
    {
        // Same construction as the Petri net group; only the id, which doubles as the title key,
        // and the button list differ.
        var group = new ExpanderGroup("OrganizationalChart")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "OrganizationalChart"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // The Tree button takes its tool from InfographicToolCatalog, while the other two come
        // from OrganizationalChartToolCatalog, so this group mixes tools from two catalogs.
        AddToolButton(group, l.Get("Tree"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericRectangularElement),
            ElleRen.Core.Diagramming.Tools.Catalogs.InfographicToolCatalog.TreeContainerTool, Keys.T);
        // R and C follow T; the letter T also appears in the Petri net group, so shortcut letters
        // are distinct only within a group here.
        AddToolButton(group, l.Get("Role"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.OrgRole),
            ElleRen.Core.Diagramming.Tools.Catalogs.OrganizationalChartToolCatalog.RoleTool, Keys.R);
        AddToolButton(group, l.Get("Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.OrganizationalChartToolCatalog.ConnectorTool, Keys.C);

        // The returned group holds the three buttons added above.
        return group;
    }

    /// <summary>
    /// Helper function to get the Object Role Mapping Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetObjectRoleMappingDiagramToolGroup()
    {
        // The largest group, eighteen buttons; its id again serves as both group name and title
        // key.
        var group = new ExpanderGroup("ObjectRoleMappingDiagram")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ObjectRoleMappingDiagram"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // Labels such as "Entity" are looked up with l.Get, so a label key with no entry in the
        // Toolbox section must be added to the localization data as well as here.
        AddToolButton(group, l.Get("Entity"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.Ellipse),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.EntityTool, Keys.E);
        AddToolButton(group, l.Get("Value"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlCollaboration),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ValueTool, Keys.V);
        AddToolButton(group, l.Get("Predicate"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.OrmPredicate),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.PredicateTool, Keys.P);
        // Exclusion Constraint gets L because E is already Entity in this group.
        AddToolButton(group, l.Get("Exclusion Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlFlowFinal),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ExclusionConstraintTool, Keys.L);
        AddToolButton(group, l.Get("Disjunctive Mandatory Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlFinalState),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.DisjunctiveMandatoryConstraintTool, Keys.D);
        AddToolButton(group, l.Get("Mandatory Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlInitialState),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.MandatoryConstraintTool, Keys.M);
        // Xor Constraint shares the UmlFlowFinal icon with Exclusion Constraint; only the label,
        // the tool and the X shortcut separate them.
        AddToolButton(group, l.Get("Xor Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlFlowFinal),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.XorConstraintTool, Keys.X);
        // The two connector tools differ in icon as well as tool: a solid GenericLine for roles
        // and a DashedLine for constraints.
        AddToolButton(group, l.Get("Role Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.RoleConnectorTool, Keys.R);
        AddToolButton(group, l.Get("Constraint Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.DashedLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ConstraintConnectorTool, Keys.C);
        // Q goes to Equality Constraint because E is taken by Entity; the external form of this
        // constraint below uses Shift+Q.
        AddToolButton(group, l.Get("Equality Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.DashedBiDirLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.EqualityConstraintTool, Keys.Q);
        // Subset and Subtype Constraint both show the Flow icon and are told apart by label, tool
        // and their S and T shortcuts.
        AddToolButton(group, l.Get("Subset Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.Flow),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.SubsetConstraintTool, Keys.S);
        AddToolButton(group, l.Get("Subtype Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.Flow),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.SubtypeConstraintTool, Keys.T);
        // Objectifier uses O and Index Annotation uses I, neither yet used in this group.
        AddToolButton(group, l.Get("Objectifier"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.RoundedRectangle),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ObjectifierTool, Keys.O);
        AddToolButton(group, l.Get("Index Annotation"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.CircleI),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.IndexAnnotationTool, Keys.I);
        // Keys is a flags enumeration in which Shift is a modifier bit, so OR-ing it onto Keys.Q
        // gives a value distinct from the plain Q used by Equality Constraint.
        AddToolButton(group, l.Get("External Equality Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.CircleEquality),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ExternalEqualityConstraintTool, Keys.Shift | Keys.Q);
        // Shift+P keeps External Primary Constraint apart from the plain P of Predicate.
        AddToolButton(group, l.Get("External Primary Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.CircleP),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ExternalPrimaryConstraintTool, Keys.Shift | Keys.P);
        // External Uniqueness Constraint takes plain U without Shift, since no other button in
        // this group uses U.
        AddToolButton(group, l.Get("External Uniqueness Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.CircleU),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ExternalUniquenessConstraintTool, Keys.U);
        // Shift+S keeps External Subset Constraint apart from the plain S of Subset Constraint.
        AddToolButton(group, l.Get("External Subset Constraint"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.CircleSubset),
            ElleRen.Core.Diagramming.Tools.Catalogs.ObjectRoleMappingToolCatalog.ExternalSubsetConstraintTool, Keys.Shift | Keys.S);

        // Within the returned group all eighteen shortcuts are distinct, counting Shift+Q, Shift+P
        // and Shift+S as separate from Q, P and S.
        return group;
    }

    /// <summary>
    /// Helper function to get the Cause and Effect Graph Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetCauseAndEffectGraphDiagramToolGroup()
    {
        // Smallest groups follow the same pattern; this one has two buttons.
        var group = new ExpanderGroup("CauseAndEffectGraph")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "CauseAndEffectGraph"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // Node shows UmlEntryPoint, the same icon as Place in the Petri net group.
        AddToolButton(group, l.Get("Node"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlEntryPoint),
            ElleRen.Core.Diagramming.Tools.Catalogs.CauseAndEffectGraphToolCatalog.NodeTool, Keys.N);
        // C for Connector matches the organizational chart connector, which uses the same
        // GenericLine icon.
        AddToolButton(group, l.Get("Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.CauseAndEffectGraphToolCatalog.ConnectorTool, Keys.C);

        // The returned group holds the Node and Connector buttons.
        return group;
    }

    /// <summary>
    /// Helper function to get the AUTOSAR Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetAutosarDiagramToolGroup()
    {
        // Eighteen buttons; besides the AutosarToolCatalog tools it includes one tool borrowed
        // from another catalog.
        var group = new ExpanderGroup("AutosarDiagram")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "AutosarDiagram"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        // A for Atomic SW Component and C for Composition open this group's shortcut set; each
        // later letter is unused within it.
        AddToolButton(group, l.Get("Atomic SW Component"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarComponent),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.AtomicSoftwareComponentTool, Keys.A);
        AddToolButton(group, l.Get("Composition"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarComposition),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.CompositionTool, Keys.C);
        // Sensor Actuator SW Component takes E; S is claimed further down by ClientServerPort.
        AddToolButton(group, l.Get("Sensor Actuator SW Component"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarSensorActuator),
                ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.SensorActuatorSoftwareComponentTool, Keys.E);
        // Interface takes its tool from UmlToolCatalog.InterfaceClassTool, not from
        // AutosarToolCatalog, so changes to that UML tool also affect this button.
        AddToolButton(group, l.Get("Interface"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlInterface),
            ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceClassTool, Keys.I);
        // Connector gets O because C is Composition; Interface Connector below gets F.
        AddToolButton(group, l.Get("Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.ConnectorTool, Keys.O);
        AddToolButton(group, l.Get("Interface Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.DashedLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.InterfaceConnectorTool, Keys.F);
        // Communication Cluster and Connection to Bus both use the GenericLine icon, as does
        // Connector above, so only labels and the W and B shortcuts distinguish them.
        AddToolButton(group, l.Get("Communication Cluster"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.CommunicationClusterTool, Keys.W);
        AddToolButton(group, l.Get("Connection to Bus"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.ConnectionToBusTool, Keys.B);
        // The six port tools take S, M, N, P, R and T, each with its own AUTOSAR port icon.
        AddToolButton(group, l.Get("ClientServerPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarClientServerPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.ClientServerPortTool, Keys.S);
        AddToolButton(group, l.Get("ModeSwitchPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarModeSwitchPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.ModeSwitchPortTool, Keys.M);
        AddToolButton(group, l.Get("NvDataPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarNvDataPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.NvDataPortTool, Keys.N);
        AddToolButton(group, l.Get("ParameterPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarParameterPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.ParameterPortTool, Keys.P);
        AddToolButton(group, l.Get("SenderReceiverPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarSenderREceiverPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.SenderReceiverPortTool, Keys.R);
        AddToolButton(group, l.Get("TriggerPort"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarTriggerPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.TriggerPortTool, Keys.T);
        // Runnable Entity takes L and InterRunnable Variable D, letters not used elsewhere in this
        // group.
        AddToolButton(group, l.Get("Runnable Entity"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.AutosarRunnableEntity),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.RunnableEntityTool, Keys.L);
        // InterRunnable Variable reuses GenericRectangularElement, the icon of the organizational
        // chart Tree tool and the Nassi-Shneiderman Process tool.
        AddToolButton(group, l.Get("InterRunnable Variable"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericRectangularElement),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.InterRunnableVariableTool, Keys.D);
        // ECU Instance and ECU Port reuse UML component and port icons and take U and Q.
        AddToolButton(group, l.Get("ECU Instance"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlComponent),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.EcuInstanceTool, Keys.U);
        AddToolButton(group, l.Get("ECU Port"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.UmlPort),
            ElleRen.Core.Diagramming.Tools.Catalogs.AutosarToolCatalog.EcuPortTool, Keys.Q);


        // The returned group holds all eighteen buttons, with no shortcut repeated inside it.
        return group;
    }

    /// <summary>
    /// Helper function to get the Nassi-Shneiderman Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetNassiShneidermanDiagramToolGroup()
    {
        // Six buttons built from NsdToolCatalog, mostly with dedicated NS icons.
        var group = new ExpanderGroup("NassiShneidermanDiagram")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "NassiShneidermanDiagram"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        AddToolButton(group, l.Get("Function"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.NSFunction),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.FunctionTool, Keys.F);
        // Process reuses GenericRectangularElement rather than an NS-specific icon.
        AddToolButton(group, l.Get("Process"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericRectangularElement),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.ProcessTool, Keys.P);
        AddToolButton(group, l.Get("Condition"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.NSCondition),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.ConditionTool, Keys.C);
        // Loop takes L, and Loop (Test After) takes A because L is used.
        AddToolButton(group, l.Get("Loop"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.NSLoop),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.LoopTool, Keys.L);
        AddToolButton(group, l.Get("Loop (Test After)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.NSLoopTestAfter),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.LoopTestAfterTool, Keys.A);
        // Concurrent takes T since C is already Condition.
        AddToolButton(group, l.Get("Concurrent"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.NSConcurrent),
            ElleRen.Core.Diagramming.Tools.Catalogs.NsdToolCatalog.ConcurrentTool, Keys.T);

        // The returned group holds the six buttons added above.
        return group;
    }

    /// <summary>
    /// Helper function to get the GRAFCET Diagram Toolbox group.
    /// </summary>
    private ExpanderGroup GetGrafcetDiagramToolGroup()
    {
        // Seventeen buttons from GrafcetToolCatalog, each with a GRAFCET-specific icon except
        // Action Connector.
        var group = new ExpanderGroup("GrafcetDiagram")
        {
            Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "GrafcetDiagram"),
            Style = ButtonListStyle.Tool
        };
        var l = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

        AddToolButton(group, l.Get("Initial Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetInitialStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.InitialStepTool, Keys.I);
        AddToolButton(group, l.Get("Regular Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetRegularStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.RegularStepTool, Keys.R);
        AddToolButton(group, l.Get("Macro Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetMacroStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.MacroStepTool, Keys.M);
        AddToolButton(group, l.Get("Task Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetTaskStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.TaskStepTool, Keys.S);
        AddToolButton(group, l.Get("Enclosing Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetEnclosingStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.EnclosingStepTool, Keys.E);
        AddToolButton(group, l.Get("Initial Enclosing Step"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetInitialEnclosingStep),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.InitialEnclosingStepTool, Keys.L);
        // The action variants use N, X, F, V, D and Y, letters chosen to avoid those of the steps
        // above and the connector, transition and logic tools below.
        AddToolButton(group, l.Get("Action"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetAction),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.ActionTool, Keys.N);
        AddToolButton(group, l.Get("Action (Conditional)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetActionConditional),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.ConditionalAction, Keys.X);
        AddToolButton(group, l.Get("Action (Forcing Order)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetActionForcingOrder),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.ForcingOrderActionTool, Keys.F);
        AddToolButton(group, l.Get("Action (On Activation)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetActionOnDeactivation),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.OnActivationActionTool, Keys.V);
        AddToolButton(group, l.Get("Action (On Deactivation)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetActionOnDeactivation),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.OnDeactivationActionTool, Keys.D);
        AddToolButton(group, l.Get("Action (On Event)"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetActionOnEvent),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.OnEventActionTool, Keys.Y);
        // Action Connector is the one button here with the generic line icon; it takes C.
        AddToolButton(group, l.Get("Action Connector"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GenericLine),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.ActionConnectorTool, Keys.C);
        // T for Transition and J for Jump do not collide with any step or action shortcut in this
        // group.
        AddToolButton(group, l.Get("Transition"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetTransition),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.TransitionTool, Keys.T);
        AddToolButton(group, l.Get("Jump"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetJump),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.JumpTool, Keys.J);
        // And and Or take A and O, completing a set of seventeen distinct shortcuts for the group.
        AddToolButton(group, l.Get("And"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetAnd),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.AndTool, Keys.A);
        AddToolButton(group, l.Get("Or"), SvgIcon.FromBytes(
                ElleRen.Resources.Properties.Resources.GrafcetOr),
            ElleRen.Core.Diagramming.Tools.Catalogs.GrafcetToolCatalog.OrTool, Keys.O);

        // The returned group holds all seventeen GRAFCET buttons.
        return group;
    }

}
