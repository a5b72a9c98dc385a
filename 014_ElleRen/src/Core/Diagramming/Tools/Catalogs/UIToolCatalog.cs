/*
 * Defines a fixed set of UI box tools as static ToolDefinition fields, each pairing a
 * "UI."-prefixed string key with ToolType.Box, a factory lambda, the concrete diagram item type, a
 * null argument and an integer. Each factory takes one argument and passes it to the matching
 * class in Tools.UI, together with the field that holds the definition and a freshly created third
 * argument. The definition is read inside the lambda, so the tool gets its own finished definition
 * once static initialization is done. All fields share the Default value in scope, and the
 * integers are distinct multiples of ten from 470 to 1000, one per field.
 */
namespace ElleRen.Core.Diagramming.Tools.Catalogs;

using Canvas;
using DiagramItems.UserInterface;

/// <summary>
/// Adds only static readonly fields to ToolCatalog and overrides nothing here, so every definition
/// below is fixed once the type is initialized and is the same object no matter which catalog
/// instance is in use.
/// </summary>
public class UIToolCatalog : ToolCatalog
{
    /// <summary>
    /// The constructor is empty, so an instance carries nothing beyond what ToolCatalog sets up;
    /// creating more catalogs does not create more definitions.
    /// </summary>
    public UIToolCatalog()
    {

    }

    /// <summary>
    /// Every field follows this pattern. The lambda runs only when a tool is requested, and by then
    /// UIAccordionMenuTool already holds this definition, so the new tool receives it as its second
    /// argument. If the factory were called while the static fields were still being initialized,
    /// it would read the field before assignment and pass null. The trailing new() builds a fresh
    /// third argument on each call, so two tools made from the same definition never share it. The
    /// integer 470 is the lowest in the catalog.
    /// </summary>
    public static readonly ToolDefinition UIAccordionMenuTool = new ToolDefinition(Default, "UI.AccordionMenu", ToolType.Box, (x) => new Tools.UI.UIAccordionMenuTool(x, UIAccordionMenuTool, new()), typeof(ConcreteAccordionMenu), null, 470);

    /// <summary>
    /// The integers do not follow declaration order: Alert has 660 but sits between AccordionMenu
    /// at 470 and AlphabetBar at 480, so sorting by this value gives a different sequence from the
    /// field order.
    /// </summary>
    public static readonly ToolDefinition UIAlertTool = new ToolDefinition(Default, "UI.Alert", ToolType.Box, (x) => new Tools.UI.UIAlertTool(x, UIAlertTool, new()), typeof(ConcreteAlert), null, 660);

    public static readonly ToolDefinition UIAlphabetBarTool = new ToolDefinition(Default, "UI.AlphabetBar", ToolType.Box, (x) => new Tools.UI.UIAlphabetBarTool(x, UIAlphabetBarTool, new()), typeof(ConcreteAlphabetBar), null, 480);

    /// <summary>
    /// Static field initializers run in textual order, but no initializer here reads another field
    /// outside a lambda. Reordering or inserting fields therefore changes no values, as long as a
    /// new field also reads itself only inside its lambda.
    /// </summary>
    public static readonly ToolDefinition UIAppTitlePanelTool = new ToolDefinition(Default, "UI.AppTitlePanel", ToolType.Box, (x) => new Tools.UI.UIAppTitlePanelTool(x, UIAppTitlePanelTool, new()), typeof(ConcreteAppTitlePanel), null, 630);

    public static readonly ToolDefinition UIAreaTool = new ToolDefinition(Default, "UI.Area", ToolType.Box, (x) => new Tools.UI.UIAreaTool(x, UIAreaTool, new()), typeof(ConcreteArea), null, 820);

    public static readonly ToolDefinition UIBreadcrumbsTool = new ToolDefinition(Default, "UI.Breadcrumbs", ToolType.Box, (x) => new Tools.UI.UIBreadcrumbsTool(x, UIBreadcrumbsTool, new()), typeof(ConcreteBreadcrumbs), null, 720);

    /// <summary>
    /// Button's 980 is among the top values, with only Panel at 990 and Window at 1000 above it. A
    /// new field needs an integer that is not already taken if the values are to stay distinct.
    /// </summary>
    public static readonly ToolDefinition UIButtonTool = new ToolDefinition(Default, "UI.Button", ToolType.Box, (x) => new Tools.UI.UIButtonTool(x, UIButtonTool, new()), typeof(ConcreteButton), null, 980);

    public static readonly ToolDefinition UIButtonGroupTool = new ToolDefinition(Default, "UI.ButtonGroup", ToolType.Box, (x) => new Tools.UI.UIButtonGroupTool(x, UIButtonGroupTool, new()), typeof(ConcreteButtonGroup), null, 790);

