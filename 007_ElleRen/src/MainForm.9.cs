/*
 * Builds the expander groups of tool buttons for the main form's toolbox: an empty favorites
 * palette, a palette of common diagramming tools, and two list-style groups for SysML block
 * definition and internal block diagrams. Each builder creates a new ExpanderGroup with an
 * identifier, a localized title from the "Toolbox" section of the form's localization, and a
 * button style. It then fills the group through AddToolButton, passing a localized label, an SVG
 * icon, a tool from a tool catalog and an optional shortcut key. Only the favorites builder keeps
 * its group, in the favoriteToolsGroup field; the others just return theirs. The two SysML
 * builders add buttons only when the SysMLSimulationProfile feature is available.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
using ElleRen.Svg;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IWin32Window, IApplicationCommandProcessorProvider, ElleRen.AppTutorial.ITutorialTargetContext
    {
        /// <summary>
        /// Returns the favorites palette with no buttons and stores the same instance in
        /// favoriteToolsGroup, so any code in the form that reaches the group through that field
        /// works on the object handed back here. Calling it again replaces the stored reference
        /// with a fresh, empty group.
        /// </summary>
        private ExpanderGroup CreateFavoriteToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The identifier "Favorite" and the title key "Favorite" happen to match here. In the
            // other builders they differ, so the group identifier and the localization key are two
            // separate strings.
            ExpanderGroup group = new ExpanderGroup("Favorite")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Favorite"),
                Style = ButtonListStyle.Palette,
            };

            favoriteToolsGroup = group;

            return group;
        }

        /// <summary>
        /// Builds the common palette of 14 tools, drawn from CommonToolCatalog, UmlToolCatalog and
        /// DiagramControlToolCatalog. Unlike the SysML groups it has no feature check, so its
        /// buttons are added every time.
        /// </summary>
        private ExpanderGroup GetUmlCommonToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The group identifier is "UmlCommon" while the title is looked up under the key
            // "Common"; renaming one does not rename the other.
            ExpanderGroup group = new ExpanderGroup("UmlCommon")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Common"),
                Style = ButtonListStyle.Palette,
            };

            // Each icon is chosen in two steps. When Settings.Default.UseOutlineRibbonIcons is
            // true, the outline icon is looked up in WorkspaceCommandIcons by a "Tool..." name. If
            // the setting is false or that lookup yields null, the ?? falls back to the SVG bytes
            // embedded in the resources. For example, with the setting on and no "ToolSelection"
            // entry, Selection still gets the Selection resource icon. Shortcuts in this group use
            // function keys or modifier combinations rather than bare letters.
            AddToolButton(group, localizer.Get("Selection", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolSelection") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.Selection), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.SelectionTool, Keys.F3);
            AddToolButton(group, localizer.Get("Pan", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolPan") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.Pan), ElleRen.DiagramControl.Tools.DiagramControlToolCatalog.PanTool, Keys.F4);
            AddToolButton(group, localizer.Get("Zoom", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolZoom") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.Zoom1), ElleRen.DiagramControl.Tools.DiagramControlToolCatalog.ZoomTool, Keys.F8);
            // Freehand Path takes Ctrl+F3, which stays distinct from the unmodified F3 of
            // Selection above. Move likewise uses Ctrl+F5.
            AddToolButton(group, localizer.Get("Freehand Path", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolFreehandPath") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.RectangularLines), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.FreehandPathTool, Keys.Control | Keys.F3);
            AddToolButton(group, localizer.Get("Move", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolMove") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.Move), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.MoveTool, Keys.Control | Keys.F5);
            // Comment is the only tool in this group bound to a letter, and only with Shift held.
            // That keeps Shift+X apart from the bare X used for Proxy Port in the block definition
            // group.
            AddToolButton(group, localizer.Get("Comment", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolComment") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlComment), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.CommentTool, Keys.Shift | Keys.X);
            // From here on the tools are added without a shortcut argument. Comment Connector and
            // Constraint Connector share the DashedLine resource as their fallback icon, so with
            // outline icons off the two buttons look alike and are told apart only by their
            // labels.
            AddToolButton(group, localizer.Get("Comment Connector", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolCommentConnector") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.CommentConnectorTool);
            AddToolButton(group, localizer.Get("Constraint", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolConstraint") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlConstraint), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.ConstraintTool);
            AddToolButton(group, localizer.Get("Constraint Connector", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolConstraintConnector") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.DashedLine), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ConstraintConnectorTool);
            AddToolButton(group, localizer.Get("Element Detail", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolElementDetail") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.ElementDetails), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ElementDetailTool);
            AddToolButton(group, localizer.Get("Diagram Description", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolDiagramDescription") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.DiagramDescription), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.DiagramDescriptionTool);
            AddToolButton(group, localizer.Get("Package", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolPackage") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlPackage), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PackageTool);
            // This Frame button binds UmlToolCatalog.FrameTool. The SysML groups add their own
            // Frame buttons bound to BddFrameTool and IbdFrameTool instead.
            AddToolButton(group, localizer.Get("Frame", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolFrame") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.FrameTool);
            AddToolButton(group, localizer.Get("Diagram Reference", true), (Settings.Default.UseOutlineRibbonIcons ? WorkspaceCommandIcons.Get("ToolDiagramReference") : null) ?? SvgIcon.FromBytes(Resources.Properties.Resources.GenericDiagram), ElleRen.Core.Diagramming.Tools.Catalogs.CommonToolCatalog.DiagramReferenceTool);

            return group;
        }

        /// <summary>
        /// Builds the block definition diagram group as a list. When the SysMLSimulationProfile
        /// feature is not available, it returns the group with its title and style set but no
        /// buttons.
        /// </summary>
        private ExpanderGroup GetSysMLBlockDefinitionDiagramToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            // The identifier "SysMLBlockDefinitionDiagram" differs from the title key
            // "SysMLBlockDefinition", so each must be changed on its own.
            ExpanderGroup group = new ExpanderGroup("SysMLBlockDefinitionDiagram")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLBlockDefinition"),
                Style = ButtonListStyle.List,
            };

            // Icons in both SysML groups come straight from the embedded resources; the
            // outline-icon setting used by the common palette is not consulted here.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.SysMLSimulationProfile))
                {
                // Shortcuts here are single unmodified letters. The 26 lettered buttons use each
                // letter A to Z exactly once, and Full Port and Frame get Keys.None. A further
                // lettered tool in this group would therefore have to share a letter with an
                // existing button. Several tools share the UmlClass icon, among them Constraint
                // Block, Value Type, Unit and Quantity Kind.
                AddToolButton(group, localizer.Get("Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.SysMLBlock), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.BlockTool, Keys.B);
                AddToolButton(group, localizer.Get("Interface Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.SysMLInterfaceBlock), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.InterfaceBlockTool, Keys.I);
                AddToolButton(group, localizer.Get("Constraint Block", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ConstraintBlockTool, Keys.C);
                AddToolButton(group, localizer.Get("Stakeholder", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.StakeholderTool, Keys.A);
                AddToolButton(group, localizer.Get("Value Type", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ValueTypeTool, Keys.V);
                AddToolButton(group, localizer.Get("Unit", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.UnitTool, Keys.U);
                AddToolButton(group, localizer.Get("Quantity Kind", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.QuantityKindTool, Keys.D);
                AddToolButton(group, localizer.Get("Enumeration", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlEnumeration), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.EnumerationTool, Keys.E);
                AddToolButton(group, localizer.Get("Instance Specification", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlObjectInstance), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InstanceSpecificationTool, Keys.O);
                // Property and Property (Composite) both show the UmlProperty icon but bind
                // PropertyTool and CompositePropertyTool; the labels and the letters P and M tell
                // them apart.
                AddToolButton(group, localizer.Get("Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlProperty), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.PropertyTool, Keys.P);
                AddToolButton(group, localizer.Get("Property (Composite)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlProperty), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.CompositePropertyTool, Keys.M);
                AddToolButton(group, localizer.Get("Flow Specification", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterface), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowSpecificationTool, Keys.K);
                AddToolButton(group, localizer.Get("Flow Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPropertyTool, Keys.F);
                AddToolButton(group, localizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PortTool, Keys.T);
                AddToolButton(group, localizer.Get("Proxy Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.SysMLProxyPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ProxyPortTool, Keys.X);
                // Full Port is one of the two buttons in this group with Keys.None, the other
                // being Frame at the end.
                AddToolButton(group, localizer.Get("Full Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.SysMLFullPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FullPortTool, Keys.None);
                AddToolButton(group, localizer.Get("Flow Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortTool, Keys.G);
                // Item Flow shows the UmlExtension icon here but UmlDependency in the internal
                // block diagram group, although both buttons bind the same ItemFlowTool.
                AddToolButton(group, localizer.Get("Item Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlExtension), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ItemFlowTool, Keys.W);
                AddToolButton(group, localizer.Get("Allocate", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.AllocateTool, Keys.J);
                AddToolButton(group, localizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DependencyTool, Keys.Y);
                AddToolButton(group, localizer.Get("Reference Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ReferenceAssociationTool, Keys.R);
                AddToolButton(group, localizer.Get("Part Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.PartAssociationTool, Keys.S);
                AddToolButton(group, localizer.Get("Shared Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.SharedAssociationTool, Keys.H);
                AddToolButton(group, localizer.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.GeneralizationTool, Keys.Z);
                AddToolButton(group, localizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ContainmentTool, Keys.N);
                AddToolButton(group, localizer.Get("Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterfaceLollipop), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceTool, Keys.L);
                AddToolButton(group, localizer.Get("Required Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRequiredInterface), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
                AddToolButton(group, localizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.BddFrameTool, Keys.None);
                }

            return group;
        }

        /// <summary>
        /// Builds the internal block diagram group as a list under the same feature check as the
        /// block definition group. Without SysMLSimulationProfile it also comes back titled but
        /// empty.
        /// </summary>
        private ExpanderGroup GetSysMLInternalBlockDiagramToolGroup()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

            ExpanderGroup group = new ExpanderGroup("SysMLInternalBlockDiagram")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "SysMLInternalBlockDiagram"),
                Style = ButtonListStyle.List,
            };

            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.SysMLSimulationProfile))
                {
                // The same tool can carry a different letter in each group: PropertyTool is E here
                // but P in the block definition group, and PortTool is P here but T there. Within
                // this group the 16 lettered buttons use distinct letters, leaving ten letters
                // unused: G, H, K, L, M, Q, S, V, X and Z.
                AddToolButton(group, localizer.Get("Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlProperty), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.PropertyTool, Keys.E);
                AddToolButton(group, localizer.Get("Adjunct Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.AdjunctPropertyTool, Keys.T);
                AddToolButton(group, localizer.Get("Bound Reference", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.BoundReferenceTool, Keys.N);
                AddToolButton(group, localizer.Get("Distributed Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.DistributedPropertyTool, Keys.D);
                // Flow Property binds the same FlowPropertyTool as in the block definition group
                // but shows the UmlClass icon here instead of GenericRectangularElement.
                AddToolButton(group, localizer.Get("Flow Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPropertyTool, Keys.R);
                AddToolButton(group, localizer.Get("Participant Property", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ParticipantPropertyTool, Keys.A);
                AddToolButton(group, localizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PortTool, Keys.P);
                // The plain Flow Port and its conjugated, in, out and in/out variants each bind
                // their own tool but share the UmlPort icon. Only their labels and the letters F,
                // J, I, O and U distinguish them.
                AddToolButton(group, localizer.Get("Flow Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortTool, Keys.F);
                AddToolButton(group, localizer.Get("Flow Port (Conjugated)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortConjugatedTool, Keys.J);
                AddToolButton(group, localizer.Get("Flow Port (In)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortInTool, Keys.I);
                AddToolButton(group, localizer.Get("Flow Port (Out)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortOutTool, Keys.O);
                AddToolButton(group, localizer.Get("Flow Port (In/Out)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.FlowPortInOutTool, Keys.U);
                AddToolButton(group, localizer.Get("Binding Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlBindingConnector), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.BindingConnectorTool, Keys.B);
                AddToolButton(group, localizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ConnectorTool, Keys.C);
                AddToolButton(group, localizer.Get("Item Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.ItemFlowTool, Keys.W);
                AddToolButton(group, localizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DependencyTool, Keys.Y);
                // Frame binds IbdFrameTool and is the only button in this group without a
                // shortcut.
                AddToolButton(group, localizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), ElleRen.Core.Diagramming.Tools.Catalogs.SysMLToolCatalog.IbdFrameTool, Keys.None);
                }

            // The group is returned whether or not the feature check let any buttons be added.
            return group;
        }
    }
}
