/*
 * Builds the toolbox group for the SysML general-view diagram from one fixed list of tools. A
 * single method creates an expander group and localizes its title from the form's "Toolbox"
 * section. It then hands each tool to AddToolButton with a localized label, an SVG icon read from
 * resources, a tool object from SysML2ToolCatalog and a key value. The call order sets the order
 * in which tools reach the group: annotation elements, usage/definition pairs, action control
 * nodes, states, requirement and case elements, views, relationships, then metadata and performer.
 * Nothing here attaches the group to a toolbar; the caller receives it and decides where it goes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;

namespace ElleRen
{
    public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, ElleRen.Core.IMainForm, IWin32Window, ElleRen.Core.CommandProcessing.IApplicationCommandProcessorProvider, ElleRen.AppTutorial.ITutorialTargetContext
    {
        /// <summary>
        /// Builds and returns a new group each time it is called. Nothing is cached, so every call
        /// reloads the localized strings and decodes a fresh icon for each of the 89 buttons. The
        /// body is one straight run with no branches, so a failure in any lookup or icon decode
        /// stops the build before the group is returned.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetSysMLGeneralViewDiagramToolGroup()
        {
            // Takes one localizer bound to this form's localized name and the "Toolbox" section,
            // and uses it for every button label below. Each label goes through Get with its
            // English text as the key, so adding a tool means adding a matching entry under that
            // same section.
            GarreTix.Localization.SpecializedLocalizer _localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");
            // "SysMLGeneralView" is the group's identifier, separate from the Title set next. Code
            // elsewhere that looks the group up by name depends on this exact string.
            GarreTix.Controls.ExpanderToolbar.ExpanderGroup group = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("SysMLGeneralView");
            // The title comes from a direct GetLocalized call on the same form name and section,
            // not from the specialized localizer. It uses the group's identifier as the key, so
            // the identifier and the title key must change together.
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "SysMLGeneralView");
            // Shows the buttons as a list, which suits this long group with text labels.
            group.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.List;
            // Every button call has the same shape: localized label, icon, tool from
            // SysML2ToolCatalog, and a key value. Package is one of only nine entries whose key is
            // not Keys.None; here it is Keys.P.
            this.AddToolButton(group, _localizer.Get("Package", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage), SysML2ToolCatalog.PackageTool, Keys.P);
            // Reuses the UmlPackage icon, so Package and Imported Package are told apart only by
            // their labels.
            this.AddToolButton(group, _localizer.Get("Imported Package", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPackage), SysML2ToolCatalog.ImportedPackageTool, Keys.None);
            // Comment, Documentation and Textual Representation form the annotating elements. Each
            // has its own icon and no key value.
            this.AddToolButton(group, _localizer.Get("Comment", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlComment), SysML2ToolCatalog.CommentTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Documentation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDocumentation), SysML2ToolCatalog.DocumentationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Textual Representation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLTextRepresentation), SysML2ToolCatalog.TextualRepresentationTool, Keys.None);
            // The annotation link is the first connector-like tool in the list and is drawn with
            // the dashed-line icon. The other relationship tools come much later, starting with
            // Composite Feature Membership.
            this.AddToolButton(group, _localizer.Get("Annotation Link", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.DashedLine), SysML2ToolCatalog.AnnotationLinkTool, Keys.None);
            // Starting here, most element kinds come as a usage followed by its definition. The
            // usage takes the SysMLUsageNode icon and the definition takes SysMLDefinitionNode, so
            // those two images carry the usage/definition distinction across many tools.
            this.AddToolButton(group, _localizer.Get("Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AttributeTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Attribute Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AttributeDefinitionTool, Keys.None);
            // Enumeration breaks the pair pattern: it has no separate definition entry, uses the
            // UML enumeration icon, and passes Keys.E.
            this.AddToolButton(group, _localizer.Get("Enumeration", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlEnumeration), SysML2ToolCatalog.EnumerationTool, Keys.E);
            this.AddToolButton(group, _localizer.Get("Occurrence", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.OccurrenceTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Occurrence Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.OccurrenceDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Item", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ItemTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Item Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ItemDefinitionTool, Keys.None);
            // Part passes Keys.T, not the first letter of its name; Keys.P is already taken by
            // Package.
            this.AddToolButton(group, _localizer.Get("Part", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.PartTool, Keys.T);
            this.AddToolButton(group, _localizer.Get("Part Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.PartDefinitionTool, Keys.None);
            // Port and Port Definition both use UmlPort, so only their labels separate them,
            // unlike the other pairs. Port passes Keys.O.
            this.AddToolButton(group, _localizer.Get("Port", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPort), SysML2ToolCatalog.PortTool, Keys.O);
            this.AddToolButton(group, _localizer.Get("Port Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlPort), SysML2ToolCatalog.PortDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Connection Usage", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConnectionUsageTool, Keys.O);
            this.AddToolButton(group, _localizer.Get("Connection Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConnectionDefinitionTool, Keys.None);
            // Interface passes Keys.I, while Interface Definition and the Allocation pair after it
            // pass Keys.None.
            this.AddToolButton(group, _localizer.Get("Interface", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.InterfaceTool, Keys.I);
            this.AddToolButton(group, _localizer.Get("Interface Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.InterfaceDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Allocation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AllocationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Allocation Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AllocationDefinitionTool, Keys.None);
            // Action passes Keys.N and uses the UML action icon instead of the usage-node icon.
            // Perform Action below reuses the same image.
            this.AddToolButton(group, _localizer.Get("Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ActionTool, Keys.N);
            this.AddToolButton(group, _localizer.Get("Action Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ActionDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Perform Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.PerformActionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Parameter", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlActivityParameter), SysML2ToolCatalog.ParameterTool, Keys.None);
            // Start, Decision, Merge, Fork and Join reuse the UML activity control-node icons.
            // Each gets its own tool from the catalog.
            this.AddToolButton(group, _localizer.Get("Start", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.StartTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Decision", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDecision), SysML2ToolCatalog.DecisionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Merge", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlMerge), SysML2ToolCatalog.MergeTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Fork", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlFork), SysML2ToolCatalog.ForkTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Join", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlJoin), SysML2ToolCatalog.JoinTool, Keys.None);
            // The loop, if and assign actions have no icon of their own and share
            // GenericRectangularElement with several later entries.
            this.AddToolButton(group, _localizer.Get("While Loop Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.WhileLoopActionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("For Loop Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ForLoopActionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("If Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.IfActionTool, Keys.None);
            // Send and accept actions use the UML signal-send and signal-received icons.
            this.AddToolButton(group, _localizer.Get("Send Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSignalSend), SysML2ToolCatalog.SendActionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Accept Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlSignalReceived), SysML2ToolCatalog.AcceptActionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Assign Action", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.AssignActionTool, Keys.None);
            // Done and Terminate use the final-state and flow-final icons.
            this.AddToolButton(group, _localizer.Get("Done", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlFinalState), SysML2ToolCatalog.DoneTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Terminate", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlFlowFinal), SysML2ToolCatalog.TerminateTool, Keys.None);
            // State uses the UML state icon, while its definition goes back to
            // SysMLDefinitionNode.
            this.AddToolButton(group, _localizer.Get("State", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlState), SysML2ToolCatalog.StateTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("State Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.StateDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Calculation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.CalculationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Calculation Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.CalculationDefinitionTool, Keys.None);
            // Constraint through Use Case Definition follow the usage/definition pattern exactly,
            // with the two shared node icons and no key values.
            this.AddToolButton(group, _localizer.Get("Constraint", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConstraintTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Constraint Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.ConstraintDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Requirement", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.RequirementTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Requirement Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.RequirementDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Analysis", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.AnalysisTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Analysis Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.AnalysisDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Verification", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.VerificationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Verification Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.VerificationDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Use Case", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.UseCaseTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Use Case Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.UseCaseDefinitionTool, Keys.None);
            // Actor uses the UML actor icon and passes Keys.A. It has no definition entry.
            this.AddToolButton(group, _localizer.Get("Actor", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlActor), SysML2ToolCatalog.ActorTool, Keys.A);
            // View reuses the UmlAction icon, while View Definition and View Point use
            // GenericRectangularElement.
            this.AddToolButton(group, _localizer.Get("View", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAction), SysML2ToolCatalog.ViewTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("View Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ViewDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("View Point", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.ViewPointTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Concern", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.ConcernTool, Keys.None);
            // From here to Usage the entries are relationship tools, drawn with line-style icons
            // such as composition, aggregation, generalization and GenericDirectedLine.
            // Subclassification and Subsetting share UmlGeneralization.
            this.AddToolButton(group, _localizer.Get("Composite Feature Membership", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlComposition), SysML2ToolCatalog.CompositeFeatureMembershipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Feature Membership", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAggregation), SysML2ToolCatalog.FeatureMembershipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Transition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.TransitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Dependency", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlDependency), SysML2ToolCatalog.DependencyTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Subclassification", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlGeneralization), SysML2ToolCatalog.SubclassificationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinition), SysML2ToolCatalog.DefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Redefinition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLRedefinition), SysML2ToolCatalog.RedefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Reference Subsetting", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLReference), SysML2ToolCatalog.ReferenceSubsettingTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Subsetting", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlGeneralization), SysML2ToolCatalog.SubsettingTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Verify", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.VerifyTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Membership", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlContainment), SysML2ToolCatalog.MembershipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Perform", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlAssociation), SysML2ToolCatalog.PerformRelationshipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Allocation Relationship", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.AllocationRelationshipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Binding Connector", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.BindingConnectionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Causation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.CausationTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Connection", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.ConnectionTool, Keys.None);
            // Flow Connection has its own SysMLFlow icon and passes Keys.F, the only relationship
            // tool here with a key other than Keys.None.
            this.AddToolButton(group, _localizer.Get("Flow Connection", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLFlow), SysML2ToolCatalog.FlowConnectionTool, Keys.F);
            // Snapshot, Stakeholder and Timeslice sit among the relationship tools but use the
            // rectangular-element icon.
            this.AddToolButton(group, _localizer.Get("Snapshot", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.SnapshotTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Stakeholder", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.StakeholderTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Succession", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.SuccessionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Timeslice", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericRectangularElement), SysML2ToolCatalog.TimesliceTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Expose", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.ExposeTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Import", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlImport), SysML2ToolCatalog.ImportTool, Keys.None);
            // Nary and Proxy both reuse the UmlInitialState icon that Start also uses.
            this.AddToolButton(group, _localizer.Get("Nary", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.NaryTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Portion Membership", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLPortion), SysML2ToolCatalog.PortionMembershipTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Usage", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericDirectedLine), SysML2ToolCatalog.UsageTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Proxy", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlInitialState), SysML2ToolCatalog.ProxyTool, Keys.None);
            // Metadata Definition, Metadata and Performer come after the relationship tools and go
            // back to the two shared node icons. Here the definition is listed before its usage.
            this.AddToolButton(group, _localizer.Get("Metadata Definition", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLDefinitionNode), SysML2ToolCatalog.MetadataDefinitionTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Metadata", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.MetadataTool, Keys.None);
            this.AddToolButton(group, _localizer.Get("Performer", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.SysMLUsageNode), SysML2ToolCatalog.PerformerTool, Keys.None);
            // Returns the filled group to the caller.
            return group;
        }
    }
}
