/*
 * Builds the toolbox group of mobile app mock-up tools for the main form. One method creates an
 * expander group, gives it a localized title and a text-and-image style, then registers a fixed
 * series of tools through AddToolButton. Each call passes a localized caption, an SVG icon decoded
 * from embedded resource bytes, a tool object taken from a catalog, and a shortcut key. The
 * finished group is returned to the caller and is not attached to any control here, so the caller
 * decides where it is shown.
 */
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;
using Resources = ElleRen.Resources.Properties.Resources;

namespace ElleRen;

public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, ElleRen.Core.IMainForm, IWin32Window, ElleRen.Core.CommandProcessing.IApplicationCommandProcessorProvider, ElleRen.AppTutorial.ITutorialTargetContext
{
    /// <summary>
    /// Builds a new group on each call with nothing cached, so every call decodes all the icons
    /// again and creates fresh buttons.
    /// </summary>
    private ExpanderGroup GetMobileAppDiagramToolGroup()
    {
        // Captions below are looked up through a localizer scoped to this form's name and the
        // "Toolbox" section. The text passed to each Get call is what is looked up within that
        // section, so a new tool needs its caption text to exist under the same section.
        var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
        // The constructor argument is a fixed, unlocalized identifier. The visible title on the
        // next line is looked up under the same form and section, using that same string as its
        // key.
        var result = new ExpanderGroup("MobileAppDiagram");
        result.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "MobileAppDiagram");
        // TextAndImage makes each button show both its caption and its icon, which is why every
        // call below supplies both.
        result.Style = ButtonListStyle.TextAndImage;
        // Every call passes caption, icon, tool and shortcut in that order, and Keys.None, as
        // here, passes no shortcut letter. The calls run top to bottom, so the order of these
        // lines is the order in which AddToolButton receives the tools.
        AddToolButton(result, localizer.Get("Smartphone", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIMobilePhoneContainer), UIToolCatalog.UISmartphoneTool, Keys.None);
        AddToolButton(result, localizer.Get("Panel", true), SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), UIToolCatalog.UIPanelTool, Keys.P);
        AddToolButton(result, localizer.Get("Toolbar", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIToolbar), UIToolCatalog.UIToolbarTool, Keys.B);
        AddToolButton(result, localizer.Get("Area", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIArea), UIToolCatalog.UIAreaTool, Keys.A);
        AddToolButton(result, localizer.Get("Paragraph", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIParagraph), UIToolCatalog.UIParagraphTool, Keys.H);
        AddToolButton(result, localizer.Get("Label", true), SvgIcon.FromBytes(Resources.Properties.Resources.UILabel), UIToolCatalog.UILabelTool, Keys.L);
        AddToolButton(result, localizer.Get("Button", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIButton), UIToolCatalog.UIButtonTool, Keys.B);
        AddToolButton(result, localizer.Get("Drop Down Button", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIDropDown), UIToolCatalog.UIDropDownButtonTool, Keys.None);
        AddToolButton(result, localizer.Get("Check Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UICheck), UIToolCatalog.UICheckBoxTool, Keys.C);
        AddToolButton(result, localizer.Get("On Off Button", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIOnOff), UIToolCatalog.UIOnOffButtonTool, Keys.O);
        AddToolButton(result, localizer.Get("Radio Button", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIRadioButton), UIToolCatalog.UIRadioButtonTool, Keys.R);
        AddToolButton(result, localizer.Get("Named Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UINamedBox), UIToolCatalog.UINamedBoxTool, Keys.None);
        AddToolButton(result, localizer.Get("Text Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), UIToolCatalog.UITextBoxTool, Keys.T);
        // Reuses the UITextBox icon of the single-line text box above, so the two buttons differ
        // only by caption and tool.
        AddToolButton(result, localizer.Get("Multi-Line Text Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), UIToolCatalog.UIMultiLineTextBoxTool, Keys.None);
        AddToolButton(result, localizer.Get("Numeric Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UINumericUpDown), UIToolCatalog.UINumericBoxTool, Keys.D);
        AddToolButton(result, localizer.Get("Time Control", true), SvgIcon.FromBytes(Resources.Properties.Resources.UITimeControl), UIToolCatalog.UITimeControlTool, Keys.None);
        AddToolButton(result, localizer.Get("Scrollbar", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIScrollbar), UIToolCatalog.UIScrollBarTool, Keys.S);
        AddToolButton(result, localizer.Get("List Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIListBox), UIToolCatalog.UIListBoxTool, Keys.I);
        AddToolButton(result, localizer.Get("Tree", true), SvgIcon.FromBytes(Resources.Properties.Resources.UITreeView), UIToolCatalog.UITreeTool, Keys.V);
        AddToolButton(result, localizer.Get("Combo Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIComboBox), UIToolCatalog.UIComboBoxTool, Keys.M);
        AddToolButton(result, localizer.Get("Progress Bar", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIProgressBar), UIToolCatalog.UIProgressBarTool, Keys.E);
        AddToolButton(result, localizer.Get("Grid", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIGrid), UIToolCatalog.UIGridTool, Keys.G);
        AddToolButton(result, localizer.Get("Group Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIGroup), UIToolCatalog.UIGroupBoxTool, Keys.U);
        AddToolButton(result, localizer.Get("Track Bar", true), SvgIcon.FromBytes(Resources.Properties.Resources.UITrackBar), UIToolCatalog.UITrackBarTool, Keys.K);
        AddToolButton(result, localizer.Get("Field List", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIFieldList), UIToolCatalog.UIFieldListTool, Keys.F);
        AddToolButton(result, localizer.Get("Splitter", true), SvgIcon.FromBytes(Resources.Properties.Resources.UISplitter), UIToolCatalog.UISplitterTool, Keys.J);
        AddToolButton(result, localizer.Get("Calendar", true), SvgIcon.FromBytes(Resources.Properties.Resources.UICalendar1), UIToolCatalog.UICalendarTool, Keys.Q);
        AddToolButton(result, localizer.Get("Search Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UISearchBox1), UIToolCatalog.UISearchBoxTool, Keys.X);
        // Expansion Table and Expansion Detail are taken from CommonToolCatalog rather than
        // UIToolCatalog, unlike every other tool in this group.
        AddToolButton(result, localizer.Get("Expansion Table", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionTable), CommonToolCatalog.ExpansionTableTool, Keys.Y);
        AddToolButton(result, localizer.Get("Expansion Detail", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionDetail), CommonToolCatalog.DetailExpansionTool, Keys.Z);
        AddToolButton(result, localizer.Get("Thumbnail View", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIThumbnailView), UIToolCatalog.UIThumbnailViewTool, Keys.None);
        // Shares the UIFieldList icon with the Field List button above.
        AddToolButton(result, localizer.Get("Checked List Box", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIFieldList), UIToolCatalog.UICheckedListBoxTool, Keys.None);
        AddToolButton(result, localizer.Get("Context Menu", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIContextMenu), UIToolCatalog.UIContextMenuTool, Keys.None);
        AddToolButton(result, localizer.Get("App Title Panel", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIAppTitleBar), UIToolCatalog.UIAppTitlePanelTool, Keys.None);
        AddToolButton(result, localizer.Get("Button Panel", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIButtonPanel), UIToolCatalog.UIButtonPanelTool, Keys.None);
        AddToolButton(result, localizer.Get("Accordion Menu", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIAccordionMenu), UIToolCatalog.UIAccordionMenuTool, Keys.None);
        AddToolButton(result, localizer.Get("Keyboard", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIKeyboad), UIToolCatalog.UIKeyboardTool, Keys.None);
        AddToolButton(result, localizer.Get("Login", true), SvgIcon.FromBytes(Resources.Properties.Resources.UILogin), UIToolCatalog.UILoginTool, Keys.None);
        AddToolButton(result, localizer.Get("Map", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIMap), UIToolCatalog.UIMapTool, Keys.None);
        // Loading Spinner reuses the UIArea icon already used by the Area button.
        AddToolButton(result, localizer.Get("Loading Spinner", true), SvgIcon.FromBytes(Resources.Properties.Resources.UIArea), UIToolCatalog.UILoadingSpinnerTool, Keys.None);
        // The icon comes from the SizeLabel resource, the only one here without the UI prefix.
        AddToolButton(result, localizer.Get("Size Label", true), SvgIcon.FromBytes(Resources.Properties.Resources.SizeLabel), UIToolCatalog.UISizeLabel, Keys.None);
        // The group is returned with every button registered, in the order of the calls above.
        return result;
    }
}
