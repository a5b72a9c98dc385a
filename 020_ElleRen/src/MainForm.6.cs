/*
 * Builds the toolbox groups for UML and SysML diagram types, one private factory method per
 * diagram kind, each returning a new ExpanderGroup. Every method follows the same steps: it
 * creates a group under a fixed internal name, sets a localized title, sets the small
 * list-with-text style, gets a localizer for the form's "Toolbox" section, and then registers
 * buttons through AddToolButton. Each AddToolButton call pairs a localized label, an icon from
 * Resources, a tool from UmlToolCatalog or SysMLToolCatalog, and a key. The methods share no state
 * besides the form's LocalizedFormName and the static catalogs and resources, so they can be
 * called in any order.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.XPath;
using GarreTix.Localization;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls;
using GarreTix.Ribbon;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Widgets;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Properties;

namespace ElleRen
{
	public partial class MainForm: GarreTix.Controls.Base.EnhancedRibbonForm, Core.IMainForm, Core.CommandProcessing.IApplicationCommandProcessorProvider
	{
        #region Uml Diagram ToolGroups

        /// <summary>
        /// This method adds items for the UmlCompositeStructureDiagram to the toolbox
        /// </summary>
        private ExpanderGroup GetUmlCompositeStructureDiagramToolGroup()
        {
            // The constructor string is the group's internal name; the visible text comes from the
            // Title set next, so renaming one does not change the other.
            ExpanderGroup g = new ExpanderGroup("CompositeStructureDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlCompositeStructureDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            // One specialized localizer serves every button label below, so each label is looked
            // up in the same form and "Toolbox" section as the title.
            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // Within this group each key letter appears only once (C, P, T, I, Q, L, A, N, B, M,
            // O, Z, R, D, J), and every later method keeps its own letters distinct as well; check
            // the whole group before adding a button with a new key.
            this.AddToolButton(g, l.Get("Class", true), Resources.Class128, UmlToolCatalog.CompositeClassTool, Keys.C);
            this.AddToolButton(g, l.Get("Part", true), Resources.Process128, UmlToolCatalog.PartTool, Keys.P);
            this.AddToolButton(g, l.Get("Port", true), Resources.Port128, UmlToolCatalog.PortTool, Keys.T);
            this.AddToolButton(g, l.Get("Interface", true), Resources.EntryPoint128, UmlToolCatalog.InterfaceTool, Keys.I);
            this.AddToolButton(g, l.Get("Required Interface", true), Resources.RequiredInterface128, UmlToolCatalog.RequiredInterfaceTool, Keys.Q);

            // Collaboration sits apart from the structural elements above and the relationship
            // tools below, and the buttons are added in exactly this sequence.
            this.AddToolButton(g, l.Get("Collaboration", true), Resources.Collaboration128, UmlToolCatalog.CollaborationTool, Keys.L);

            // The three association variants differ only in tool and icon: unspecified (A),
            // one-directional (N) and bidirectional (B).
            this.AddToolButton(g, l.Get("Association", true), Resources.AssociationUnspecified128, UmlToolCatalog.AssociationTool, Keys.A);
            this.AddToolButton(g, l.Get("Unidir. Association", true), Resources.AssociationUniDir128, UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            this.AddToolButton(g, l.Get("Bidir. Association", true), Resources.AssociationBiDir128, UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            this.AddToolButton(g, l.Get("Composition", true), Resources.Composition128, UmlToolCatalog.CompositionTool, Keys.M);
            this.AddToolButton(g, l.Get("Aggregation", true), Resources.Aggregation128, UmlToolCatalog.AggregationTool, Keys.O);

            // Realization and Dependency use different tools, but Dependency shares the Usage128
            // icon that the package groups also use for their dependency-like relations.
            this.AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(g, l.Get("Realization", true), Resources.Realization128, UmlToolCatalog.RealizationTool, Keys.R);
            this.AddToolButton(g, l.Get("Dependency", true), Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.D);
            this.AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);

            // Each call returns a new group, so calling a factory twice yields two separate groups
            // with the same internal name.
            return g;
        }

        /// <summary>
        /// The component group reuses most of the composite-structure buttons but moves letters
        /// around: C now means Component, so Class uses S and the provided interface uses P.
        /// </summary>
        private ExpanderGroup GetUmlComponentDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("ComponentDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlComponentDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            this.AddToolButton(g, l.Get("Component", true), Resources.component128, UmlToolCatalog.ComponentTool, Keys.C);
            this.AddToolButton(g, l.Get("Port", true), Resources.Port128, UmlToolCatalog.PortTool, Keys.T);
            // This button is labelled "Provided Interface" but uses the same InterfaceTool and
            // EntryPoint128 icon as the "Interface" button in the composite-structure group.
            this.AddToolButton(g, l.Get("Provided Interface", true), Resources.EntryPoint128, UmlToolCatalog.InterfaceTool, Keys.P);
            this.AddToolButton(g, l.Get("Required Interface", true), Resources.RequiredInterface128, UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            this.AddToolButton(g, l.Get("Artifact", true), Resources.Document128, UmlToolCatalog.ArtifactTool, Keys.F);
            this.AddToolButton(g, l.Get("Class", true), Resources.Class128, UmlToolCatalog.ClassTool, Keys.S);
            // This "Interface" is a separate tool, InterfaceClassTool, shown with the Class128
            // icon, unlike the provided interface above which uses InterfaceTool.
            this.AddToolButton(g, l.Get("Interface", true), Resources.Class128, UmlToolCatalog.InterfaceClassTool, Keys.I);

            this.AddToolButton(g, l.Get("Collaboration", true), Resources.Collaboration128, UmlToolCatalog.CollaborationTool, Keys.L);

            this.AddToolButton(g, l.Get("Association", true), Resources.AssociationUnspecified128, UmlToolCatalog.AssociationTool, Keys.A);
            this.AddToolButton(g, l.Get("Unidir. Association", true), Resources.AssociationUniDir128, UmlToolCatalog.OneDirectionalAssociationTool, Keys.N);
            this.AddToolButton(g, l.Get("Bidir. Association", true), Resources.AssociationBiDir128, UmlToolCatalog.BiDirectionalAssociationTool, Keys.B);
            this.AddToolButton(g, l.Get("Composition", true), Resources.Composition128, UmlToolCatalog.CompositionTool, Keys.M);
            this.AddToolButton(g, l.Get("Aggregation", true), Resources.Aggregation128, UmlToolCatalog.AggregationTool, Keys.O);

            this.AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(g, l.Get("Realization", true), Resources.Realization128, UmlToolCatalog.RealizationTool, Keys.R);
            this.AddToolButton(g, l.Get("Dependency", true), Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.D);
            this.AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);

            return g;
        }

        /// <summary>
        /// The object group holds five buttons: two element tools and three relationship tools.
        /// </summary>
        private ExpanderGroup GetUmlObjectDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("ObjectDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlObjectDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // O opens the instance specification tool, labelled "Object"; in the composite and
            // component groups O means Aggregation instead.
            this.AddToolButton(g, l.Get("Object", true), Resources.Object128, UmlToolCatalog.InstanceSpecificationTool, Keys.O);
            this.AddToolButton(g, l.Get("Class", true), Resources.Class128, UmlToolCatalog.ClassTool, Keys.C);

            this.AddToolButton(g, l.Get("Association", true), Resources.AssociationUnspecified128, UmlToolCatalog.AssociationTool, Keys.A);
            
            this.AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            this.AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);

            return g;
        }

        /// <summary>
        /// The timing group registers only one tool.
        /// </summary>
        private ExpanderGroup GetUmlTimingDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("TimingDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlTimingDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // The timing frame uses the Fragment128 icon and key F.
            this.AddToolButton(g, l.Get("Frame", true), Resources.Fragment128, UmlToolCatalog.TimingFrameTool, Keys.F);

            return g;
        }

        /// <summary>
        /// Five of the relationship buttons below share the Usage128 icon and differ only in label,
        /// tool and key.
        /// </summary>
        private ExpanderGroup GetUmlPackageDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("PackageDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlPackageDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            this.AddToolButton(g, l.Get("Package", true), Resources.Package128, UmlToolCatalog.PackageTool, Keys.P);
            this.AddToolButton(g, l.Get("Class", true), Resources.Class128, UmlToolCatalog.ClassTool, Keys.C);

            this.AddToolButton(g, l.Get("Import", true), Resources.Usage128, UmlToolCatalog.ImportTool, Keys.I);
            this.AddToolButton(g, l.Get("Access", true), Resources.Usage128, UmlToolCatalog.AccessTool, Keys.A);
            this.AddToolButton(g, l.Get("Refine", true), Resources.Usage128, UmlToolCatalog.RefineTool, Keys.R);
            // The UML package group binds Merge to MergeDependencyTool, while the SysML package
            // group binds it to MergeTool.
            this.AddToolButton(g, l.Get("Merge", true), Resources.Usage128, UmlToolCatalog.MergeDependencyTool, Keys.G);
            this.AddToolButton(g, l.Get("Use", true), Resources.Usage128, UmlToolCatalog.UsageTool, Keys.U);
            this.AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);

            return g;
        }

        /// <summary>
        /// The SysML package group mixes tools from both catalogs: Viewpoint and Block come from
        /// SysMLToolCatalog, and the rest come from UmlToolCatalog.
        /// </summary>
        private ExpanderGroup GetSysMLPackageDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("SysMLPackageDiagram");
            // The title is looked up with the "UmlPackageDiagram" key, the same as in the UML
            // package group, while the internal group name is "SysMLPackageDiagram".
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlPackageDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            this.AddToolButton(g, l.Get("Package", true), Resources.Package128, UmlToolCatalog.PackageTool, Keys.P);
            // Package, Model, View and Viewpoint all use the Package128 icon, so only their labels
            // tell them apart in the list.
            this.AddToolButton(g, l.Get("Model", true), Resources.Package128, UmlToolCatalog.ModelTool, Keys.M);
            this.AddToolButton(g, l.Get("View", true), Resources.Package128, UmlToolCatalog.ViewTool, Keys.V);
            this.AddToolButton(g, l.Get("Viewpoint", true), Resources.Package128, SysMLToolCatalog.ViewpointTool, Keys.W);
            this.AddToolButton(g, l.Get("Block", true), Resources.Class128, SysMLToolCatalog.BlockTool, Keys.B);

            this.AddToolButton(g, l.Get("Import", true), Resources.Usage128, UmlToolCatalog.ImportTool, Keys.I);
            this.AddToolButton(g, l.Get("Access", true), Resources.Usage128, UmlToolCatalog.AccessTool, Keys.A);
            this.AddToolButton(g, l.Get("Refine", true), Resources.Usage128, UmlToolCatalog.RefineTool, Keys.R);
            // Except for Merge, the relationship buttons here match the UML package group in
            // order, tools and keys.
            this.AddToolButton(g, l.Get("Merge", true), Resources.Usage128, UmlToolCatalog.MergeTool, Keys.G);
            this.AddToolButton(g, l.Get("Use", true), Resources.Usage128, UmlToolCatalog.UsageTool, Keys.U);
            this.AddToolButton(g, l.Get("Containment", true), Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);

            return g;
        }

        /// <summary>
        /// The profile group has seven buttons, with keys P, S, M, A, R, E and G.
        /// </summary>
        private ExpanderGroup GetUmlProfileDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("ProfileDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlProfileDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            this.AddToolButton(g, l.Get("Profile", true), Resources.Package128, UmlToolCatalog.ProfileTool, Keys.P);
            this.AddToolButton(g, l.Get("Stereotype", true), Resources.Structure128, UmlToolCatalog.StereotypeClassTool, Keys.S);
            this.AddToolButton(g, l.Get("Meta Class", true), Resources.Class128, UmlToolCatalog.MetaclassTool, Keys.M);
            // Apply and Reference share the AssociationUnspecified128 icon and have different
            // tools.
            this.AddToolButton(g, l.Get("Apply", true), Resources.AssociationUnspecified128, UmlToolCatalog.ApplyTool, Keys.A);
            this.AddToolButton(g, l.Get("Reference", true), Resources.AssociationUnspecified128, UmlToolCatalog.ReferenceTool, Keys.R);
            this.AddToolButton(g, l.Get("Extension", true), Resources.Flow128, UmlToolCatalog.ExtensionTool, Keys.E);
            // Generalization is bound to G here, while most other groups that offer it use Z.
            this.AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.G);

            return g;
        }

        /// <summary>
        /// This group covers communication diagrams: lifelines, messages, swimlanes, actors and two
        /// relationships.
        /// </summary>
        private ExpanderGroup GetUmlCommunicationDiagramToolGroup()
        {
            ExpanderGroup g = new ExpanderGroup("CommunicationDiagram");
            g.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "UmlCommunicationDiagram");
            g.Style = ButtonListStyle.SmallListWithText;

            SpecializedLocalizer l = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Toolbox");

            // The lifeline and message tools are the communication-specific variants from the
            // catalog, shown with the Lifeline2_128 and Message128 icons.
            this.AddToolButton(g, l.Get("Lifeline", true), Resources.Lifeline2_128, UmlToolCatalog.CommunicationLifelineTool, Keys.L);
            this.AddToolButton(g, l.Get("Message", true), Resources.Message128, UmlToolCatalog.CommunicationMessageTool, Keys.M);
            this.AddToolButton(g, l.Get("Swimlane", true), Resources.Swimlane128, UmlToolCatalog.SwimlaneTool, Keys.S);
            this.AddToolButton(g, l.Get("Actor", true), Resources.Actor128, UmlToolCatalog.ActorTool, Keys.C);
            this.AddToolButton(g, l.Get("Generalization", true), Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
            // Dependency is bound to J here; in the composite, component, object and package
            // groups J opens the Containment tool and Dependency uses D.
            this.AddToolButton(g, l.Get("Dependency", true), Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.J);

            return g;
        }

        #endregion
	}
}
