/*
 * Builds the toolbox groups for three diagram kinds shown in the main ribbon form: web page
 * elements, layer diagrams and computer network diagrams. Each builder method follows the same
 * steps. It gets a localizer scoped to the form's "Toolbox" section, creates an ExpanderGroup with
 * a fixed name, and gives it a localized title and list style. It then registers one button per
 * tool through AddToolButton, pairing a localized label, an SVG icon decoded from embedded
 * resource bytes, a tool object from a static catalog and a Keys value. The methods share no state
 * beyond Localizer.Instance and LocalizedFormName, and each call returns a newly constructed group
 * to its caller.
 */
using System;
using System.Windows.Forms;

using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.AppTutorial;

namespace ElleRen;

public partial class MainForm :
    EnhancedRibbonForm,
    IMainForm,
    IApplicationCommandProcessorProvider,
    ITutorialTargetContext
{
    #region Properties

    #endregion

    /// <summary>
    /// Assembles the web page diagram group. Most tools come from UIToolCatalog, with the two
    /// expansion tools drawn from CommonToolCatalog. Every call constructs a new group and calls
    /// SvgIcon.FromBytes again for each button, so repeated calls yield separate group instances.
    /// </summary>
    private ExpanderGroup GetWebPageDiagramToolGroup()
    {
        // One specialized localizer serves all button labels below. Its "Toolbox" section matches
        // the section used for the group title, so labels and title for this group are looked up
        // under the same form name and section.
        SpecializedLocalizer toolL = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
        // The name passed here is the same string used as the title's localization key two lines
        // below. Renaming the group means changing both, or the title lookup no longer uses the
        // matching key.
        ExpanderGroup group = new ExpanderGroup("WebPageDiagram");

        // The title is looked up through Localizer.Instance directly rather than through toolL,
        // with the form name, the section and the group name as the three key parts.
        group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "WebPageDiagram");
        // The style is set once on the group rather than per button, before any buttons are added.
        group.Style = ButtonListStyle.List;

        // Each call passes four things: the label text as the lookup key for toolL, an icon built
        // from a byte array in the Resources class, the catalog tool tied to the button, and a
        // keyboard key. Keys.None, the enum's no-key value, is passed here and for the later
        // entries that have no letter.
        AddToolButton(group, toolL.Get("Web Browser", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIWebBrowserContainer), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIWebBrowserTool, Keys.None);
        AddToolButton(group, toolL.Get("Video", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIVideo1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIVideoTool, Keys.V);
        AddToolButton(group, toolL.Get("Pager", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIPager1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIPagerTool, Keys.P);
        AddToolButton(group, toolL.Get("Titled Panel", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITitledPanel1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITitledPanelTool, Keys.T);
        AddToolButton(group, toolL.Get("Breadcrumbs", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIBreadcrumbs1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIBreadcrumbsTool, Keys.B);
        AddToolButton(group, toolL.Get("Button Group", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIButtonGroup1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIButtonGroupTool, Keys.G);
        AddToolButton(group, toolL.Get("Tabs", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITab), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITabsTool, Keys.U);
        AddToolButton(group, toolL.Get("Alert", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIAlertPanel), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIAlertTool, Keys.Q);
        AddToolButton(group, toolL.Get("Slider", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UISlider1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UISliderTool, Keys.D);
        AddToolButton(group, toolL.Get("Search Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UISearchBox1), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UISearchBoxTool, Keys.Z);
        AddToolButton(group, toolL.Get("Panel", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIPanelTool, Keys.P);
        AddToolButton(group, toolL.Get("Area", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIArea), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIAreaTool, Keys.A);
        AddToolButton(group, toolL.Get("Paragraph", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIParagraph), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIParagraphTool, Keys.H);
        AddToolButton(group, toolL.Get("Label", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UILabel), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UILabelTool, Keys.L);
        AddToolButton(group, toolL.Get("Button", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIButton), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIButtonTool, Keys.B);
        AddToolButton(group, toolL.Get("Check Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UICheck), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UICheckBoxTool, Keys.C);
        AddToolButton(group, toolL.Get("On Off Button", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIOnOff), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIOnOffButtonTool, Keys.O);
        AddToolButton(group, toolL.Get("Radio Button", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRadioButton), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIRadioButtonTool, Keys.R);
        AddToolButton(group, toolL.Get("Text Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITextBoxTool, Keys.T);
        // This entry reuses the UITextBox icon of the entry above, so only the label and the
        // catalog tool tell the two buttons apart.
        AddToolButton(group, toolL.Get("Multi-Line Text Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIMultiLineTextBoxTool, Keys.None);
        AddToolButton(group, toolL.Get("Numeric Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UINumericUpDown), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UINumericBoxTool, Keys.X);
        AddToolButton(group, toolL.Get("Scrollbar", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIScrollbar), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIScrollBarTool, Keys.S);
        AddToolButton(group, toolL.Get("List Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIListBox), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIListBoxTool, Keys.I);
        AddToolButton(group, toolL.Get("Tree", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITreeView), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITreeTool, Keys.V);
        AddToolButton(group, toolL.Get("Combo Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIComboBox), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIComboBoxTool, Keys.M);
        AddToolButton(group, toolL.Get("Progress Bar", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIProgressBar), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIProgressBarTool, Keys.E);
        AddToolButton(group, toolL.Get("Grid", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIGrid), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIGridTool, Keys.G);
        AddToolButton(group, toolL.Get("Menu", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIMenu), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIMenuTool, Keys.M);
        AddToolButton(group, toolL.Get("Tab Control", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITabControl), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITabControlTool, Keys.N);
        AddToolButton(group, toolL.Get("Group Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIGroup), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIGroupBoxTool, Keys.U);
        AddToolButton(group, toolL.Get("Track Bar", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITrackBar), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UITrackBarTool, Keys.K);
        AddToolButton(group, toolL.Get("Field List", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIFieldList), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIFieldListTool, Keys.F);
        // The two expansion tools come from CommonToolCatalog instead of UIToolCatalog, so this
        // group mixes catalogs. Changing these entries means looking in CommonToolCatalog.
        AddToolButton(group, toolL.Get("Expansion Table", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionTable), Core.Diagramming.Tools.Catalogs.CommonToolCatalog.ExpansionTableTool, Keys.Y);
        AddToolButton(group, toolL.Get("Expansion Detail", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionDetail), Core.Diagramming.Tools.Catalogs.CommonToolCatalog.DetailExpansionTool, Keys.Z);
        // From here to the end of the list, every entry passes Keys.None.
        AddToolButton(group, toolL.Get("Login", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UILogin), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UILoginTool, Keys.None);
        AddToolButton(group, toolL.Get("Accordion Menu", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIAccordionMenu), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIAccordionMenuTool, Keys.None);
        AddToolButton(group, toolL.Get("Checked List Box", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIFieldList), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UICheckedListBoxTool, Keys.None);
        AddToolButton(group, toolL.Get("Thumbnail View", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIThumbnailView), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIThumbnailViewTool, Keys.None);
        AddToolButton(group, toolL.Get("Map", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIMap), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIMapTool, Keys.None);
        AddToolButton(group, toolL.Get("Rating Bar", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRatingBar), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIRatingBarTool, Keys.None);
        AddToolButton(group, toolL.Get("Ruler", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRuller), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIRulerTool, Keys.None);
        AddToolButton(group, toolL.Get("Alphabet Bar", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIAlphabetBar), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UIAlphabetBarTool, Keys.None);
        // Loading Spinner shares the UIArea icon with the Area entry, so only its label
        // distinguishes it in the list.
        AddToolButton(group, toolL.Get("Loading Spinner", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIArea), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UILoadingSpinnerTool, Keys.None);
        AddToolButton(group, toolL.Get("Size Label", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SizeLabel), Core.Diagramming.Tools.Catalogs.UIToolCatalog.UISizeLabel, Keys.None);

        return group;
    }

    /// <summary>
    /// Builds the layer diagram group with the same steps as the web page group, drawing every tool
    /// from LayerToolCatalog. The first three entries are the dependency tools, which differ only
    /// in direction.
    /// </summary>
    private ExpanderGroup GetLayerDiagramToolGroup()
    {
        // The localizer and title lookup match the web page group. Only the group name differs,
        // and it is reused as the title key.
        SpecializedLocalizer toolL = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
        ExpanderGroup group = new ExpanderGroup("LayerDiagram");

        group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "LayerDiagram");
        group.Style = ButtonListStyle.List;

        // Dependency pairs the plain GenericLine icon with UnspecifiedDependencyTool. The next two
        // entries use directed and bidirectional line icons, so the icon shape is what tells the
        // three connection tools apart in the list.
        AddToolButton(group, toolL.Get("Dependency", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericLine), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.UnspecifiedDependencyTool, Keys.D);
        AddToolButton(group, toolL.Get("Unidirectional Dependency", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericDirectedLine), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.DependencyTool, Keys.U);
        AddToolButton(group, toolL.Get("Bidirectional Dependency", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericBidirectionalLine), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.BiDirectionalDependencyTool, Keys.B);
        AddToolButton(group, toolL.Get("Tier", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Tier), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.TierTool, Keys.T);
        // The "Layer" label key is also used by the computer network group. Both groups go through
        // the same "Toolbox" section, so they show the same localized text even though they map to
        // different catalog tools and icons.
        AddToolButton(group, toolL.Get("Layer", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Layer), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.LayerTool, Keys.L);
        AddToolButton(group, toolL.Get("Group", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.LayerDiagramGroup), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.GroupTool, Keys.G);
        // Component reuses the GenericRectangularElement icon that the web page Panel entry also
        // uses.
        AddToolButton(group, toolL.Get("Component", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.ComponentTool, Keys.C);
        AddToolButton(group, toolL.Get("Brace", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Brace), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.BraceTool, Keys.A);
        AddToolButton(group, toolL.Get("Responsibility", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.LayerDiagramResponsibility), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.ResponsibilityTool, Keys.R);
        AddToolButton(group, toolL.Get("Or", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Or), Core.Diagramming.Tools.Catalogs.LayerToolCatalog.OrTool, Keys.O);

        return group;
    }

    /// <summary>
    /// Builds the computer network group the same way as the other two. Apart from the first entry,
    /// every tool comes from ComputerNetworkToolCatalog.
    /// </summary>
    private ExpanderGroup GetComputerNetworkDiagramToolGroup()
    {
        // As in the other builders, the group name doubles as the key for its localized title.
        SpecializedLocalizer toolL = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
        ExpanderGroup group = new ExpanderGroup("ComputerNetworkDiagram");

        group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ComputerNetworkDiagram");
        group.Style = ButtonListStyle.List;

        // Connector is taken from DrawingToolCatalog's UniversalConnectorTool, so the only
        // connection entry here is a general drawing tool rather than a network catalog entry.
        AddToolButton(group, toolL.Get("Connector", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Connector), Core.Diagramming.Tools.Catalogs.DrawingToolCatalog.UniversalConnectorTool, Keys.O);
        // This Layer entry uses ComputerNetworkToolCatalog.LayerTool with the Layer3d icon. It is
        // separate from the LayerToolCatalog tool behind the same label in the layer group.
        AddToolButton(group, toolL.Get("Layer", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Layer3d), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.LayerTool, Keys.L);
        // The label keys CellPhone, SmartPhone and WifiRouter are written without spaces, unlike
        // most keys above. Their localization entries must match these exact strings.
        AddToolButton(group, toolL.Get("CellPhone", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Cellphone), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.CellPhoneTool, Keys.P);
        AddToolButton(group, toolL.Get("Cloud", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Cloud), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.CloudTool, Keys.L);
        AddToolButton(group, toolL.Get("Computer", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Computer), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.ComputerTool, Keys.C);
        AddToolButton(group, toolL.Get("Cluster", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Cluster), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.ClusterTool, Keys.U);
        AddToolButton(group, toolL.Get("Database", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Database), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.DatabaseTool, Keys.D);
        AddToolButton(group, toolL.Get("Internet", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Internet), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.InternetTool, Keys.I);
        AddToolButton(group, toolL.Get("Firewall", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Firewall), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.FirewallTool, Keys.F);
        // Notebook is looked up by its own label key but uses the Laptop resource icon. Label key,
        // resource name and catalog tool name are independent strings, so each has to be changed
        // separately.
        AddToolButton(group, toolL.Get("Notebook", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Laptop), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.NotebookTool, Keys.N);
        AddToolButton(group, toolL.Get("Printer", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Printer), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.PrinterTool, Keys.P);
        AddToolButton(group, toolL.Get("Router", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Router), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.RouterTool, Keys.R);
        AddToolButton(group, toolL.Get("Server", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Server), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.ServerTool, Keys.S);
        AddToolButton(group, toolL.Get("SmartPhone", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Smartphone), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.SmartPhoneTool, Keys.M);
        AddToolButton(group, toolL.Get("Switch", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Switch), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.SwitchTool, Keys.H);
        AddToolButton(group, toolL.Get("Tablet", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Tablet), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.TabletTool, Keys.T);
        AddToolButton(group, toolL.Get("User", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.User), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.UserTool, Keys.U);
        AddToolButton(group, toolL.Get("WifiRouter", true), Svg.SvgIcon.FromBytes(Resources.Properties.Resources.WifiRouter), Core.Diagramming.Tools.Catalogs.ComputerNetworkToolCatalog.WifiRouterTool, Keys.W);

        return group;
    }
}
