/*
 * Builds, on demand, the toolbox groups for several diagram kinds in the main window: OpenAPI,
 * JSON Schema, four C4 views and UPN. Every method follows the same steps. It creates a new
 * ExpanderGroup under a fixed id, sets a title looked up from the form's "Toolbox" localization
 * section under that same id, and picks the small-image-with-text style. It then adds one button
 * per tool through AddToolButton, passing a localized label, an SVG icon, a tool object from a
 * catalog class and a shortcut key. The methods share no mutable state and can be called in any
 * order, since each returns a group it has just built.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using System.Windows.Forms;

using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Helpers;
using ElleRen.Drawing;
using ElleRen.AppTutorial;

using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;

namespace ElleRen {
    /// <summary>
    /// Main window of the application.
    /// </summary>
    public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext {
        /// <summary>
        /// Builds the OpenAPI toolbox group: node tools first, then the HTTP operation tools, then
        /// the connection and port tools, then the component tools. Each call returns a new group,
        /// so callers that want a single instance have to keep the result themselves.
        /// </summary>
        private ExpanderGroup GetUmlOpenApiDiagramToolGroup() {
            // The id string is also the key for the title lookup on the next line, so changing one
            // without the other breaks the localized heading.
            ExpanderGroup group = new ExpanderGroup("UmlOpenApiDiagram");
            // GetLocalized takes the form name, the "Toolbox" section and the group id, so every
            // group title lives beside the button labels in the same section.
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlOpenApiDiagram");
            // All groups in this file use the same style. A different style here would make this
            // group look different from its neighbours in the toolbox.
            group.Style = ButtonListStyle.SmallImagesWithText;
            // A specialized localizer fixed to the form and the "Toolbox" section, so each button
            // label below only has to give its own key, such as "Schema" or "Get".
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // SvgIcon.FromBytes is called once per button, even where several buttons share a
            // resource. Here Schema and Server both use the UmlClass resource but produce two
            // separate icon objects.
            AddToolButton(group, localizer.Get("Schema", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlOpenApiToolCatalog.SchemaTool, Keys.S);
            AddToolButton(group, localizer.Get("Server", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlOpenApiToolCatalog.ServerTool, Keys.V);
            AddToolButton(group, localizer.Get("Path", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.PathTool, Keys.P);
            AddToolButton(group, localizer.Get("Parameter", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivityParameter), UmlOpenApiToolCatalog.ParameterTool, Keys.A);
            // The eight HTTP operation tools (Get through Trace) all reuse the UmlActivity icon,
            // like Path, so only the localized label tells them apart in the toolbox.
            AddToolButton(group, localizer.Get("Get", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.GetOperationTool, Keys.G);
            AddToolButton(group, localizer.Get("Post", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.PostOperationTool, Keys.T);
            AddToolButton(group, localizer.Get("Put", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.PutOperationTool, Keys.U);
            AddToolButton(group, localizer.Get("Delete", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.DeleteOperationTool, Keys.D);
            AddToolButton(group, localizer.Get("Head", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.HeadOperationTool, Keys.H);
            AddToolButton(group, localizer.Get("Options", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.OptionsOperationTool, Keys.O);
            AddToolButton(group, localizer.Get("Patch", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.PatchOperationTool, Keys.C);
            AddToolButton(group, localizer.Get("Trace", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlActivity), UmlOpenApiToolCatalog.TraceOperationTool, Keys.E);
            // Request Body and Response share the association icon and differ only in their
            // catalog tool and their keys, Q and R.
            AddToolButton(group, localizer.Get("Request Body", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlOpenApiToolCatalog.RequestBodyTool, Keys.Q);
            AddToolButton(group, localizer.Get("Response", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlOpenApiToolCatalog.ResponseTool, Keys.R);
            // From here to the end of the group, buttons pass Keys.None instead of a letter, so
            // the two port tools and all component tools get no single-letter shortcut.
            AddToolButton(group, localizer.Get("Request Port", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), UmlOpenApiToolCatalog.RequestPortTool, Keys.None);
            AddToolButton(group, localizer.Get("Response Port", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlPort), UmlOpenApiToolCatalog.ResponsePortTool, Keys.None);
            // The nine component tools all use the UmlComponent icon and map one-to-one onto
            // catalog members named after their labels, e.g. "Header Component" to
            // HeaderComponentTool.
            AddToolButton(group, localizer.Get("Schema Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.SchemaComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Security Schema Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.SecuritySchemaComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Parameter Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.ParameterComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Response Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.ResponseComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Request Body Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.RequestBodyComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Header Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.HeaderComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Example Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.ExampleComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Link Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.LinkComponentTool, Keys.None);
            AddToolButton(group, localizer.Get("Callback Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlComponent), UmlOpenApiToolCatalog.CallbackComponentTool, Keys.None);
            // The caller receives the finished group; nothing here attaches it to a toolbar.
            return group;
        }

        /// <summary>
        /// Builds the JSON Schema toolbox group: schema-type node tools, then the relation tools
        /// for items, contains, n-ary and the composition and conditional keywords. Most buttons
        /// take their tool from UmlJsonSchemaToolCatalog. Two come from the general UmlToolCatalog
        /// instead.
        /// </summary>
        private ExpanderGroup GetUmlJsonSchemaDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("UmlJsonSchemaDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UmlJsonSchemaDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Root Schema and the six type tools after it (Object to Boolean, plus Null below) all
            // use the UmlClass icon and differ only in label, tool and key.
            AddToolButton(group, localizer.Get("Root Schema", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.RootSchemaTool, Keys.R);
            AddToolButton(group, localizer.Get("Object", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.ObjectSchemaTool, Keys.O);
            AddToolButton(group, localizer.Get("Array", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.ArraySchemaTool, Keys.A);
            AddToolButton(group, localizer.Get("String", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.StringSchemaTool, Keys.S);
            AddToolButton(group, localizer.Get("Number", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.NumberSchemaTool, Keys.N);
            AddToolButton(group, localizer.Get("Boolean", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.BooleanSchemaTool, Keys.B);
            // Enumeration uses the general UmlToolCatalog.EnumerationTool, not a JSON Schema
            // specific one, along with its own UmlEnumeration icon.
            AddToolButton(group, localizer.Get("Enumeration", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlEnumeration), UmlToolCatalog.EnumerationTool, Keys.E);
            AddToolButton(group, localizer.Get("Null", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlClass), UmlJsonSchemaToolCatalog.NullSchemaTool, Keys.U);
            // Items and Contains use the aggregation icon, which sets them apart from the
            // association-style relation tools further down.
            AddToolButton(group, localizer.Get("Items", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), UmlJsonSchemaToolCatalog.ItemsTool, Keys.I);
            AddToolButton(group, localizer.Get("Contains", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAggregation), UmlJsonSchemaToolCatalog.ContainsTool, Keys.C);
            // The n-ary tool is the only button in this file with the UmlNary icon.
            AddToolButton(group, localizer.Get("N-ary Association", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlNary), UmlJsonSchemaToolCatalog.NaryTool, Keys.X);
            // All Of, Any Of, One Of, Not, If, Then and Else all use the association icon. Their
            // key letters are picked per tool and are not always the label's first letter; for
            // example All Of uses L and One Of uses F.
            AddToolButton(group, localizer.Get("All Of", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.AllOfTool, Keys.L);
            AddToolButton(group, localizer.Get("Any Of", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.AnyOfTool, Keys.Y);
            AddToolButton(group, localizer.Get("One Of", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.OneOfTool, Keys.F);
            AddToolButton(group, localizer.Get("Not", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.NotTool, Keys.N);
            AddToolButton(group, localizer.Get("If", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.IfTool, Keys.I);
            AddToolButton(group, localizer.Get("Then", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.ThenTool, Keys.T);
            AddToolButton(group, localizer.Get("Else", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlJsonSchemaToolCatalog.ElseTool, Keys.E);
            // The plain Association button comes from UmlToolCatalog, like Enumeration, and is the
            // last button in this group.
            AddToolButton(group, localizer.Get("Association", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlAssociation), UmlToolCatalog.AssociationTool, Keys.D);
            return group;
        }

        /// <summary>
        /// Builds the C4 system context group with five tools from C4ToolCatalog. Its buttons,
        /// icons and keys are the same as those of the container and component groups below; only
        /// the group id and title differ.
        /// </summary>
        private ExpanderGroup GetC4SystemContextDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("C4SystemContextDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "C4SystemContextDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;

            // The label keys here ("Software System", "Container" and so on) are shared with the
            // other C4 groups, so one translation entry serves every group that uses it.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Element tools use the GenericRectangularElement icon. The relationship tool uses
            // GenericDirectedLine, which sets the connector apart visually.
            AddToolButton(group, localizer.Get("Software System", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.SoftwareSystemTool, Keys.S);
            AddToolButton(group, localizer.Get("Container", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ContainerTool, Keys.C);
            AddToolButton(group, localizer.Get("Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ComponentTool, Keys.O);
            AddToolButton(group, localizer.Get("Person", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.PersonTool, Keys.P);
            // Relationship is bound to R in every C4 group in this file, so the shortcut stays the
            // same whichever C4 view is active.
            AddToolButton(group, localizer.Get("Relationship", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), C4ToolCatalog.RelationshipTool, Keys.R);

            return group;
        }

        /// <summary>
        /// Builds the C4 deployment group. It has only three tools: the shared container and
        /// relationship tools plus DeploymentNodeTool, which appears only in this group.
        /// </summary>
        private ExpanderGroup GetC4DeploymentDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("C4DeploymentDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "C4DeploymentDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;

            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Container keeps key C here, as in the other C4 groups, so the same key picks the
            // same tool across C4 views.
            AddToolButton(group, localizer.Get("Container", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ContainerTool, Keys.C);
            // The label key is "Deployment" while the tool is DeploymentNodeTool, so a translation
            // must be looked up under "Deployment".
            AddToolButton(group, localizer.Get("Deployment", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.DeploymentNodeTool, Keys.D);
            AddToolButton(group, localizer.Get("Relationship", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), C4ToolCatalog.RelationshipTool, Keys.R);

            return group;
        }

        /// <summary>
        /// Builds the UPN group with four tools from UpnToolCatalog. Unlike the C4 groups, each
        /// tool has its own icon resource.
        /// </summary>
        private ExpanderGroup GetUpnDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("UpnDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "UpnDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Start reuses the UmlEntryPoint icon from the UML resources.
            AddToolButton(group, localizer.Get("Start", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UmlEntryPoint), UpnToolCatalog.StartTool, Keys.S);
            AddToolButton(group, localizer.Get("Process", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UpnProcess), UpnToolCatalog.ProcessTool, Keys.P);
            AddToolButton(group, localizer.Get("Flow", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Flow), UpnToolCatalog.FlowTool, Keys.F);
            // Resource uses the Person icon and takes key R, the same letter the C4 groups give to
            // Relationship. Each letter only applies within its own group's buttons.
            AddToolButton(group, localizer.Get("Resource", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Person), UpnToolCatalog.ResourceTool, Keys.R);
            return group;
        }

        /// <summary>
        /// Builds the C4 container group. Its five buttons match the system context group call for
        /// call; only the id and title key "C4ContainerDiagram" differ.
        /// </summary>
        private ExpanderGroup GetC4ContainerDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("C4ContainerDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "C4ContainerDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;

            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Software System is bound to S, Container to C and Component to O, since C is already
            // taken by Container.
            AddToolButton(group, localizer.Get("Software System", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.SoftwareSystemTool, Keys.S);
            AddToolButton(group, localizer.Get("Container", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ContainerTool, Keys.C);
            AddToolButton(group, localizer.Get("Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ComponentTool, Keys.O);
            AddToolButton(group, localizer.Get("Person", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.PersonTool, Keys.P);
            AddToolButton(group, localizer.Get("Relationship", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), C4ToolCatalog.RelationshipTool, Keys.R);

            return group;
        }

        /// <summary>
        /// Builds the C4 component group, again with the same five buttons as the system context
        /// and container groups, under the id and title key "C4ComponentDiagram".
        /// </summary>
        private ExpanderGroup GetC4ComponentDiagramToolGroup() {
            ExpanderGroup group = new ExpanderGroup("C4ComponentDiagram");
            group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "C4ComponentDiagram");
            group.Style = ButtonListStyle.SmallImagesWithText;

            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Changing a tool, icon or key here does not affect the other C4 groups. Each method
            // has its own copy of these calls, so a change meant for every C4 view must be
            // repeated in each of them.
            AddToolButton(group, localizer.Get("Software System", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.SoftwareSystemTool, Keys.S);
            AddToolButton(group, localizer.Get("Container", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ContainerTool, Keys.C);
            AddToolButton(group, localizer.Get("Component", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.ComponentTool, Keys.O);
            AddToolButton(group, localizer.Get("Person", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), C4ToolCatalog.PersonTool, Keys.P);
            AddToolButton(group, localizer.Get("Relationship", true), ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), C4ToolCatalog.RelationshipTool, Keys.R);

            return group;
        }
    }
}
