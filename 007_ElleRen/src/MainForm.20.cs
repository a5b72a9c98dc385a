/*
 * Builds the ArchiMate sections of the toolbox as eight ExpanderGroup objects, one per method.
 * Each method creates a new group under a fixed key and looks up its title in this form's Toolbox
 * strings under that same key. It then sets the small-icon tile style and passes one entry per
 * element type to AddToolButton. Each entry carries a localized label, an SVG icon built from
 * embedded resource bytes, a tool from ArchiMateToolCatalog and a shortcut key. None of the
 * methods reads or writes fields of its own; beyond AddToolButton, they draw only on
 * LocalizedFormName and the localizer singleton, and each call returns a freshly constructed
 * group.
 */
using System;
using System.Windows.Forms;

namespace ElleRen {
    public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, ElleRen.Core.IMainForm, IWin32Window, ElleRen.Core.CommandProcessing.IApplicationCommandProcessorProvider, ElleRen.AppTutorial.ITutorialTargetContext {
        /// <summary>
        /// Returns the business-layer group with thirteen entries, the largest set here alongside
        /// the technology group. Only three entries take a shortcut: Representation gets R, Product
        /// gets P and Business Object gets O. The other ten pass Keys.None.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateBusinessNodesToolGroup() {
            // The key "ArchiMateBusiness" given to the constructor is repeated word for word as
            // the title lookup key on the next line, so renaming the group means changing both
            // literals together.
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateBusiness");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateBusiness");
            // Every ArchiMate group in this file sets SmallIconTile, so all eight share one button
            // list style; changing it here alone would make this group differ from the others.
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            // A single specialized localizer bound to the form name and the Toolbox section serves
            // every label below, so each lookup needs only the English element name; every call
            // passes true as the second argument to Get.
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Each entry pairs a label, an icon decoded from one resource's bytes, the matching
            // catalog tool and a shortcut. The calls run in the order written, so reordering these
            // lines changes the order in which AddToolButton receives the tools.
            AddToolButton(group, local.Get("Business Actor", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateActor), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessActorTool, Keys.None);
            AddToolButton(group, local.Get("Business Collaboration", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessCollaborationTool, Keys.None);
            AddToolButton(group, local.Get("Business Process", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateProcess), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessProcessTool, Keys.None);
            AddToolButton(group, local.Get("Business Interaction", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInteraction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessInteractionTool, Keys.None);
            AddToolButton(group, local.Get("Business Service", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateService), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessServiceTool, Keys.None);
            AddToolButton(group, local.Get("Representation", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateRepresentation), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchRepresentationTool, Keys.R);
            // Traced through, this entry looks up the label for "Product", builds the icon from
            // the ArchiMateProduct bytes, hands over ArchProductTool and asks for the shortcut P.
            AddToolButton(group, local.Get("Product", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateProduct), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchProductTool, Keys.P);
            AddToolButton(group, local.Get("Business Role", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateRole), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessRoleTool, Keys.None);
            AddToolButton(group, local.Get("Business Interface", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInterface), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessInterfaceTool, Keys.None);
            AddToolButton(group, local.Get("Business Function", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateFunction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessFunctionTool, Keys.None);
            AddToolButton(group, local.Get("Business Event", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateEvent), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessEventTool, Keys.None);
            // Business Object passes Keys.O, and Data Object in the application group passes
            // Keys.O as well, so the same key value reaches AddToolButton twice across the two
            // groups.
            AddToolButton(group, local.Get("Business Object", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateObject), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchBusinessObjectTool, Keys.O);
            AddToolButton(group, local.Get("Contract", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateContract), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchContractTool, Keys.None);
            // Nothing in this method attaches the group to a container; the caller receives it and
            // decides where it goes.
            return group;
        }

        /// <summary>
        /// Returns the application-layer group with nine entries. Eight of its icons reuse the
        /// resources of the business group: Interface, Interaction, Event, Object, Collaboration,
        /// Function, Process and Service. Only ArchiMateComponent is used by no other group here,
        /// so the label and the catalog tool are what tell an application element apart from its
        /// business counterpart.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateApplicationNodesToolGroup() {
            // As in the other methods, the constructor key and the title key below are the same
            // literal, here "ArchiMateApplication".
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateApplication");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateApplication");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Application Component is the one entry in this group whose icon no other group uses.
            AddToolButton(group, local.Get("Application Component", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateComponent), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationComponentTool, Keys.None);
            AddToolButton(group, local.Get("Application Interface", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInterface), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationInterfaceTool, Keys.None);
            AddToolButton(group, local.Get("Application Interaction", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInteraction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationInteractionTool, Keys.None);
            AddToolButton(group, local.Get("Application Event", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateEvent), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationEventTool, Keys.None);
            // Data Object is the only entry in this group with a shortcut, and it reuses both the
            // ArchiMateObject icon and the O key of Business Object.
            AddToolButton(group, local.Get("Data Object", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateObject), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchDataObjectTool, Keys.O);
            AddToolButton(group, local.Get("Application Collaboration", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationCollaborationTool, Keys.None);
            AddToolButton(group, local.Get("Application Function", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateFunction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationFunctionTool, Keys.None);
            AddToolButton(group, local.Get("Application Process", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateProcess), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationProcessTool, Keys.None);
            AddToolButton(group, local.Get("Application Service", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateService), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchApplicationServiceTool, Keys.None);
            // The group is handed back unattached, as in every other builder in this file.
            return group;
        }

        /// <summary>
        /// Returns the technology-layer group with thirteen entries. Node, System Software,
        /// Communication Network, Artifact, Device and Communication Path each use an icon resource
        /// of their own. The other seven reuse the Interface, Process, Event, Collaboration,
        /// Function, Interaction and Service icons from the business and application groups.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateTechnologyNodesToolGroup() {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateTechnology");
            // The title is looked up under "ArchiMateTechnology", the same literal the group was
            // constructed with.
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateTechnology");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(group, local.Get("Node", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateNode), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchNodeTool, Keys.None);
            AddToolButton(group, local.Get("System Software", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateSystemSoftware), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchSystemSoftwareTool, Keys.None);
            AddToolButton(group, local.Get("Technology Interface", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInterface), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyInterfaceTool, Keys.None);
            // Communication Network uses the ArchiMateNetwork resource, which differs from
            // ArchiMateDistributionNetwork used by Distribution Network in the physical group.
            AddToolButton(group, local.Get("Communication Network", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateNetwork), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchCommunicationNetworkTool, Keys.None);
            AddToolButton(group, local.Get("Technology Process", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateProcess), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyProcessTool, Keys.None);
            AddToolButton(group, local.Get("Technology Event", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateEvent), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyEventTool, Keys.None);
            // Artifact is the only technology entry with a shortcut, F; every other entry in this
            // group passes Keys.None.
            AddToolButton(group, local.Get("Artifact", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateArtifact), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchArtifactTool, Keys.F);
            AddToolButton(group, local.Get("Device", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateDevice), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchDeviceTool, Keys.None);
            AddToolButton(group, local.Get("Technology Collaboration", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyCollaborationTool, Keys.None);
            // Communication Path sits among the node tools with its own ArchiMateCommunicationPath
            // icon and the ArchCommunicationPathTool from the catalog.
            AddToolButton(group, local.Get("Communication Path", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCommunicationPath), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchCommunicationPathTool, Keys.None);
            AddToolButton(group, local.Get("Technology Function", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateFunction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyFunctionTool, Keys.None);
            AddToolButton(group, local.Get("Technology Interaction", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateInteraction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyInteractionTool, Keys.None);
            AddToolButton(group, local.Get("Technology Service", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateService), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchTechnologyServiceTool, Keys.None);
            // Returns the finished technology group to the caller without attaching it.
            return group;
        }

        /// <summary>
        /// Returns the implementation group with five entries, none of which has a shortcut.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateImplementationNodesToolGroup() {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateImplementation");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateImplementation");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The label lookup text here is "WorkPackage", exactly as written, so the Toolbox
            // strings must hold that key for this entry.
            AddToolButton(group, local.Get("WorkPackage", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateWorkPackage), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchWorkPackageTool, Keys.None);
            // Implementation Event reuses the shared ArchiMateEvent icon, as the business,
            // application and technology event entries do.
            AddToolButton(group, local.Get("Implementation Event", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateEvent), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchImplementationEventTool, Keys.None);
            AddToolButton(group, local.Get("Plateau", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMatePlateau), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchPlateauTool, Keys.None);
            AddToolButton(group, local.Get("Gap", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateGap), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchGapTool, Keys.None);
            // Deliverable takes its icon from the FlowchartDocument resource rather than from one
            // of the ArchiMate-named resources used by every other entry in this group.
            AddToolButton(group, local.Get("Deliverable", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.FlowchartDocument), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchDeliverableTool, Keys.None);
            // Returns the five-entry implementation group to the caller.
            return group;
        }

        /// <summary>
        /// Returns the motivation group with ten entries. Only the last two take shortcuts: Meaning
        /// gets M and Value gets V. Every icon in this group comes from a resource that no other
        /// group here uses.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateMotivationNodesToolGroup() {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateMotivation");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateMotivation");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // The Stakeholder icon comes from the resource named ArchimateStakeholder, spelled as
            // it stands here.
            AddToolButton(group, local.Get("Stakeholder", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchimateStakeholder), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchStakeholderTool, Keys.None);
            AddToolButton(group, local.Get("Driver", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateDriver), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchDriverTool, Keys.None);
            AddToolButton(group, local.Get("Assessment", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateAssessment), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchAssessmentTool, Keys.None);
            AddToolButton(group, local.Get("Goal", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateGoal), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchGoalTool, Keys.None);
            AddToolButton(group, local.Get("Outcome", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateOutcome), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchOutcomeTool, Keys.None);
            AddToolButton(group, local.Get("Principle", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMatePrinciple), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchPrincipleTool, Keys.None);
            AddToolButton(group, local.Get("Requirement", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateRequirement), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchRequirementTool, Keys.None);
            AddToolButton(group, local.Get("Constraint", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateConstraint), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchConstraintTool, Keys.None);
            // Meaning's shortcut M and Value's shortcut V below are the only shortcuts passed in
            // this group.
            AddToolButton(group, local.Get("Meaning", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateMeaning), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchMeaningTool, Keys.M);
            AddToolButton(group, local.Get("Value", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateValue), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchValueTool, Keys.V);
            // Returns the motivation group to the caller once all ten entries have been passed to
            // AddToolButton.
            return group;
        }

        /// <summary>
        /// Returns the strategy group with four entries and no shortcuts.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateStrategyNodesToolGroup() {
            // The constructor key "ArchiMateStrategy" is repeated below as the title lookup key.
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateStrategy");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateStrategy");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(group, local.Get("Resource", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateResource), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchResourceTool, Keys.None);
            AddToolButton(group, local.Get("Capability", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCapability), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchCapabilityTool, Keys.None);
            AddToolButton(group, local.Get("Course Of Action", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateCourseOfAction), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchCourseOfActionTool, Keys.None);
            // Value Stream takes its icon from the ChevronRight resource rather than an
            // ArchiMate-named one; the other three strategy entries use resources of their own.
            AddToolButton(group, local.Get("Value Stream", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ChevronRight), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchValueStreamTool, Keys.None);
            // Returns the four-entry strategy group to the caller.
            return group;
        }

        /// <summary>
        /// Returns the physical group with four entries, each with its own icon resource and none
        /// with a shortcut.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMatePhysicalNodesToolGroup() {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMatePhysical");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMatePhysical");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(group, local.Get("Equipment", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateEquipment), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchEquipmentTool, Keys.None);
            AddToolButton(group, local.Get("Facility", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateFacility), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchFacilityTool, Keys.None);
            // Distribution Network draws on ArchiMateDistributionNetwork, kept apart from the
            // ArchiMateNetwork icon of the technology group's Communication Network.
            AddToolButton(group, local.Get("Distribution Network", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateDistributionNetwork), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchDistributionNetworkTool, Keys.None);
            AddToolButton(group, local.Get("Material", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateMaterial), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchMaterialTool, Keys.None);
            // Returns the four-entry physical group to the caller.
            return group;
        }

        /// <summary>
        /// Returns the smallest group, composition, with just two entries: Location and Grouping.
        /// Neither has a shortcut, and each uses its own icon resource.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetArchiMateCompositionNodesToolGroup() {
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("ArchiMateComposition");
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ArchiMateComposition");
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.SmallIconTile;
            GarreTix.Localization.SpecializedLocalizer local = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            AddToolButton(group, local.Get("Location", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateLocation), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchLocationTool, Keys.None);
            // Grouping is the last entry built by this file; it passes the ArchGroupingTool from
            // the catalog.
            AddToolButton(group, local.Get("Grouping", true), ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ArchiMateGrouping), ElleRen.Core.Diagramming.Tools.Catalogs.ArchiMateToolCatalog.ArchGroupingTool, Keys.None);
            // Returns the two-entry composition group; together the eight builders in this file
            // pass sixty entries to AddToolButton.
            return group;
        }
    }
}