    public static readonly ToolDefinition UIButtonPanelTool = new ToolDefinition(Default, "UI.ButtonPanel", ToolType.Box, (x) => new Tools.UI.UIButtonPanelTool(x, UIButtonPanelTool, new()), typeof(ConcreteButtonPanel), null, 780);

    public static readonly ToolDefinition UIContextMenuTool = new ToolDefinition(Default, "UI.ContextMenu", ToolType.Box, (x) => new Tools.UI.UIContextMenuTool(x, UIContextMenuTool, new()), typeof(ConcreteContextMenu), null, 730);

    public static readonly ToolDefinition UIDropDownButtonTool = new ToolDefinition(Default, "UI.DropDownButton", ToolType.Box, (x) => new Tools.UI.UIDropDownButtonTool(x, UIDropDownButtonTool, new()), typeof(ConcreteDropDownButton), null, 770);

    public static readonly ToolDefinition UICalendarTool = new ToolDefinition(Default, "UI.Calendar", ToolType.Box, (x) => new Tools.UI.UICalendarTool(x, UICalendarTool, new()), typeof(ConcreteCalendar), null, 600);

    public static readonly ToolDefinition UIComboBoxTool = new ToolDefinition(Default, "UI.ComboBox", ToolType.Box, (x) => new Tools.UI.UIComboBoxTool(x, UIComboBoxTool, new()), typeof(ConcreteComboBox), null, 920);

    /// <summary>
    /// The lambda passes the same field name it is assigned to, here UISmartphoneTool. A copied
    /// line must change both the field name and the reference inside the lambda, or the new tool
    /// would receive another tool's definition.
    /// </summary>
    public static readonly ToolDefinition UISmartphoneTool = new ToolDefinition(Default, "UI.Smartphone", ToolType.Box, (x) => new Tools.UI.UISmartphoneTool(x, UISmartphoneTool, new()), typeof(ConcreteSmartphone), null, 640);

    public static readonly ToolDefinition UIFieldListTool = new ToolDefinition(Default, "UI.FieldList", ToolType.Box, (x) => new Tools.UI.UIFieldListTool(x, UIFieldListTool, new()), typeof(ConcreteFieldList), null, 750);

    /// <summary>
    /// Each key string in this catalog is unique. The field name, the key, the Tools.UI class and
    /// the Concrete item type all use the same stem, as with Grid here, so the four must be kept in
    /// step when one of them is renamed.
    /// </summary>
    public static readonly ToolDefinition UIGridTool = new ToolDefinition(Default, "UI.Grid", ToolType.Box, (x) => new Tools.UI.UIGridTool(x, UIGridTool, new()), typeof(ConcreteGrid), null, 900);

    public static readonly ToolDefinition UIGroupBoxTool = new ToolDefinition(Default, "UI.GroupBox", ToolType.Box, (x) => new Tools.UI.UIGroupBoxTool(x, UIGroupBoxTool, new()), typeof(ConcreteGroupBox), null, 840);

    public static readonly ToolDefinition UICheckedListBoxTool = new ToolDefinition(Default, "UI.CheckedListBox", ToolType.Box, (x) => new Tools.UI.UICheckedListBoxTool(x, UICheckedListBoxTool, new()), typeof(ConcreteCheckedListBox), null, 760);

    public static readonly ToolDefinition UICheckBoxTool = new ToolDefinition(Default, "UI.CheckBox", ToolType.Box, (x) => new Tools.UI.UICheckBoxTool(x, UICheckBoxTool, new()), typeof(ConcreteCheckBox), null, 940);

    public static readonly ToolDefinition UIKeyboardTool = new ToolDefinition(Default, "UI.Keyboard", ToolType.Box, (x) => new Tools.UI.UIKeyboardTool(x, UIKeyboardTool, new()), typeof(ConcreteKeyboard), null, 510);

    /// <summary>
    /// Label at 970 sits next to Button at 980 and TextBox at 960. The values from 900 up belong to
    /// Grid, ListBox, ComboBox, RadioButton, CheckBox, MultiLineTextBox, TextBox, Label, Button,
    /// Panel and Window.
    /// </summary>
    public static readonly ToolDefinition UILabelTool = new ToolDefinition(Default, "UI.Label", ToolType.Box, (x) => new Tools.UI.UILabelTool(x, UILabelTool, new()), typeof(ConcreteLabel), null, 970);

    public static readonly ToolDefinition UIListBoxTool = new ToolDefinition(Default, "UI.ListBox", ToolType.Box, (x) => new Tools.UI.UIListBoxTool(x, UIListBoxTool, new()), typeof(ConcreteListBox), null, 910);

    public static readonly ToolDefinition UILoadingSpinnerTool = new ToolDefinition(Default, "UI.LoadingSpinner", ToolType.Box, (x) => new Tools.UI.UILoadingSpinnerTool(x, UILoadingSpinnerTool, new()), typeof(ConcreteLoadingSpinner), null, 530);

