/*
 * Builds the UML toolbox groups for composite structure, manifestation, information flow,
 * component, object and timing diagrams on the main form. Each method follows the same steps:
 * create an ExpanderGroup, give it a localized title from the form's "Toolbox" section, switch it
 * to large icons, then call AddToolButton once per tool. Each call passes a localized label, an
 * SVG icon, a tool from UmlToolCatalog and a shortcut key. The methods share no state and return a
 * new group on every call, so the caller decides where and when each group is placed.
 */
using System;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Resources;
using ElleRen.Svg;
using ElleRen.Synchro;
using ElleRen.AppTutorial;
using WebView2 = Microsoft.Web.WebView2.WinForms.WebView2;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        /// <summary>
        /// Builds the toolbox group for composite structure diagrams, which has the most entries
        /// here: element tools first, then connector and relationship tools. It uses
        /// CompositeClassTool for "Class", while the information flow, component and object groups
        /// use ClassTool. A change to one group's class tool therefore does not carry over to the
        /// others.
        /// </summary>
        private ExpanderGroup GetUmlCompositeStructureDiagramToolGroup()
        {
            // The constructor string is a fixed, untranslated name. It is separate from the
            // translated Title set next, and its lookup key differs from it, since the key has a
            // "Uml" prefix.
            ExpanderGroup group = new ExpanderGroup("CompositeStructureDiagram");
            // The title is looked up by form name, section "Toolbox" and a diagram-specific key. A
            // renamed key must also be renamed in the localization data, or the lookup will not
            // match.
            group.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlCompositeStructureDiagram");
            // Every group in this file sets UseLargeIcons before any buttons are added.
            group.Style = ButtonListStyle.UseLargeIcons;

            // One specialized localizer bound to the same form name and "Toolbox" section serves
            // all the button labels below. This saves passing those two arguments again on every
            // Get call.
            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // Every AddToolButton call has the same argument order: label, icon, tool, shortcut.
            // The icon comes from SVG bytes stored in the project resources.
            this.AddToolButton(group, specializedLocalizer.Get("Class", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CompositeClassTool, Keys.C);
            // Data Type is the only entry in this file whose icon comes from WorkspaceCommandIcons
            // by name rather than from resource bytes. Renaming "ToolUmlDataType" there would
            // affect this button.
            this.AddToolButton(group, specializedLocalizer.Get("Data Type", true), WorkspaceCommandIcons.Get("ToolUmlDataType"), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DataTypeTool, Keys.D);
            this.AddToolButton(group, specializedLocalizer.Get("Part", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPart), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PartTool, Keys.P);
            // Keys is a WinForms flags enum, so Shift | P is a separate value from plain P. The
            // composite part tool therefore gets its own shortcut while sharing the Part icon.
            this.AddToolButton(group, specializedLocalizer.Get("Part (Composite)", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPart), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CompositePartTool, Keys.Shift | Keys.P);
            this.AddToolButton(group, specializedLocalizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PortTool, Keys.T);
            // Here the "Interface" label maps to InterfaceTool with the lollipop icon. The
            // component diagram group instead maps "Interface" to InterfaceClassTool and gives
            // InterfaceTool the "Provided Interface" label.
            this.AddToolButton(group, specializedLocalizer.Get("Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterfaceLollipop), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceTool, Keys.I);
            this.AddToolButton(group, specializedLocalizer.Get("Required Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRequiredInterface), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            this.AddToolButton(group, specializedLocalizer.Get("Collaboration", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CollaborationTool, Keys.L);
            // Collaboration and Collaboration Use share the UmlCollaboration icon, so only the
            // label and the tool tell them apart.
            this.AddToolButton(group, specializedLocalizer.Get("Collaboration Use", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CollaborationUseTool, Keys.U);
            this.AddToolButton(group, specializedLocalizer.Get("Instance Specification", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlObjectInstance), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InstanceSpecificationTool, Keys.S);
            this.AddToolButton(group, specializedLocalizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ConnectorTool, Keys.O);
            // Role Binding, Abstraction, Dependency and Substitution all reuse the UmlDependency
            // icon, so their buttons look the same apart from the label.
            this.AddToolButton(group, specializedLocalizer.Get("Role Binding", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RoleBindingTool, Keys.E);
            this.AddToolButton(group, specializedLocalizer.Get("Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AssociationTool, Keys.A);
            this.AddToolButton(group, specializedLocalizer.Get("Unidir. Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            this.AddToolButton(group, specializedLocalizer.Get("Bidir. Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlBinaryAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            this.AddToolButton(group, specializedLocalizer.Get("Composition", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CompositionTool, Keys.M);
            this.AddToolButton(group, specializedLocalizer.Get("Aggregation", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AggregationTool, Keys.G);
            this.AddToolButton(group, specializedLocalizer.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(group, specializedLocalizer.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRealization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RealizationTool, Keys.R);
            this.AddToolButton(group, specializedLocalizer.Get("Abstraction", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AbstractionTool, Keys.Q);
            this.AddToolButton(group, specializedLocalizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DependencyTool, Keys.E);
            this.AddToolButton(group, specializedLocalizer.Get("Substitution", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.SubstitutionTool, Keys.Y);
            this.AddToolButton(group, specializedLocalizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ContainmentTool, Keys.J);

            // The group is returned fully populated and is not stored here.
            return group;
        }

        /// <summary>
        /// Builds the toolbox group for manifestation diagrams. It has six tools: component,
        /// artifact, port, provided and required interfaces, and the manifestation link.
        /// </summary>
        private ExpanderGroup GetUmlManifestationDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("ManifestationDiagram");
            group.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlManifestationDiagram");
            group.Style = ButtonListStyle.UseLargeIcons;

            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // Component reuses the same catalog member as the component diagram group,
            // ComponentTool, with the same C shortcut.
            this.AddToolButton(group, specializedLocalizer.Get("Component", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ComponentTool, Keys.C);
            // Artifact gets A here but F in the component diagram group. A tool's shortcut is set
            // per call, not per tool.
            this.AddToolButton(group, specializedLocalizer.Get("Artifact", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlArtifact), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ArtifactTool, Keys.A);
            this.AddToolButton(group, specializedLocalizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PortTool, Keys.T);
            // This is the same InterfaceTool that the composite structure group labels
            // "Interface". Here it is labelled "Provided Interface" and bound to P instead of I.
            this.AddToolButton(group, specializedLocalizer.Get("Provided Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterfaceLollipop), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceTool, Keys.P);
            this.AddToolButton(group, specializedLocalizer.Get("Required Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRequiredInterface), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            // Manifestation is the only tool in this group that is not also offered by the
            // component diagram group.
            this.AddToolButton(group, specializedLocalizer.Get("Manifestation", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlManifestation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ManifestationTool, Keys.M);

            return group;
        }

        /// <summary>
        /// Builds the toolbox group for information flow diagrams. It has four tools: the
        /// information item and flow, plus actor and plain class elements for the flow to connect.
        /// </summary>
        private ExpanderGroup GetUmlInformationFlowDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("InformationFlowDiagram");
            group.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlInformationFlowDiagram");
            group.Style = ButtonListStyle.UseLargeIcons;

            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // The resource name UmlInformationitem has a lowercase "item". It must be written
            // exactly this way to match the generated resource property.
            this.AddToolButton(group, specializedLocalizer.Get("Information Item", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInformationitem), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InformationItemTool, Keys.I);
            this.AddToolButton(group, specializedLocalizer.Get("Information Flow", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInformationFlow), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InformationFlowTool, Keys.F);
            // Actor appears only in this group within this file.
            this.AddToolButton(group, specializedLocalizer.Get("Actor", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlActor), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ActorTool, Keys.A);
            // This uses the plain ClassTool, not the CompositeClassTool used in the composite
            // structure group.
            this.AddToolButton(group, specializedLocalizer.Get("Class", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ClassTool, Keys.C);

            return group;
        }

        /// <summary>
        /// Builds the toolbox group for component diagrams. It lists the component, port and
        /// interface tools first, then classifiers and collaborations, then the relationship and
        /// connector tools. It shares many catalog members with the composite structure group but
        /// binds several of them to different keys.
        /// </summary>
        private ExpanderGroup GetUmlComponentDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("ComponentDiagram");
            // The fully qualified GarreTix.Localization.Localizer names the same type that the
            // using directive brings in, so this call behaves the same as the shorter form in the
            // other methods.
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlComponentDiagram");
            group.Style = ButtonListStyle.UseLargeIcons;

            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            this.AddToolButton(group, specializedLocalizer.Get("Component", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ComponentTool, Keys.C);
            this.AddToolButton(group, specializedLocalizer.Get("Port", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.PortTool, Keys.T);
            // "Provided Interface" uses InterfaceTool with the lollipop icon. The separate
            // "Interface" entry further down uses InterfaceClassTool with the UmlInterface icon,
            // so the two entries create different things.
            this.AddToolButton(group, specializedLocalizer.Get("Provided Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterfaceLollipop), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceTool, Keys.P);
            this.AddToolButton(group, specializedLocalizer.Get("Required Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRequiredInterface), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            // F is used because A is already given to Association later in this group.
            this.AddToolButton(group, specializedLocalizer.Get("Artifact", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlArtifact), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ArtifactTool, Keys.F);
            this.AddToolButton(group, specializedLocalizer.Get("Class", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ClassTool, Keys.S);
            // InterfaceClassTool appears only in this group. The other groups offer interfaces
            // through InterfaceTool alone.
            this.AddToolButton(group, specializedLocalizer.Get("Interface", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlInterface), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InterfaceClassTool, Keys.I);
            this.AddToolButton(group, specializedLocalizer.Get("Collaboration", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CollaborationTool, Keys.L);
            this.AddToolButton(group, specializedLocalizer.Get("Collaboration Use", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlCollaboration), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CollaborationUseTool, Keys.U);
            this.AddToolButton(group, specializedLocalizer.Get("Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AssociationTool, Keys.A);
            this.AddToolButton(group, specializedLocalizer.Get("Unidir. Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            this.AddToolButton(group, specializedLocalizer.Get("Bidir. Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlBinaryAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            this.AddToolButton(group, specializedLocalizer.Get("Composition", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlComposition), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.CompositionTool, Keys.M);
            // Aggregation is bound to O here, while the composite structure group binds it to G.
            // In this group, G goes to Connector at the end of the list.
            this.AddToolButton(group, specializedLocalizer.Get("Aggregation", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AggregationTool, Keys.O);
            this.AddToolButton(group, specializedLocalizer.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(group, specializedLocalizer.Get("Realization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlRealization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.RealizationTool, Keys.R);
            // Abstraction gets H and Dependency gets D here, so these two have different shortcuts
            // in this group.
            this.AddToolButton(group, specializedLocalizer.Get("Abstraction", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AbstractionTool, Keys.H);
            this.AddToolButton(group, specializedLocalizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DependencyTool, Keys.D);
            this.AddToolButton(group, specializedLocalizer.Get("Substitution", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.SubstitutionTool, Keys.E);
            this.AddToolButton(group, specializedLocalizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ContainmentTool, Keys.J);
            // Connector is the last entry here, while in the composite structure group it sits
            // before the association tools. Any order the toolbar shows comes from the order of
            // these calls and from AddToolButton.
            this.AddToolButton(group, specializedLocalizer.Get("Connector", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ConnectorTool, Keys.G);

            return group;
        }

        /// <summary>
        /// Builds the toolbox group for object diagrams. The instance specification tool is listed
        /// first, followed by a class and the links between them, including the only N-ary
        /// association tool in this file.
        /// </summary>
        private ExpanderGroup GetUmlObjectDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("ObjectDiagram");
            group.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlObjectDiagram");
            group.Style = ButtonListStyle.UseLargeIcons;

            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // Instance Specification is bound to O here but to S in the composite structure group.
            this.AddToolButton(group, specializedLocalizer.Get("Instance Specification", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlObjectInstance), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.InstanceSpecificationTool, Keys.O);
            this.AddToolButton(group, specializedLocalizer.Get("Class", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ClassTool, Keys.C);
            // NaryAssociationTool and the UmlNary icon are used only in this group. This entry
            // takes N, which the component and composite structure groups give to the
            // one-directional association.
            this.AddToolButton(group, specializedLocalizer.Get("N-ary Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlNary), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.NaryAssociationTool, Keys.N);
            this.AddToolButton(group, specializedLocalizer.Get("Association", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlUnspecifiedAssociation), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.AssociationTool, Keys.A);
            // Generalization keeps Z and Containment keeps J in every group in this file that
            // offers them.
            this.AddToolButton(group, specializedLocalizer.Get("Generalization", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlGeneralization), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(group, specializedLocalizer.Get("Containment", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlContainment), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.ContainmentTool, Keys.J);
            this.AddToolButton(group, specializedLocalizer.Get("Dependency", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlDependency), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.DependencyTool, Keys.D);

            return group;
        }

        /// <summary>
        /// Builds the toolbox group for timing diagrams, which holds a single frame tool. The
        /// title, style and localizer steps are the same as in the larger groups.
        /// </summary>
        private ExpanderGroup GetUmlTimingDiagramToolGroup()
        {
            ExpanderGroup group = new ExpanderGroup("TimingDiagram");
            // The fully qualified Localizer name again refers to the same singleton as elsewhere
            // in this file.
            group.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlTimingDiagram");
            group.Style = ButtonListStyle.UseLargeIcons;

            var specializedLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // TimingFrameTool is used with the generic UmlFrame icon and the F shortcut. It is the
            // only frame tool added in this file.
            this.AddToolButton(group, specializedLocalizer.Get("Frame", true), SvgIcon.FromBytes(Resources.Properties.Resources.UmlFrame), ElleRen.Core.Diagramming.Tools.Catalogs.UmlToolCatalog.TimingFrameTool, Keys.F);

            return group;
        }
    }
}
