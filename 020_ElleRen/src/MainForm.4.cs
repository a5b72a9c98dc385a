/*
 * Builds the main form's toolbox groups. Each method creates an ExpanderGroup with a name, a
 * localized title and the list style, fills it with tool buttons through AddToolButton, and
 * returns it. Button labels come from a localizer specialized to the form's Toolbox section, while
 * the title is looked up directly through Localizer.Instance with the same form and Toolbox
 * arguments. Two groups hold general drawing tools, one plain and one with extra UML elements. The
 * four SysML groups get buttons only when the Lab feature is available; otherwise they come back
 * titled and styled but empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml.Linq;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;

using SharpSvn;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using GarreTix;
using GarreTix.Commands;
using GarreTix.Diagnostics;
using GarreTix.Globalization;
using GarreTix.Controls;
using GarreTix.Controls.Docking;
using GarreTix.Settings;
using GarreTix.Ribbon;
using GarreTix.Ribbon.Controls;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.ListViewDragAndDropSupport;
using GarreTix.Controls.Base;
using GarreTix.Controls.DockingSupport;
using GarreTix.Controls.ZipFileExplorer;
using GarreTix.Controls.Tooltip;
using GarreTix.Localization;

using ElleRen.DiagramControl;
using ElleRen.DiagramControl.Tools;
using ElleRen.Core;
using ElleRen.Core.Search;
using ElleRen.Core.CodeGeneration;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Diagramming.Commands;
using ElleRen.Core.Validation;
using ElleRen.Core.CloudIntegration;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.ContinuousIntegration;
using ElleRen.Core.Diagramming.Templates;
using ElleRen.Core.Diagramming.Templates.SysmlTemplates;
using ElleRen.Core.Diagramming.Connections;
using ElleRen.Core.Diagramming.Presentation;
using ElleRen.Core.Diagramming.Presentation.PresentationElements;
using ElleRen.Core.Diagramming.Presentation.Creation;
using ElleRen.Core.Diagramming.FilterPresets;
using ElleRen.Core.Diagramming.FilterPresets.Catalogs;
using ElleRen.Core.FileFormats;
using ElleRen.Core.Model;
using ElleRen.Core.Model.Model;
using ElleRen.Core.Model.ModelExplorer;
using ElleRen.Core.Model.Validation;
using ElleRen.Core.Profiles;
using ElleRen.Core.Storage;
using ElleRen.Core.Storage.ModelStorage;
using ElleRen.Core.Storage.ImageStorage;
using ElleRen.Core.Serialization;
using ElleRen.Core.Settings;
using ElleRen.Core.Actions;
using ElleRen.Core.Actions.Diagram;
using ElleRen.Core.Actions.Element;
using ElleRen.Core.Actions.Model;
using ElleRen.Core.Actions.PresentationElement;
using ElleRen.Core.Actions.Validate;
using ElleRen.Core.Actions.Window;
using ElleRen.Core.Actions.Auxiliary;
using ElleRen.Core.Actions.Help;
using ElleRen.Core.Extensions;
using ElleRen.Core.Extensions.Manager;
using ElleRen.Core.Extensions.PropertyGridItems.Base;
using ElleRen.Core.Remoting;
using ElleRen.Svg;
using ElleRen.Controls.ModelExplorer;
using ElleRen.Controls.ModelExplorerDetails;
using ElleRen.Controls.ContinousIntegration;
using ElleRen.Commands.WindowTab;
using ElleRen.Forms;
using ElleRen.Controls.ModelExplorerSearch;
using ElleRen.Controls.Utilities;
using ElleRen.Controls.DynamicSettings;
using ElleRen.Controls.BackstageView;
using ElleRen.Controls.BackstageView.Controls;
using ElleRen.ExtendedPropertyGrid;
using ElleRen.DiagramControl.Presentation.PresentationElements;
using ElleRen.DiagramControl.Presentation;
using ElleRen.DiagramControl.Controls;
using ElleRen.DiagramControl.Rendering;

namespace ElleRen
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
    {
		#region Toolbox Groups

		/// <summary>
		/// Gets a tool group with common tools.
		/// </summary>
		private ExpanderGroup GetCommonToolGroup()
        {
            // The specialized localizer is created once per call and reused for every button label
            // below. The group title does not go through it but through Localizer.Instance with
            // the same LocalizedFormName and Toolbox arguments.
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            // "Common" is the group's name. The text the user sees is the localized Title set
            // next, so GetUmlCommonToolGroup can use the different name "UmlCommon" while showing
            // the same localized "Common" title.
            ExpanderGroup group = new ExpanderGroup("Common");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "Common");
            group.Style = ButtonListStyle.List;

            // Each call passes the group, a localized label, an icon resource, a tool object from
            // a catalog and a Keys value. Selection uses F3 and Freehand Path uses F3 combined
            // with Control. Because Keys is a flag enum, these are two distinct values.
            this.AddToolButton(group, localizer.Get("Selection", true), Properties.Resources.Selection128, CommonToolCatalog.SelectionTool, Keys.F3);
            // Pan is the only tool in this group taken from DiagramControlToolCatalog; the others
            // come from CommonToolCatalog.
            this.AddToolButton(group, localizer.Get("Pan", true), Properties.Resources.Pan128, DiagramControlToolCatalog.PanTool, Keys.F4);
            this.AddToolButton(group, localizer.Get("Freehand Path", true), Properties.Resources.FreeHand128, CommonToolCatalog.FreehandPathTool, Keys.F3 | Keys.Control);
            this.AddToolButton(group, localizer.Get("Move", true), Properties.Resources.Move128, CommonToolCatalog.MoveTool, Keys.F5 | Keys.Control);
            this.AddToolButton(group, localizer.Get("Comment", true), Properties.Resources.Comment128, CommonToolCatalog.CommentTool, Keys.X | Keys.Shift);
            // Comment Connector and Diagram Description pass no Keys argument, so they get
            // whatever default AddToolButton declares for that parameter.
            this.AddToolButton(group, localizer.Get("Comment Connector", true), Properties.Resources.AssociationUnspecified128, CommonToolCatalog.CommentConnectorTool);
            this.AddToolButton(group, localizer.Get("Diagram Description", true), Properties.Resources.Description128, CommonToolCatalog.DiagramDescriptionTool);

            // The group is not stored here; the caller decides where the returned group goes.
            return group;
        }

        /// <summary>
        /// Gets a tool group with common tools.
        /// </summary>
        private ExpanderGroup GetUmlCommonToolGroup()
		{
            // Same setup as GetCommonToolGroup. The first six buttons repeat that group's label,
            // icon, tool and key exactly, so a change to one of those shared entries has to be
            // made in both methods.
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            // The name "UmlCommon" keeps this group apart from the plain "Common" group, even
            // though both show the same localized "Common" title.
            ExpanderGroup group = new ExpanderGroup("UmlCommon");
			group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "Common");
			group.Style = ButtonListStyle.List;

            this.AddToolButton(group, localizer.Get("Selection", true), Properties.Resources.Selection128, CommonToolCatalog.SelectionTool, Keys.F3);
            this.AddToolButton(group, localizer.Get("Pan", true), Properties.Resources.Pan128, DiagramControlToolCatalog.PanTool, Keys.F4);
            this.AddToolButton(group, localizer.Get("Freehand Path", true), Properties.Resources.FreeHand128, CommonToolCatalog.FreehandPathTool, Keys.F3 | Keys.Control);
            this.AddToolButton(group, localizer.Get("Move", true), Properties.Resources.Move128, CommonToolCatalog.MoveTool, Keys.F5 | Keys.Control);
            this.AddToolButton(group, localizer.Get("Comment", true), Properties.Resources.Comment128, CommonToolCatalog.CommentTool, Keys.X | Keys.Shift);
            this.AddToolButton(group, localizer.Get("Comment Connector", true), Properties.Resources.AssociationUnspecified128, CommonToolCatalog.CommentConnectorTool);
            // Constraint appears only in this variant. It reuses the Comment icon resource and
            // passes no key.
            this.AddToolButton(group, localizer.Get("Constraint", true), Properties.Resources.Comment128, CommonToolCatalog.ConstraintTool);
            this.AddToolButton(group, localizer.Get("Diagram Description", true), Properties.Resources.Description128, CommonToolCatalog.DiagramDescriptionTool);

            // Package and Frame come from UmlToolCatalog rather than CommonToolCatalog. Like
            // Constraint and the two entries before it, they rely on AddToolButton's default key.
            this.AddToolButton(group, localizer.Get("Package", true), Properties.Resources.Package128, UmlToolCatalog.PackageTool);
			this.AddToolButton(group, localizer.Get("Frame", true), Properties.Resources.Fragment128, UmlToolCatalog.FrameTool);

			return group;
		}

		/// <summary>
		/// Builds the SysMLBlockDefinitionDiagram group. Its buttons are added only when
		/// ApplicationInfo reports the Lab feature; otherwise the caller receives a titled, styled
		/// but empty group.
		/// </summary>
		private ExpanderGroup GetSysMLBlockDefinitionDiagramToolGroup()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            ExpanderGroup group = new ExpanderGroup("SysMLBlockDefinitionDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "SysMLBlockDefinition");
            group.Style = ButtonListStyle.List;

            // The feature check runs after the title and style are set. The group object therefore
            // always exists and is configured, and only its contents depend on the feature.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Lab))
            {
                // The frame uses BddFrameTool with Keys.None, as do ProxyPort and FullPort further
                // down. Every other button in this group passes a different letter, so no two
                // keyed tools here share a key.
                this.AddToolButton(group, localizer.Get("Frame", true), Properties.Resources.Fragment128, SysMLToolCatalog.BddFrameTool, Keys.None);
                // Block, Constraint Block, Value Type, Unit, Quantity Kind and the SysML ports and
                // associations come from SysMLToolCatalog. Actor, Enumeration, Instance
                // Specification, Port, Dependency, Generalization, Containment and both interface
                // tools come from UmlToolCatalog.
                this.AddToolButton(group, localizer.Get("Block", true), Properties.Resources.Class128, SysMLToolCatalog.BlockTool, Keys.B);
                this.AddToolButton(group, localizer.Get("Constraint Block", true), Properties.Resources.Class128, SysMLToolCatalog.ConstraintBlockTool, Keys.C);
                this.AddToolButton(group, localizer.Get("Actor", true), Properties.Resources.Actor128, UmlToolCatalog.ActorTool, Keys.A);
                this.AddToolButton(group, localizer.Get("Value Type", true), Properties.Resources.Class128, SysMLToolCatalog.ValueTypeTool, Keys.V);
                this.AddToolButton(group, localizer.Get("Unit", true), Properties.Resources.Class128, SysMLToolCatalog.UnitTool, Keys.U);
                this.AddToolButton(group, localizer.Get("Quantity Kind", true), Properties.Resources.Class128, SysMLToolCatalog.QuantityKindTool, Keys.D);
                this.AddToolButton(group, localizer.Get("Enumeration", true), Properties.Resources.Enumeration128, UmlToolCatalog.EnumerationTool, Keys.E);
                this.AddToolButton(group, localizer.Get("Instance Specification", true), Properties.Resources.Object128, UmlToolCatalog.InstanceSpecificationTool, Keys.O);
                // Three more port entries follow the UML Port, all sharing the Port icon:
                // ProxyPort and FullPort without a key, and Flow Port on F.
                this.AddToolButton(group, localizer.Get("Port", true), Properties.Resources.Port128, UmlToolCatalog.PortTool, Keys.P);
                this.AddToolButton(group, localizer.Get("ProxyPort", true), Properties.Resources.Port128, SysMLToolCatalog.ProxyPortTool, Keys.None);
                this.AddToolButton(group, localizer.Get("FullPort", true), Properties.Resources.Port128, SysMLToolCatalog.FullPortTool, Keys.None);
                this.AddToolButton(group, localizer.Get("Flow Port", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortTool, Keys.F);
                this.AddToolButton(group, localizer.Get("Dependency", true), Properties.Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.Y);
                this.AddToolButton(group, localizer.Get("Reference Association", true), Properties.Resources.Usage128, SysMLToolCatalog.ReferenceAssociationTool, Keys.R);
                this.AddToolButton(group, localizer.Get("Part Association", true), Properties.Resources.Composition128, SysMLToolCatalog.PartAssociationTool, Keys.S);
                this.AddToolButton(group, localizer.Get("Shared Association", true), Properties.Resources.Aggregation128, SysMLToolCatalog.SharedAssociationTool, Keys.H);
                this.AddToolButton(group, localizer.Get("Generalization", true), Properties.Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
                // Containment is bound to N here, but to T in the internal block and parametric
                // groups and to J in the requirement group. Keys are chosen per group, so the same
                // tool can answer to a different letter in each.
                this.AddToolButton(group, localizer.Get("Containment", true), Properties.Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.N);
                this.AddToolButton(group, localizer.Get("Interface", true), Properties.Resources.EntryPoint128, UmlToolCatalog.InterfaceTool, Keys.L);
                this.AddToolButton(group, localizer.Get("Required Interface", true), Properties.Resources.RequiredInterface128, UmlToolCatalog.RequiredInterfaceTool, Keys.Q);
            }

            // Returned whether or not the Lab branch ran.
            return group;
        }

        /// <summary>
        /// Builds the SysMLInternalBlockDiagram group, behind the same Lab check as the block
        /// definition group.
        /// </summary>
        private ExpanderGroup GetSysMLInternalBlockDiagramToolGroup()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            ExpanderGroup group = new ExpanderGroup("SysMLInternalBlockDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "SysMLInternalBlockDiagram");
            group.Style = ButtonListStyle.List;

            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Lab))
            {
                // Uses IbdFrameTool, a different frame tool from the ones in the other SysML
                // groups. Only the frame passes Keys.None; every other key in this group is a
                // distinct letter.
                this.AddToolButton(group, localizer.Get("Frame", true), Properties.Resources.Fragment128, SysMLToolCatalog.IbdFrameTool, Keys.None);
                // Property is on E, so the key does not always match the label's first letter.
                // Connector takes C here, the key Constraint Block uses in the block definition
                // group.
                this.AddToolButton(group, localizer.Get("Property", true), Properties.Resources.Class128, SysMLToolCatalog.PropertyTool, Keys.E);
                this.AddToolButton(group, localizer.Get("Connector", true), Properties.Resources.AssociationUnspecified128, SysMLToolCatalog.ConnectorTool, Keys.C);
                this.AddToolButton(group, localizer.Get("Port", true), Properties.Resources.Port128, UmlToolCatalog.PortTool, Keys.P);
                this.AddToolButton(group, localizer.Get("Flow Port", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortTool, Keys.F);
                // Four flow port variants follow the plain Flow Port. Each is a separate
                // SysMLToolCatalog tool sharing the Port icon, and they are told apart by J, I, O
                // and N.
                this.AddToolButton(group, localizer.Get("Flow Port (Conjugated)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortConjugatedTool, Keys.J);
                this.AddToolButton(group, localizer.Get("Flow Port (In)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortInTool, Keys.I);
                this.AddToolButton(group, localizer.Get("Flow Port (Out)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortOutTool, Keys.O);
                this.AddToolButton(group, localizer.Get("Flow Port (In/Out)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortInOutTool, Keys.N);
                this.AddToolButton(group, localizer.Get("Dependency", true), Properties.Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.Y);
                this.AddToolButton(group, localizer.Get("Reference Association", true), Properties.Resources.Usage128, SysMLToolCatalog.ReferenceAssociationTool, Keys.R);
                this.AddToolButton(group, localizer.Get("Part Association", true), Properties.Resources.Composition128, SysMLToolCatalog.PartAssociationTool, Keys.S);
                this.AddToolButton(group, localizer.Get("Shared Association", true), Properties.Resources.Aggregation128, SysMLToolCatalog.SharedAssociationTool, Keys.H);
                this.AddToolButton(group, localizer.Get("Generalization", true), Properties.Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
                // Containment takes T in this group, since N is already bound to Flow Port
                // (In/Out) above.
                this.AddToolButton(group, localizer.Get("Containment", true), Properties.Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.T);
            }

            return group;
        }

        /// <summary>
        /// Builds the SysMLParametricDiagram group behind the same Lab check. Its list is the
        /// internal block list with ParFrameTool as the frame and two constraint property tools
        /// inserted before Property.
        /// </summary>
        private ExpanderGroup GetSysMLParametricDiagramToolGroup()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            ExpanderGroup group = new ExpanderGroup("SysMLParametricDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "SysMLParametricDiagram");
            group.Style = ButtonListStyle.List;

            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Lab))
            {
                this.AddToolButton(group, localizer.Get("Frame", true), Properties.Resources.Fragment128, SysMLToolCatalog.ParFrameTool, Keys.None);
                // Constraint Property and Constraint Property Parameter take A and M, letters no
                // other button in this group uses. From Property onward, the tools and keys match
                // the internal block group one for one, so keep the two lists in step when
                // changing either.
                this.AddToolButton(group, localizer.Get("Constraint Property", true), Properties.Resources.Class128, SysMLToolCatalog.ConstraintPropertyTool, Keys.A);
                this.AddToolButton(group, localizer.Get("Constraint Property Parameter", true), Properties.Resources.Class128, SysMLToolCatalog.ConstraintPropertyParameterTool, Keys.M);
                this.AddToolButton(group, localizer.Get("Property", true), Properties.Resources.Class128, SysMLToolCatalog.PropertyTool, Keys.E);
                this.AddToolButton(group, localizer.Get("Connector", true), Properties.Resources.AssociationUnspecified128, SysMLToolCatalog.ConnectorTool, Keys.C);
                this.AddToolButton(group, localizer.Get("Port", true), Properties.Resources.Port128, UmlToolCatalog.PortTool, Keys.P);
                this.AddToolButton(group, localizer.Get("Flow Port", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortTool, Keys.F);
                this.AddToolButton(group, localizer.Get("Flow Port (Conjugated)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortConjugatedTool, Keys.J);
                this.AddToolButton(group, localizer.Get("Flow Port (In)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortInTool, Keys.I);
                this.AddToolButton(group, localizer.Get("Flow Port (Out)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortOutTool, Keys.O);
                this.AddToolButton(group, localizer.Get("Flow Port (In/Out)", true), Properties.Resources.Port128, SysMLToolCatalog.FlowPortInOutTool, Keys.N);
                this.AddToolButton(group, localizer.Get("Dependency", true), Properties.Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.Y);
                this.AddToolButton(group, localizer.Get("Reference Association", true), Properties.Resources.Usage128, SysMLToolCatalog.ReferenceAssociationTool, Keys.R);
                this.AddToolButton(group, localizer.Get("Part Association", true), Properties.Resources.Composition128, SysMLToolCatalog.PartAssociationTool, Keys.S);
                this.AddToolButton(group, localizer.Get("Shared Association", true), Properties.Resources.Aggregation128, SysMLToolCatalog.SharedAssociationTool, Keys.H);
                this.AddToolButton(group, localizer.Get("Generalization", true), Properties.Resources.Generalization128, UmlToolCatalog.GeneralizationTool, Keys.Z);
                this.AddToolButton(group, localizer.Get("Containment", true), Properties.Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.T);
            }

            return group;
        }

        /// <summary>
        /// Builds the SysMLRequirementDiagram group behind the same Lab check. Apart from Block,
        /// Dependency and Containment, its tools are requirement-related entries from
        /// SysMLToolCatalog.
        /// </summary>
        private ExpanderGroup GetSysMLRequirementDiagramToolGroup()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Toolbox));

            ExpanderGroup group = new ExpanderGroup("SysMLRequirementDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, nameof(Toolbox), "SysMLRequirementDiagram");
            group.Style = ButtonListStyle.List;

            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Lab))
            {
                this.AddToolButton(group, localizer.Get("Frame", true), Properties.Resources.Fragment128, SysMLToolCatalog.ReqFrameTool, Keys.None);
                // Requirement is on Q and Test Case on T. T and C therefore select different tools
                // here than in the internal block and parametric groups, where they mean
                // Containment and Connector.
                this.AddToolButton(group, localizer.Get("Requirement", true), Properties.Resources.Class128, SysMLToolCatalog.RequirementTool, Keys.Q);
                this.AddToolButton(group, localizer.Get("Test Case", true), Properties.Resources.Class128, SysMLToolCatalog.TestCaseTool, Keys.T);
                this.AddToolButton(group, localizer.Get("Block", true), Properties.Resources.Class128, SysMLToolCatalog.BlockTool, Keys.B);
                // The six relationship tools from Copy through Trace share the Usage icon and
                // differ only in label, tool and key: C, D, S, V, R and A. Trace gets A because T
                // is already bound to Test Case.
                this.AddToolButton(group, localizer.Get("Copy", true), Properties.Resources.Usage128, SysMLToolCatalog.CopyTool, Keys.C);
                this.AddToolButton(group, localizer.Get("Derive Requirement", true), Properties.Resources.Usage128, SysMLToolCatalog.DeriveRequirementTool, Keys.D);
                this.AddToolButton(group, localizer.Get("Satisfy", true), Properties.Resources.Usage128, SysMLToolCatalog.SatisfyTool, Keys.S);
                this.AddToolButton(group, localizer.Get("Verify", true), Properties.Resources.Usage128, SysMLToolCatalog.VerifyTool, Keys.V);
                this.AddToolButton(group, localizer.Get("Refine", true), Properties.Resources.Usage128, SysMLToolCatalog.RefineTool, Keys.R);
                this.AddToolButton(group, localizer.Get("Trace", true), Properties.Resources.Usage128, SysMLToolCatalog.TraceTool, Keys.A);
                this.AddToolButton(group, localizer.Get("Dependency", true), Properties.Resources.Usage128, UmlToolCatalog.DependencyTool, Keys.Y);
                // Containment takes J in this group, its third different key across the SysML
                // groups after N and T.
                this.AddToolButton(group, localizer.Get("Containment", true), Properties.Resources.Containment128, UmlToolCatalog.ContainmentTool, Keys.J);
            }

            return group;
        }

        #endregion
    }
}