    public static readonly ToolDefinition UILoginTool = new ToolDefinition(Default, "UI.Login", ToolType.Box, (x) => new Tools.UI.UILoginTool(x, UILoginTool, new()), typeof(ConcreteLogin), null, 650);

    public static readonly ToolDefinition UIMapTool = new ToolDefinition(Default, "UI.Map", ToolType.Box, (x) => new Tools.UI.UIMapTool(x, UIMapTool, new()), typeof(ConcreteMap), null, 620);

    public static readonly ToolDefinition UIMenuTool = new ToolDefinition(Default, "UI.Menu", ToolType.Box, (x) => new Tools.UI.UIMenuTool(x, UIMenuTool, new()), typeof(ConcreteMenu), null, 870);

    public static readonly ToolDefinition UINamedBoxTool = new ToolDefinition(Default, "UI.NamedBox", ToolType.Box, (x) => new Tools.UI.UINamedBoxTool(x, UINamedBoxTool, new()), typeof(ConcreteNamedBox), null, 810);

    public static readonly ToolDefinition UINumericBoxTool = new ToolDefinition(Default, "UI.NumericBox", ToolType.Box, (x) => new Tools.UI.UINumericBoxTool(x, UINumericBoxTool, new()), typeof(ConcreteNumericBox), null, 590);

    public static readonly ToolDefinition UIOnOffButtonTool = new ToolDefinition(Default, "UI.OnOffButton", ToolType.Box, (x) => new Tools.UI.UIOnOffButtonTool(x, UIOnOffButtonTool, new()), typeof(ConcreteOnOffButton), null, 580);

    public static readonly ToolDefinition UIPagerTool = new ToolDefinition(Default, "UI.Pager", ToolType.Box, (x) => new Tools.UI.UIPagerTool(x, UIPagerTool, new()), typeof(ConcretePager), null, 570);

    /// <summary>
    /// Panel's 990 is second only to Window's 1000. Like every other field, it passes null as the
    /// argument after the item type, so no definition in this catalog supplies a value there.
    /// </summary>
    public static readonly ToolDefinition UIPanelTool = new ToolDefinition(Default, "UI.Panel", ToolType.Box, (x) => new Tools.UI.UIPanelTool(x, UIPanelTool, new()), typeof(ConcretePanel), null, 990);

    public static readonly ToolDefinition UIParagraphTool = new ToolDefinition(Default, "UI.Paragraph", ToolType.Box, (x) => new Tools.UI.UIParagraphTool(x, UIParagraphTool, new()), typeof(ConcreteParagraph), null, 800);

    public static readonly ToolDefinition UIProgressBarTool = new ToolDefinition(Default, "UI.ProgressBar", ToolType.Box, (x) => new Tools.UI.UIProgressBarTool(x, UIProgressBarTool, new()), typeof(ConcreteProgressBar), null, 710);

    public static readonly ToolDefinition UIRadioButtonTool = new ToolDefinition(Default, "UI.RadioButton", ToolType.Box, (x) => new Tools.UI.UIRadioButtonTool(x, UIRadioButtonTool, new()), typeof(ConcreteRadioButton), null, 930);

    public static readonly ToolDefinition UIRatingBarTool = new ToolDefinition(Default, "UI.RatingBar", ToolType.Box, (x) => new Tools.UI.UIRatingBarTool(x, UIRatingBarTool, new()), typeof(ConcreteRatingBar), null, 560);

    public static readonly ToolDefinition UIRulerTool = new ToolDefinition(Default, "UI.Ruler", ToolType.Box, (x) => new Tools.UI.UIRulerTool(x, UIRulerTool, new()), typeof(ConcreteRuler), null, 490);

    public static readonly ToolDefinition UIScrollBarTool = new ToolDefinition(Default, "UI.ScrollBar", ToolType.Box, (x) => new Tools.UI.UIScrollBarTool(x, UIScrollBarTool, new()), typeof(ConcreteScrollBar), null, 700);

    public static readonly ToolDefinition UISearchBoxTool = new ToolDefinition(Default, "UI.SearchBox", ToolType.Box, (x) => new Tools.UI.UISearchBoxTool(x, UISearchBoxTool, new()), typeof(ConcreteSearchBox), null, 850);

    public static readonly ToolDefinition UISliderTool = new ToolDefinition(Default, "UI.Slider", ToolType.Box, (x) => new Tools.UI.UISliderTool(x, UISliderTool, new()), typeof(ConcreteSlider), null, 690);

    public static readonly ToolDefinition UISplitterTool = new ToolDefinition(Default, "UI.Splitter", ToolType.Box, (x) => new Tools.UI.UISplitterTool(x, UISplitterTool, new()), typeof(ConcreteSplitter), null, 670);

