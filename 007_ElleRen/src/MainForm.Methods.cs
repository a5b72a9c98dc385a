/*
 * Builds the toolbox group for user interface diagrams within the partial MainForm class, using
 * one method that returns a fully populated expander group. It first gets a localizer scoped to
 * the form's "Toolbox" section. It then creates the group with a localized title and a horizontal
 * button layout, and makes one AddToolButton call per diagram element. Each call pairs a localized
 * caption, an SVG icon decoded from embedded resource bytes, a drawing tool taken from a tool
 * catalog and, for most entries before Context Menu, a Keys value. The finished group goes back to
 * the caller.
 */
using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;

namespace ElleRen
{
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
    {
        /// <summary>
        /// A new ExpanderGroup is created on every call, and nothing is cached. Every button
        /// decodes its icon again with SvgIcon.FromBytes, so calling this method twice yields two
        /// independent groups with their own icon instances. The group identifier
        /// "UserInterfaceDiagram" is a fixed string, while the visible title comes from the
        /// localizer.
        /// </summary>
        private ExpanderGroup GetUserInterfaceDiagramToolGroup()
        {
            // The specialized localizer fixes the form name and the "Toolbox" section once, so
            // each caption below needs only its key. The keys are English caption texts such as
            // "Drop Down Button" or "Multi-Line Text Box", and they must match the entries in that
            // section exactly.
            SpecializedLocalizer toolboxSLoc =
                Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            ExpanderGroup grp;
            // The title lookup passes the same form name and "Toolbox" section as toolboxSLoc,
            // with "UserInterfaceDiagram" as the key, so the heading and the button captions come
            // from one localization section. The horizontal style is set in the initializer,
            // before any button is added to the group.
            grp = new ExpanderGroup("UserInterfaceDiagram")
            {
                Title = Localizer.Instance.GetLocalized(
                    LocalizedFormName, "Toolbox", "UserInterfaceDiagram"),
                Style = ButtonListStyle.Horizontal,
            };

            // Every call below passes its arguments in the same order: the group, the localized
            // caption, the icon, the tool, and then an optional key. The Window tool is passed
            // Keys.W.
            AddToolButton(
                grp, toolboxSLoc.Get("Window"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIWindow), 
                UIToolCatalog.UIWindowTool, 
                Keys.W);
            AddToolButton(
                grp, toolboxSLoc.Get("Panel"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.GenericRectangularElement), 
                UIToolCatalog.UIPanelTool, 
                Keys.P);
            // Toolbar passes no Keys value, as several later entries also do, so this call
            // supplies no key for it.
            AddToolButton(
                grp, toolboxSLoc.Get("Toolbar"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIToolbar), 
                UIToolCatalog.UIToolbarTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Area"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIArea), 
                UIToolCatalog.UIAreaTool, 
                Keys.A);
            // Paragraph is passed Keys.H, while P has already been passed for Panel above.
            AddToolButton(
                grp, toolboxSLoc.Get("Paragraph"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIParagraph), 
                UIToolCatalog.UIParagraphTool, 
                Keys.H);
            AddToolButton(
                grp, toolboxSLoc.Get("Label"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UILabel), 
                UIToolCatalog.UILabelTool, 
                Keys.L);
            AddToolButton(
                grp, toolboxSLoc.Get("Button"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIButton), 
                UIToolCatalog.UIButtonTool, 
                Keys.B);
            AddToolButton(
                grp, toolboxSLoc.Get("Drop Down Button"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIDropDown), 
                UIToolCatalog.UIDropDownButtonTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Check Box"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UICheck), 
                UIToolCatalog.UICheckBoxTool, 
                Keys.C);
            AddToolButton(
                grp, toolboxSLoc.Get("On Off Button"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIOnOff), 
                UIToolCatalog.UIOnOffButtonTool, 
                Keys.O);
            AddToolButton(
                grp, toolboxSLoc.Get("Radio Button"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRadioButton), 
                UIToolCatalog.UIRadioButtonTool, 
                Keys.R);
            // Text Box and the Multi-Line Text Box entry below both decode the UITextBox resource,
            // so the two buttons share an icon image and differ only in caption, tool and key.
            AddToolButton(
                grp, toolboxSLoc.Get("Text Box"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), 
                UIToolCatalog.UITextBoxTool, 
                Keys.T);
            AddToolButton(
                grp, toolboxSLoc.Get("Multi-Line Text Box"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITextBox), 
                UIToolCatalog.UIMultiLineTextBoxTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Numeric Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UINumericUpDown),
                UIToolCatalog.UINumericBoxTool, 
                Keys.D);
            AddToolButton(
                grp, toolboxSLoc.Get("Scrollbar"), 
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIScrollbar), 
                UIToolCatalog.UIScrollBarTool, 
                Keys.S);
            AddToolButton(
                grp, toolboxSLoc.Get("List Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIListBox),
                UIToolCatalog.UIListBoxTool, 
                Keys.I);
            AddToolButton(
                grp, toolboxSLoc.Get("Tree"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITreeView),
                UIToolCatalog.UITreeTool, 
                Keys.V);
            AddToolButton(
                grp, toolboxSLoc.Get("Combo Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIComboBox),
                UIToolCatalog.UIComboBoxTool, 
                Keys.M);
            AddToolButton(
                grp, toolboxSLoc.Get("Progress Bar"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIProgressBar),
                UIToolCatalog.UIProgressBarTool, 
                Keys.E);
            AddToolButton(
                grp, toolboxSLoc.Get("Grid"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIGrid),
                UIToolCatalog.UIGridTool, 
                Keys.G);
            AddToolButton(
                grp, toolboxSLoc.Get("Menu"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIMenu),
                UIToolCatalog.UIMenuTool,
                Keys.M);
            AddToolButton(
                grp, toolboxSLoc.Get("Tab Control"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITabControl),
                UIToolCatalog.UITabControlTool,
                Keys.N);
            AddToolButton(
                grp, toolboxSLoc.Get("Group Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIGroup),
                UIToolCatalog.UIGroupBoxTool,
                Keys.U);
            AddToolButton(
                grp, toolboxSLoc.Get("Track Bar"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UITrackBar),
                UIToolCatalog.UITrackBarTool,
                Keys.K);
            AddToolButton(
                grp, toolboxSLoc.Get("Field List"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIFieldList),
                UIToolCatalog.UIFieldListTool,
                Keys.F);
            AddToolButton(
                grp, toolboxSLoc.Get("Splitter"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UISplitter),
                UIToolCatalog.UISplitterTool,
                Keys.J);
            AddToolButton(
                grp, toolboxSLoc.Get("Calendar"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UICalendar1),
                UIToolCatalog.UICalendarTool,
                Keys.Q);
            AddToolButton(
                grp, toolboxSLoc.Get("Search Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UISearchBox1),
                UIToolCatalog.UISearchBoxTool,
                Keys.X);
            // Expansion Table and Expansion Detail take their tools from CommonToolCatalog instead
            // of UIToolCatalog. These are the only two entries in the group whose tool comes from
            // that catalog.
            AddToolButton(
                grp, toolboxSLoc.Get("Expansion Table"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionTable),
                CommonToolCatalog.ExpansionTableTool,
                Keys.Y);
            AddToolButton(
                grp, toolboxSLoc.Get("Expansion Detail"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIExpansionDetail),
                CommonToolCatalog.DetailExpansionTool,
                Keys.Z);
            // None of the calls from Context Menu to the end of the method passes a Keys value.
            AddToolButton(
                grp, toolboxSLoc.Get("Context Menu"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIContextMenu),
                UIToolCatalog.UIContextMenuTool);
            // Checked List Box decodes the UIListBox resource that List Box already uses, so both
            // buttons show the same icon.
            AddToolButton(
                grp, toolboxSLoc.Get("Checked List Box"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIListBox),
                UIToolCatalog.UICheckedListBoxTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Thumbnail View"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIThumbnailView),
                UIToolCatalog.UIThumbnailViewTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Login"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UILogin),
                UIToolCatalog.UILoginTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Accordion Menu"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIAccordionMenu),
                UIToolCatalog.UIAccordionMenuTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Breadcrumbs"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIBreadcrumbs1),
                UIToolCatalog.UIBreadcrumbsTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Map"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIMap),
                UIToolCatalog.UIMapTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Rating Bar"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRatingBar),
                UIToolCatalog.UIRatingBarTool);
            // The Ruler icon is read from the resource named UIRuller, and its tool comes from
            // UIToolCatalog.UIRulerTool.
            AddToolButton(
                grp, toolboxSLoc.Get("Ruler"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIRuller),
                UIToolCatalog.UIRulerTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Alphabet Bar"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UIAlphabetBar),
                UIToolCatalog.UIAlphabetBarTool);
            AddToolButton(
                grp, toolboxSLoc.Get("Loading Spinner"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.UILoadingSpinner),
                UIToolCatalog.UILoadingSpinnerTool);
            // Size Label is the last button added in this sequence. Its icon is read from the
            // SizeLabel resource, and its tool is UIToolCatalog.UISizeLabel.
            AddToolButton(
                grp, toolboxSLoc.Get("Size Label"),
                ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.SizeLabel),
                UIToolCatalog.UISizeLabel);
            // Returns the group with every button from the calls above passed to it; where it is
            // shown is decided by the code that calls this method.
            return grp;
        }
    }
}