    public static readonly ToolDefinition UITabControlTool = new ToolDefinition(Default, "UI.TabControl", ToolType.Box, (x) => new Tools.UI.UITabControlTool(x, UITabControlTool, new()), typeof(ConcreteTabControl), null, 890);

    public static readonly ToolDefinition UITabsTool = new ToolDefinition(Default, "UI.TabsTool", ToolType.Box, (x) => new Tools.UI.UITabsTool(x, UITabsTool, new()), typeof(ConcreteTabs), null, 880);

    public static readonly ToolDefinition UITextBoxTool = new ToolDefinition(Default, "UI.TextBox", ToolType.Box, (x) => new Tools.UI.UITextBoxTool(x, UITextBoxTool, new()), typeof(ConcreteTextBox), null, 960);

    /// <summary>
    /// MultiLineTextBox takes 950, directly below TextBox at 960. The two are separate definitions
    /// with separate factories and item types even though the names are close.
    /// </summary>
    public static readonly ToolDefinition UIMultiLineTextBoxTool = new ToolDefinition(Default, "UI.MultiLineTextBox", ToolType.Box, (x) => new Tools.UI.UIMultiLineTextBoxTool(x, UIMultiLineTextBoxTool, new()), typeof(ConcreteMultiLineTextBox), null, 950);

    public static readonly ToolDefinition UIThumbnailViewTool = new ToolDefinition(Default, "UI.ThumbnailView", ToolType.Box, (x) => new Tools.UI.UIThumbnailViewTool(x, UIThumbnailViewTool, new()), typeof(ConcreteThumbnailView), null, 550);

    public static readonly ToolDefinition UITimeControlTool = new ToolDefinition(Default, "UI.TimeControl", ToolType.Box, (x) => new Tools.UI.UITimeControlTool(x, UITimeControlTool, new()), typeof(ConcreteTimeControl), null, 520);

    public static readonly ToolDefinition UITitledPanelTool = new ToolDefinition(Default, "UI.TitledPanel", ToolType.Box, (x) => new Tools.UI.UITitledPanelTool(x, UITitledPanelTool, new()), typeof(ConcreteTitledPanel), null, 830);

    public static readonly ToolDefinition UIToolbarTool = new ToolDefinition(Default, "UI.Toolbar", ToolType.Box, (x) => new Tools.UI.UIToolbarTool(x, UIToolbarTool, new()), typeof(ConcreteToolbar), null, 860);

    public static readonly ToolDefinition UITrackBarTool = new ToolDefinition(Default, "UI.TrackBar", ToolType.Box, (x) => new Tools.UI.UITrackBarTool(x, UITrackBarTool, new()), typeof(ConcreteTrackBar), null, 680);

    /// <summary>
    /// Tree at 740 falls between ContextMenu at 730 and FieldList at 750. This is another case
    /// where neighbouring integers belong to fields declared far apart.
    /// </summary>
    public static readonly ToolDefinition UITreeTool = new ToolDefinition(Default, "UI.Tree", ToolType.Box, (x) => new Tools.UI.UITreeTool(x, UITreeTool, new()), typeof(ConcreteTree), null, 740);

    public static readonly ToolDefinition UIVideoTool = new ToolDefinition(Default, "UI.Video", ToolType.Box, (x) => new Tools.UI.UIVideoTool(x, UIVideoTool, new()), typeof(ConcreteVideo), null, 540);

    public static readonly ToolDefinition UIWebBrowserTool = new ToolDefinition(Default, "UI.WebBrowser", ToolType.Box, (x) => new Tools.UI.UIWebBrowserTool(x, UIWebBrowserTool, new()), typeof(ConcreteWebBrowser), null, 610);

    /// <summary>
    /// Window carries 1000, the highest integer here. With 470 as the lowest and a step of ten, the
    /// 54 fields use every multiple of ten in that range exactly once, so no gap is left for a new
    /// value between them.
    /// </summary>
    public static readonly ToolDefinition UIWindowTool = new ToolDefinition(Default, "UI.Window", ToolType.Box, (x) => new Tools.UI.UIWindowTool(x, UIWindowTool, new()), typeof(ConcreteWindow), null, 1000);

    /// <summary>
    /// The field name here lacks the Tool suffix the others have, so references must use
    /// UISizeLabel. Its factory still builds a UISizeLabelTool and passes this field as its
    /// definition, and its item type is ConcreteUISizeLabel.
    /// </summary>
    public static readonly ToolDefinition UISizeLabel = new ToolDefinition(Default, "UI.SizeLabel", ToolType.Box, (x) => new Tools.UI.UISizeLabelTool(x, UISizeLabel, new()), typeof(ConcreteUISizeLabel), null, 500);
}
