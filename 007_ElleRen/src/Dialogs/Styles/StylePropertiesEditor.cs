using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.StyledPanel;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles.Properties;

namespace ElleRen.Dialogs.Styles
{
    public partial class StylePropertiesEditor : UserControl, IPropertyNotifyTarget, ILocalizable, IGlobalScrollable
    {
        /// <summary>
        /// Set when a context menu is dismissed by an outside click or focus change. The panel then
        /// ignores the mouse until the next MouseUp, so the dismissing click does not also hit a
        /// property.
        /// </summary>
        private bool closingContextMenu;
        /// <summary>
        /// Set by NotifyOpenContextMenu while a property's menu is open. Mouse handling is
        /// suspended until MouseUp clears it.
        /// </summary>
        private bool openContextMenu;
        /// <summary>
        /// Which title-bar element is under the mouse: -1 none, 0 the style name, 1 the previous
        /// arrow, 2 the next arrow.
        /// </summary>
        private int subStyleHoverButton = -1;
        private int groupHeaderHeight;
        private int itemHeight;
        /// <summary>
        /// The label column width used when the panel is wide enough. labelPartWidth narrows below
        /// this in Calculate.
        /// </summary>
        private int fullLabelPartWidth;
        private int labelPartWidth;

        private Font valueFont;

        /// <summary>
        /// The value text box currently following the mouse. It is always the one of the two that
        /// is not selectedTextBox.
        /// </summary>
        private TextBox hoverTextBox;
        /// <summary>
        /// The value text box the user clicked into. It is kept out of hover reuse so that typing
        /// is not overwritten.
        /// </summary>
        private TextBox selectedTextBox;

        private BetterContextMenu alternateStyleContextMenu;
        private Item sameStyleAsDefaultMenuItem;
        private Item lighterStyleMenuItem;
        private Item muchLighterStyleMenuItem;
        private Item darkerStyleMenuItem;
        private Item muchDarkerStyleMenuItem;
        private Item grayscaleMenuItem;
        private Item invertedBrightnessMenuItem;
        private Item complementaryColorsMenuItem;
        private Item invertedColorsMenuItem;
        private Item fillByBorderMenuItem;
        private Item whiteMenuItem;
        private Item blackMenuItem;

        private Rectangle subStyleNameBounds;
        private Rectangle previousSubStyleBounds;
        private Rectangle nextSubStyleBounds;

        private StyleSet defaultStyleSet;

        private ItemStyle editedStyle;

        public delegate void StylePropertyChangedEventHandler(object sender, StylePropertyEventArgs e);
        public event StylePropertyChangedEventHandler EditedStyleChanged;
        protected void OnEditedStyleChanged(StylePropertyEventArgs e)
        {
            Calculate();
            Invalidate();
            EditedStyleChanged?.Invoke(this, e);
        }

        public delegate void StyleChangedEventHandler(object sender, StyleEventArgs e);
        public event StyleChangedEventHandler AlternateStyleAdded;
        protected void OnAlternateStyleAdded(StyleEventArgs e)
        {
            AlternateStyleAdded?.Invoke(this, e);
        }

        /// <summary>
        /// Name of the alternate style being edited. It lets a newly assigned EditedStyle reopen
        /// the same-named alternate.
        /// </summary>
        private string lastSubStyleName;
        private ItemStyle editedSubStyle;

        private List<PropertyGroup> displayedGroups = new List<PropertyGroup>();

        private bool showAdvancedSettings;

        private bool isFieldStyling;

        private StylePropertyItem hoverProperty;

        private PropertyGroup hoverGroup;

        private Color groupForeColor = Color.Gray;

        private Color groupBackColor = Color.WhiteSmoke;
        private Color hoverGroupBackColor = Color.White;

        private bool mouseDown = false;
        /// <summary>
        /// True while UpdateProperties pushes style values into the items. NotifyChange ignores the
        /// resulting callbacks so the style is not written back to itself.
        /// </summary>
        private bool updatingProperties;

        private SpecializedLocalizer localizer;

        /// <summary>
        /// Drop-downs registered by property items. They are disposed with this control.
        /// </summary>
        private List<ToolStripDropDown> dropDowns = new List<ToolStripDropDown>();
        private List<BetterContextMenu> contextMenus = new List<BetterContextMenu>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PropertyGroup> Groups
        {
            get { return groups; }
            set { groups = value; }
        }

        private List<PropertyGroup> groups = new List<PropertyGroup>();
        private PropertyGroup allTextsGroup;
        private PropertyGroup fieldTextGroup;

        private StylePropertyItem backgroundType;
        private StylePropertyItem backgroundGradient;
        private StylePropertyItem backgroundTexture;
        private StylePropertyItem borderColor;
        private StylePropertyItem borderWidth;
        private StylePropertyItem borderDashStyle;
        private StylePropertyItem leftBorderColor;
        private StylePropertyItem leftBorderWidth;
        private StylePropertyItem leftBorderDashStyle;
        private StylePropertyItem rightBorderColor;
        private StylePropertyItem rightBorderWidth;
        private StylePropertyItem rightBorderDashStyle;
        private StylePropertyItem topBorderColor;
        private StylePropertyItem topBorderWidth;
        private StylePropertyItem topBorderDashStyle;
        private StylePropertyItem bottomBorderColor;
        private StylePropertyItem bottomBorderWidth;
        private StylePropertyItem bottomBorderDashStyle;
        private StylePropertyItem padding;
        private StylePropertyItem fieldPadding;
        private StylePropertyItem margin;
        private StylePropertyItem textWrapping;
        private StylePropertyItem threshold;
        private StylePropertyItem capSize;
        private StylePropertyItem roundingModifier;
        private StylePropertyItem nameTextStyleUseDefault;
        private StylePropertyItem nameFont;
        private StylePropertyItem nameColor;
        private StylePropertyItem nameAlignment;
        private StylePropertyItem nameShadow;
        private StylePropertyItem nameFitText;
        private StylePropertyItem allTextStylesUseDefault;
        private StylePropertyItem allFont;
        private StylePropertyItem allColor;
        private StylePropertyItem allAlignment;
        private StylePropertyItem allShadow;
        private StylePropertyItem allFitText;
        private StylePropertyItem stereotypeTextStyleUseDefault;
        private StylePropertyItem stereotypeFont;
        private StylePropertyItem stereotypeColor;
        private StylePropertyItem stereotypeAlignment;
        private StylePropertyItem stereotypeShadow;
        private StylePropertyItem stereotypeFitText;
        private StylePropertyItem taggedValueTextStyleUseDefault;
        private StylePropertyItem taggedValueFont;
        private StylePropertyItem taggedValueColor;
        private StylePropertyItem taggedValueAlignment;
        private StylePropertyItem taggedValueShadow;
        private StylePropertyItem taggedValueFitText;
        private StylePropertyItem otherTextStyleUseDefault;
        private StylePropertyItem otherTextsFont;
        private StylePropertyItem otherTextsColor;
        private StylePropertyItem otherTextsAlignment;
        private StylePropertyItem otherTextsShadow;
        private StylePropertyItem otherTextsFitText;
        private StylePropertyItem fieldTextStyleUseDefault;
        private StylePropertyItem fieldTextsFont;
        private StylePropertyItem fieldTextsColor;
        private StylePropertyItem fieldTextsAlignment;
        private StylePropertyItem fieldTextsShadow;
        private StylePropertyItem fieldTextsFitText;
        private StylePropertyItem shadowVisible;
        private StylePropertyItem shadowType;
        private StylePropertyItem shadowColor;
        private StylePropertyItem shadowOffsetX;
        private StylePropertyItem shadowOffsetY;
        private StylePropertyItem shadowWidth;
        private StylePropertyItem shadowHeight;
        private StylePropertyItem shadowRadius;
        private StylePropertyItem glowVisible;
        private StylePropertyItem glowColor;
        private StylePropertyItem glowOffsetX;
        private StylePropertyItem glowOffsetY;
        private StylePropertyItem glowWidth;
        private StylePropertyItem glowHeight;
        private StylePropertyItem glowRadius;
        private StylePropertyItem gloss;
        private StylePropertyItem shadingEffect;
        private StylePropertyItem sketching;
        private StylePropertyItem sketchingShaking;
        private StylePropertyItem sketchingAccuracy;
        private StylePropertyItem labelConnectorVisible;
        private StylePropertyItem labelConnectorColor;
        private StylePropertyItem labelConnectorWidth;
        private StylePropertyItem labelConnectorDashStyle;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StyleSet DefaultStyleSet
        {
            get { return defaultStyleSet; }
            set { defaultStyleSet = value; }
        }

        /// <summary>
        /// The editor works on a private copy of the assigned style. Read it back to get the edits;
        /// the caller's instance is never modified.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemStyle EditedStyle
        {
            get
            {
                return editedStyle;
            }
            set
            {
                // Reference comparison, so assigning the same instance again does not reset the
                // copy or discard the edits made so far.
                if (editedStyle == value) return;
                // With no style assigned the control is disabled, which also clears hover state
                // and hides the inline editors.
                Enabled = value != null;
                if (value != null)
                {
                    // Copy first so that the sub-style lookup below runs against the copy the
                    // editor will mutate.
                    editedStyle = new ItemStyle(value);
                    if (lastSubStyleName == null)
                    {
                        EditedSubStyle = editedStyle;
                    }
                    else
                    {
                        // Tries to keep the user on the same alternate style when switching
                        // between items. It falls back to the base style when the new style has no
                        // alternate of that name.
                        EditedSubStyle = editedStyle.GetAlternateStyle(lastSubStyleName, true, true);
                        if (EditedSubStyle == null) EditedSubStyle = editedStyle;
                    }
                    subStylePanel.Invalidate();
                    UpdateProperties();
                }
                else
                {
                    editedStyle = null;
                    EditedSubStyle = null;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemStyle EditedSubStyle
        {
            get
            {
                return editedSubStyle;
            }

            set
            {
                // Remembers the name, not the instance, because each EditedStyle assignment
                // creates new copies.
                if (value == null) lastSubStyleName = null;
                else lastSubStyleName = value.Name;
                editedSubStyle = value;
            }
        }

        public bool IsMainStyleEdited
        {
            get
            {
                // Reference comparison: true only when the base style itself, not one of its
                // alternates, is being edited.
                return editedStyle == editedSubStyle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowAdvancedSettings
        {
            get
            {
                return showAdvancedSettings;
            }
            set
            {
                showAdvancedSettings = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsFieldStyling
        {
            get
            {
                return isFieldStyling;
            }
            set
            {
                isFieldStyling = value;
            }
        }

        public StylePropertyItem HoverProperty
        {
            get
            {
                return hoverProperty;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color GroupForeColor
        {
            get
            {
                return groupForeColor;
            }
            set
            {
                groupForeColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color GroupHeaderForeColor { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color GroupBackColor
        {
            get
            {
                return groupBackColor;
            }
            set
            {
                groupBackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color HoverGroupBackColor
        {
            get
            {
                return hoverGroupBackColor;
            }
            set
            {
                hoverGroupBackColor = value;
            }
        }

        /// <summary>
        /// Order matters here. Localization must exist before the menu and the property groups are
        /// built, because both read localized texts through the localizer.
        /// </summary>
        public StylePropertiesEditor()
        {
            InitializeComponent();

            ApplyLocalization();
            InitializeContextMenu();

            Initialize();
            // Stays disabled until EditedStyle receives a non-null style.
            Enabled = false;
            SetValueFont();
        }

        /// <summary>
        /// Builds the template menu of ways to derive a new alternate style. ShowSubStyleMenu
        /// clones these entries into a submenu and never shows this menu directly.
        /// </summary>
        private void InitializeContextMenu()
        {
            alternateStyleContextMenu = new BetterContextMenu()
            {
                Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer,
                Localizer = localizer
            };
            sameStyleAsDefaultMenuItem = alternateStyleContextMenu.AddItem("SameStyleAsDefault", SameStyleAsDefaultToolStripMenuItem_Click);
            lighterStyleMenuItem = alternateStyleContextMenu.AddItem("LighterStyle", LighterStyleToolStripMenuItem_Click);
            muchLighterStyleMenuItem = alternateStyleContextMenu.AddItem("MuchLighterStyle", MuchLighterStyleToolStripMenuItem_Click);
            darkerStyleMenuItem = alternateStyleContextMenu.AddItem("DarkerStyle", DarkerStyleToolStripMenuItem_Click);
            muchDarkerStyleMenuItem = alternateStyleContextMenu.AddItem("MuchDarkerStyle", MuchDarkerStyleToolStripMenuItem_Click);
            grayscaleMenuItem = alternateStyleContextMenu.AddItem("Grayscale", GrayscaleToolStripMenuItem_Click);
            invertedBrightnessMenuItem = alternateStyleContextMenu.AddItem("InvertedBrightness", InvertedBrightnessToolStripMenuItem_Click);
            complementaryColorsMenuItem = alternateStyleContextMenu.AddItem("ComplementaryColors", ComplementaryColorsToolStripMenuItem_Click);
            invertedColorsMenuItem = alternateStyleContextMenu.AddItem("InvertedColors", InvertedColorsToolStripMenuItem_Click);
            fillByBorderMenuItem = alternateStyleContextMenu.AddItem("FillByBorder", FillByBorderToolStripMenuItem_Click);
            whiteMenuItem = alternateStyleContextMenu.AddItem("White", WhiteToolStripMenuItem_Click);
            blackMenuItem = alternateStyleContextMenu.AddItem("Black", BlackToolStripMenuItem_Click);
        }

        /// <summary>
        /// All pixel sizes are scaled to the control's current DPI. The label column has 120
        /// logical pixels at full width.
        /// </summary>
        private void SetDimensions()
        {
            groupHeaderHeight = ApplicationRenderer.Scale(20, this);
            itemHeight = ApplicationRenderer.Scale(25, this);
            fullLabelPartWidth = ApplicationRenderer.Scale(120, this);
            labelPartWidth = ApplicationRenderer.Scale(120, this);
        }

        /// <summary>
        /// Dimensions depend on the DPI, which is only reliable once the control is loaded. They
        /// must be set before UpdateLayout computes bounds.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyTheme();
            SetDimensions();
            SetValueFont();
            UpdateProperties();
            UpdateLayout();
        }
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }

        private void ApplyTheme()
        {
            BackColor = ApplicationRenderer.BasicStyle.PanelBackgroundColor;
            ForeColor = ApplicationRenderer.BasicStyle.PanelForeColor;
            GroupHeaderForeColor = ApplicationRenderer.BasicStyle.ListGroupHeaderForeColor;
            GroupBackColor = ApplicationRenderer.BasicStyle.ListGroupBackgroundColor;
            HoverGroupBackColor = ApplicationRenderer.BasicStyle.ListHoverGroupBackgroundColor;
            subStylePanel.BackColor = ApplicationRenderer.BasicStyle.PanelTitleColor1;
            subStylePanel.ForeColor = ApplicationRenderer.BasicStyle.PanelTitleForeColor;
        }

        /// <summary>
        /// A new bold font is built from the current Font. The text boxes use the regular font so
        /// that typed values match the drawn labels.
        /// </summary>
        private void SetValueFont()
        {
            valueFont = new Font(Font, FontStyle.Bold);
            valueTextBox.Font = Font;
            valueTextBox2.Font = Font;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            SetValueFont();
        }

        /// <summary>
        /// Builds the whole property tree once. Each StylePropertyItem keeps its StylePropertyType,
        /// so UpdateProperties and NotifyChange know which style field it maps to.
        /// </summary>
        private void Initialize()
        {
            ClearGroups();
            ResetTextBoxes();

            PropertyGroup backgroundGroup = new PropertyGroup(this, localizer.Get("BackgroundGroup"));
            AddGroup(backgroundGroup);
            // The "None" entry uses -1, which is not a defined BackgroundType member.
            // UpdateProperties uses the same value when the style has no background.
            backgroundType = backgroundGroup.AddProperty(new EnumStylePropertyItem(StylePropertyType.BackgroundType, localizer.Get("BackgroundType"),
                new EnumItem[] {
                new EnumItem(localizer.Get("None"), (BackgroundType)(-1)),
                new EnumItem(localizer.Get("SolidBackground"), BackgroundType.Solid),
                new EnumItem(localizer.Get("HorizontalLinearGradient"), BackgroundType.HorizontalGradient),
                new EnumItem(localizer.Get("VerticalLinearGradient"), BackgroundType.VerticalGradient),
                new EnumItem(localizer.Get("BackwardDiagonalGradient"), BackgroundType.BackDiagonalGradient),
                new EnumItem(localizer.Get("ForwardDiagonalGradient"), BackgroundType.ForwardDiagonalGradient),
                new EnumItem(localizer.Get("RadialGradient"), BackgroundType.RadialGradient),
                new EnumItem(localizer.Get("Texture"), BackgroundType.Texture) }, 0));
            backgroundGradient = backgroundGroup.AddProperty(new ColorGradientStylePropertyItem(StylePropertyType.BackgroundColors, localizer.Get("Colors"), new Color[] { Color.White, Color.Black }));
            // The texture row is only laid out and drawn while the background type is Texture; the
            // evaluator is checked against the edited sub-style.
            backgroundTexture = backgroundGroup.AddProperty(new TextureStylePropertyItem(StylePropertyType.BackgroundTexture, localizer.Get("BackgroundTexture"), "")
            {
                CanBeDisplayedEvaluator = delegate (ItemStyle x)
                {
                    return (x?.Background?.BackgroundType) == BackgroundType.Texture;
                }
            });

            // The border group edits the overall border. Its subgroups reuse the same property
            // types for the individual sides and are only shown when the group is expanded twice.
            PropertyGroup borderGroup = new PropertyGroup(this, localizer.Get("BorderGroup"), "All");
            AddGroup(borderGroup);
            borderColor = borderGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.BorderColor, localizer.Get("Color"), Color.Black));
            borderWidth = borderGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.BorderWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            borderDashStyle = borderGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.BorderDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));
            PropertyGroup leftBorderGroup = new PropertyGroup(this, localizer.Get("LeftBorderGroup"), "Left");
            borderGroup.AddSubGroup(leftBorderGroup);
            leftBorderColor = leftBorderGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.BorderColor, localizer.Get("Color"), Color.Black));
            leftBorderWidth = leftBorderGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.BorderWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            leftBorderDashStyle = leftBorderGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.BorderDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));

            PropertyGroup rightBorderGroup = new PropertyGroup(this, localizer.Get("RightBorderGroup"), "Right");
            borderGroup.AddSubGroup(rightBorderGroup);
            rightBorderColor = rightBorderGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.BorderColor, localizer.Get("Color"), Color.Black));
            rightBorderWidth = rightBorderGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.BorderWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            rightBorderDashStyle = rightBorderGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.BorderDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));

            PropertyGroup topBorderGroup = new PropertyGroup(this, localizer.Get("TopBorderGroup"), "Top");
            borderGroup.AddSubGroup(topBorderGroup);
            topBorderColor = topBorderGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.BorderColor, localizer.Get("Color"), Color.Black));
            topBorderWidth = topBorderGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.BorderWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            topBorderDashStyle = topBorderGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.BorderDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));

            PropertyGroup bottomBorderGroup = new PropertyGroup(this, localizer.Get("BottomBorderGroup"), "Bottom");
            borderGroup.AddSubGroup(bottomBorderGroup);
            bottomBorderColor = bottomBorderGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.BorderColor, localizer.Get("Color"), Color.Black));
            bottomBorderWidth = bottomBorderGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.BorderWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            bottomBorderDashStyle = bottomBorderGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.BorderDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));

            allTextsGroup = new PropertyGroup(this, localizer.Get("TextsGroup"), "All");
            AddGroup(allTextsGroup);
            allTextStylesUseDefault = allTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            allFont = allTextsGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            allColor = allTextsGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            allAlignment = allTextsGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            allShadow = allTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            allFitText = allTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            PropertyGroup classGroup = new PropertyGroup(this, localizer.Get("NameGroup"), "Name");
            allTextsGroup.AddSubGroup(classGroup);
            nameTextStyleUseDefault = classGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            nameFont = classGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            nameColor = classGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            nameAlignment = classGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            nameShadow = classGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            nameFitText = classGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            PropertyGroup stereotypeGroup = new PropertyGroup(this, localizer.Get("StereotypeGroup"), "Stereotype");
            allTextsGroup.AddSubGroup(stereotypeGroup);
            stereotypeTextStyleUseDefault = stereotypeGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            stereotypeFont = stereotypeGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            stereotypeColor = stereotypeGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            stereotypeAlignment = stereotypeGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            stereotypeShadow = stereotypeGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            stereotypeFitText = stereotypeGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            PropertyGroup taggedValueGroup = new PropertyGroup(this, localizer.Get("TaggedValueGroup"), "TaggedValue");
            allTextsGroup.AddSubGroup(taggedValueGroup);
            taggedValueTextStyleUseDefault = taggedValueGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            taggedValueFont = taggedValueGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            taggedValueColor = taggedValueGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            taggedValueAlignment = taggedValueGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            taggedValueShadow = taggedValueGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            taggedValueFitText = taggedValueGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            PropertyGroup otherTextsGroup = new PropertyGroup(this, localizer.Get("OtherTextsGroup"), "OtherTexts");
            allTextsGroup.AddSubGroup(otherTextsGroup);
            otherTextStyleUseDefault = otherTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            otherTextsFont = otherTextsGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            otherTextsColor = otherTextsGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            otherTextsAlignment = otherTextsGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            otherTextsShadow = otherTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            otherTextsFitText = otherTextsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            // Alternative to allTextsGroup with a single text block bound to NameStyle.
            // UpdateProperties shows exactly one of the two, depending on IsFieldStyling.
            fieldTextGroup = new PropertyGroup(this, localizer.Get("TextsGroup"), "Name");
            fieldTextGroup.Visible = false;
            AddGroup(fieldTextGroup);
            fieldTextStyleUseDefault = fieldTextGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.UseDefaultTextStyle, localizer.Get("UseDefaultTextStyle"), false));
            fieldTextsFont = fieldTextGroup.AddProperty(new FontStylePropertyItem(StylePropertyType.Font, localizer.Get("Font"), SystemFonts.DefaultFont));
            fieldTextsColor = fieldTextGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.TextColor, localizer.Get("TextColor"), Color.Black));
            fieldTextsAlignment = fieldTextGroup.AddProperty(new AlignmentStylePropertyItem(StylePropertyType.Alignment, localizer.Get("Alignment"), ContentAlignment.MiddleCenter));
            fieldTextsShadow = fieldTextGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextShadow, localizer.Get("TextShadow"), false));
            fieldTextsFitText = fieldTextGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.FitText, localizer.Get("FitText"), false));

            PropertyGroup layoutGroup = new PropertyGroup(this, localizer.Get("LayoutGroup"));
            layoutGroup.IsCollapsed = true;
            AddGroup(layoutGroup);
            padding = layoutGroup.AddProperty(new PaddingStylePropertyItem(StylePropertyType.Padding, localizer.Get("Padding"), new Padding())
            {
                MinimalValue = 0,
                MaximalValue = 30
            });
            fieldPadding = layoutGroup.AddProperty(new PaddingStylePropertyItem(StylePropertyType.FieldPadding, localizer.Get("FieldPadding"), new Padding())
            {
                MinimalValue = 0,
                MaximalValue = 30
            });
            margin = layoutGroup.AddProperty(new PaddingStylePropertyItem(StylePropertyType.Margin, localizer.Get("Margin"), new Padding())
            {
                MinimalValue = 0,
                MaximalValue = 30
            });
            textWrapping = layoutGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.TextWrapping, localizer.Get("TextWrapping"), false));
            // Wrapping threshold from 0 to 1000, stepped by the item's default step.
            threshold = layoutGroup.AddProperty(new IntegerStylePropertyItem(StylePropertyType.WrappingThreshold, localizer.Get("Threshold"), 0)
            {
                MinimalValue = 0,
                MaximalValue = 1000
            });
            // Cap size from 0 to 10 in steps of 0.05, which gives the amount setter a precision of
            // two decimals.
            capSize = layoutGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.CapSize, localizer.Get("CapSize"), 0)
            {
                MinimalValue = 0,
                MaximalValue = 10,
                Step = 0.05
            });
            // Rounding modifier from -50 to 50. Negative values are accepted.
            roundingModifier = layoutGroup.AddProperty(new IntegerStylePropertyItem(StylePropertyType.RoundingModifier, localizer.Get("RoundingModifier"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50,
                Step = 1
            });

            PropertyGroup labelConnectorGroup = new PropertyGroup(this, localizer.Get("LabelConnectorGroup"));
            labelConnectorGroup.IsCollapsed = true;
            AddGroup(labelConnectorGroup);
            labelConnectorVisible = labelConnectorGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.LabelConnectorVisible, localizer.Get("ShowLabelConnectors"), true));
            labelConnectorColor = labelConnectorGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.LabelConnectorColor, localizer.Get("Color"), Color.Black));
            labelConnectorWidth = labelConnectorGroup.AddProperty(new LineWidthStylePropertyItem(StylePropertyType.LabelConnectorWidth, localizer.Get("LineWidth"), 1f)
            {
                MinimalValue = 0,
                MaximalValue = 20
            });
            labelConnectorDashStyle = labelConnectorGroup.AddProperty(new DashStylePropertyItem(StylePropertyType.LabelConnectorDashStyle, localizer.Get("LineStyle"), CustomDashStyle.Solid));

            PropertyGroup shadowGroup = new PropertyGroup(this, localizer.Get("ShadowGroup"));
            shadowGroup.IsCollapsed = true;
            AddGroup(shadowGroup);
            shadowVisible = shadowGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.ShadowVisible, localizer.Get("ShowShadow"), true));
            shadowType = shadowGroup.AddProperty(new EnumStylePropertyItem(StylePropertyType.ShadowType, localizer.Get("ShadowType"),
                new EnumItem[] {
                new EnumItem(localizer.Get("FlatShadow"), ShadowType.Flat),
                new EnumItem(localizer.Get("SmoothShadow"), ShadowType.Smooth) }, 0));
            shadowColor = shadowGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.ShadowColor, localizer.Get("Color"), Color.Black));
            shadowOffsetX = shadowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.ShadowOffsetX, localizer.Get("OffsetX"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            shadowOffsetY = shadowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.ShadowOffsetY, localizer.Get("OffsetY"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            shadowWidth = shadowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.ShadowWidth, localizer.Get("EnlargeWidthBy"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            shadowHeight = shadowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.ShadowHeight, localizer.Get("EnlargeHeightBy"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            shadowRadius = shadowGroup.AddProperty(new IntegerStylePropertyItem(StylePropertyType.ShadowRadius, localizer.Get("BlurRadius"), 0)
            {
                MinimalValue = 0,
                MaximalValue = 30
            });

            PropertyGroup glowGroup = new PropertyGroup(this, localizer.Get("GlowGroup"));
            glowGroup.IsCollapsed = true;
            AddGroup(glowGroup);
            glowVisible = glowGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.GlowVisible, localizer.Get("ShowGlow"), false));
            glowColor = glowGroup.AddProperty(new ColorStylePropertyItem(StylePropertyType.GlowColor, localizer.Get("Color"), Color.White));
            glowOffsetX = glowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.GlowOffsetX, localizer.Get("OffsetX"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            glowOffsetY = glowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.GlowOffsetY, localizer.Get("OffsetY"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            glowWidth = glowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.GlowWidth, localizer.Get("EnlargeWidthBy"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            glowHeight = glowGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.GlowHeight, localizer.Get("EnlargeHeightBy"), 0)
            {
                MinimalValue = -50,
                MaximalValue = 50
            });
            glowRadius = glowGroup.AddProperty(new IntegerStylePropertyItem(StylePropertyType.GlowRadius, localizer.Get("BlurRadius"), 0)
            {
                MinimalValue = 0,
                MaximalValue = 30
            });

            PropertyGroup effectsGroup = new PropertyGroup(this, localizer.Get("EffectsGroup"));
            effectsGroup.IsCollapsed = true;
            AddGroup(effectsGroup);
            gloss = effectsGroup.AddProperty(new EnumStylePropertyItem(StylePropertyType.Gloss, localizer.Get("Gloss"),
                new EnumItem[] {
                new EnumItem(localizer.Get("NoneGloss"), GlossEffectType.None),
                new EnumItem(localizer.Get("FlatGloss"), GlossEffectType.Flat),
                new EnumItem(localizer.Get("Inclined"), GlossEffectType.Inclined),
                new EnumItem(localizer.Get("Diagonal"), GlossEffectType.Diagonal),
                new EnumItem(localizer.Get("LeftRounded"), GlossEffectType.LeftRounded),
                new EnumItem(localizer.Get("Rounded"), GlossEffectType.Rounded) }, 0));
            shadingEffect = effectsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.ShadingEffect, localizer.Get("ShadingEffect"), false));
            sketching = effectsGroup.AddProperty(new CheckStylePropertyItem(StylePropertyType.Sketching, localizer.Get("Sketching"), false));
            // Shaking and accuracy are fractions from 0 to 1 in steps of 0.01, so the amount
            // setter shows two decimals.
            sketchingShaking = effectsGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.SketchingShaking, localizer.Get("Shaking"), 0.15)
            {
                MinimalValue = 0,
                MaximalValue = 1,
                Step = 0.01f
            });
            sketchingAccuracy = effectsGroup.AddProperty(new DoubleStylePropertyItem(StylePropertyType.SketchingAccuracy, localizer.Get("Accuracy"), 0.95)
            {
                MinimalValue = 0,
                MaximalValue = 1,
                Step = 0.01f
            });

            UpdateLayout();
        }

        /// <summary>
        /// Copies the edited sub-style into every property item. Nothing happens while no style is
        /// assigned.
        /// </summary>
        private void UpdateProperties()
        {
            if (editedSubStyle == null) return;

            // Suppresses NotifyChange for the whole update, so every SetValue below only refreshes
            // the display.
            updatingProperties = true;

            if (isFieldStyling)
            {
                // Layout is recalculated only when the visible text group actually switches,
                // because hidden groups take no space.
                if (!fieldTextGroup.Visible)
                {
                    allTextsGroup.Visible = false;
                    fieldTextGroup.Visible = true;
                    Calculate();
                }
            }
            else
            {
                if (!allTextsGroup.Visible)
                {
                    allTextsGroup.Visible = true;
                    fieldTextGroup.Visible = false;
                    Calculate();
                }
            }

            if (editedSubStyle.Background == null)
            {
                // Without a background the editors show "None", a transparent two-color gradient
                // and no texture.
                backgroundType.SetValue((BackgroundType)(-1));
                backgroundGradient.SetValue(new Color[]{Color.Transparent, Color.Transparent});
                backgroundTexture.SetValue(null);
            }
            else
            {
                backgroundType.SetValue(editedSubStyle.Background.BackgroundType);
                backgroundGradient.SetValue(editedSubStyle.Background.Colors);
                backgroundTexture.SetValue(editedSubStyle.Background.TextureId);
            }

            UpdateBorderProperties(editedSubStyle.Border, borderColor, borderWidth, borderDashStyle);
            UpdateBorderProperties(editedSubStyle.LeftBorder, leftBorderColor, leftBorderWidth, leftBorderDashStyle);
            UpdateBorderProperties(editedSubStyle.RightBorder, rightBorderColor, rightBorderWidth, rightBorderDashStyle);
            UpdateBorderProperties(editedSubStyle.TopBorder, topBorderColor, topBorderWidth, topBorderDashStyle);
            UpdateBorderProperties(editedSubStyle.BottomBorder, bottomBorderColor, bottomBorderWidth, bottomBorderDashStyle);

            padding.SetValue(editedSubStyle.Padding);
            fieldPadding.SetValue(editedSubStyle.FieldPadding);
            margin.SetValue(editedSubStyle.Margin);
            textWrapping.SetValue(editedSubStyle.WrapNameText);
            threshold.SetValue(editedSubStyle.TextWrappingThreshold);
            capSize.SetValue(editedSubStyle.CapSize);
            roundingModifier.SetValue(editedSubStyle.RoundingModifier);

            allTextStylesUseDefault.SetValue(editedSubStyle.NameStyle.UseDefaultStyle);
            allFont.SetValue(editedSubStyle.NameStyle.Font);
            allColor.SetValue(editedSubStyle.NameStyle.Color);

            // The combined alignment is shown only when all four text styles agree.
            if (editedSubStyle.NameStyle.GetContentAlignment() == editedSubStyle.StereotypeTextStyle.GetContentAlignment()
                && editedSubStyle.StereotypeTextStyle.GetContentAlignment() == editedSubStyle.TextStyle.GetContentAlignment()
                && editedSubStyle.TextStyle.GetContentAlignment() == editedSubStyle.TaggedValueTextStyle.GetContentAlignment())
            {
                allAlignment.SetValue(editedSubStyle.NameStyle.GetContentAlignment());
            }
            else
            {
                // Zero shows a mixed alignment when the styles differ.
                allAlignment.SetValue(0);
            }
            allShadow.SetValue(editedSubStyle.NameStyle.Shadow);
            allFitText.SetValue(editedSubStyle.NameStyle.FitTextToBounds);

            nameTextStyleUseDefault.SetValue(editedSubStyle.NameStyle.UseDefaultStyle);
            nameFont.SetValue(editedSubStyle.NameStyle.Font);
            nameColor.SetValue(editedSubStyle.NameStyle.Color);
            nameAlignment.SetValue(editedSubStyle.NameStyle.GetContentAlignment());
            nameShadow.SetValue(editedSubStyle.NameStyle.Shadow);
            nameFitText.SetValue(editedSubStyle.NameStyle.FitTextToBounds);

            stereotypeTextStyleUseDefault.SetValue(editedSubStyle.StereotypeTextStyle.UseDefaultStyle);
            stereotypeFont.SetValue(editedSubStyle.StereotypeTextStyle.Font);
            stereotypeColor.SetValue(editedSubStyle.StereotypeTextStyle.Color);
            stereotypeAlignment.SetValue(editedSubStyle.StereotypeTextStyle.GetContentAlignment());
            stereotypeShadow.SetValue(editedSubStyle.StereotypeTextStyle.Shadow);
            stereotypeFitText.SetValue(editedSubStyle.StereotypeTextStyle.FitTextToBounds);

            taggedValueTextStyleUseDefault.SetValue(editedSubStyle.TaggedValueTextStyle.UseDefaultStyle);
            taggedValueFont.SetValue(editedSubStyle.TaggedValueTextStyle.Font);
            taggedValueColor.SetValue(editedSubStyle.TaggedValueTextStyle.Color);
            taggedValueAlignment.SetValue(editedSubStyle.TaggedValueTextStyle.GetContentAlignment());
            taggedValueShadow.SetValue(editedSubStyle.TaggedValueTextStyle.Shadow);
            taggedValueFitText.SetValue(editedSubStyle.TaggedValueTextStyle.FitTextToBounds);

            otherTextStyleUseDefault.SetValue(editedSubStyle.TextStyle.UseDefaultStyle);
            otherTextsFont.SetValue(editedSubStyle.TextStyle.Font);
            otherTextsColor.SetValue(editedSubStyle.TextStyle.Color);
            otherTextsAlignment.SetValue(editedSubStyle.TextStyle.GetContentAlignment());
            otherTextsShadow.SetValue(editedSubStyle.TextStyle.Shadow);
            otherTextsFitText.SetValue(editedSubStyle.TextStyle.FitTextToBounds);

            // The field text group mirrors NameStyle, the same source as the name group.
            fieldTextStyleUseDefault.SetValue(editedSubStyle.NameStyle.UseDefaultStyle);
            fieldTextsFont.SetValue(editedSubStyle.NameStyle.Font);
            fieldTextsColor.SetValue(editedSubStyle.NameStyle.Color);
            fieldTextsAlignment.SetValue(editedSubStyle.NameStyle.GetContentAlignment());
            fieldTextsShadow.SetValue(editedSubStyle.NameStyle.Shadow);
            fieldTextsFitText.SetValue(editedSubStyle.NameStyle.FitTextToBounds);

            if (editedSubStyle.LabelConnector == null)
            {
                labelConnectorVisible.SetValue(false);
                labelConnectorColor.SetValue(Color.Transparent);
                labelConnectorWidth.SetValue(1);
                labelConnectorDashStyle.SetValue(CustomDashStyle.Solid);
            }
            else
            {
                labelConnectorVisible.SetValue(editedSubStyle.LabelConnectorsVisible);
                labelConnectorColor.SetValue(editedSubStyle.LabelConnector.BorderColor);
                labelConnectorWidth.SetValue(editedSubStyle.LabelConnector.BorderWidth);
                labelConnectorDashStyle.SetValue(editedSubStyle.LabelConnector.BorderDashStyle);
            }

            shadowVisible.SetValue(editedSubStyle.ShadowVisible);
            shadowType.SetValue(editedSubStyle.ShadowType);
            shadowColor.SetValue(editedSubStyle.ShadowColor);
            shadowOffsetX.SetValue(editedSubStyle.ShadowOffset.X);
            shadowOffsetY.SetValue(editedSubStyle.ShadowOffset.Y);
            shadowWidth.SetValue(editedSubStyle.ShadowSize.Width);
            shadowHeight.SetValue(editedSubStyle.ShadowSize.Height);
            shadowRadius.SetValue(editedSubStyle.ShadowRadius);

            glowVisible.SetValue(editedSubStyle.GlowVisible);
            glowColor.SetValue(editedSubStyle.GlowColor);
            glowOffsetX.SetValue(editedSubStyle.GlowOffset.X);
            glowOffsetY.SetValue(editedSubStyle.GlowOffset.Y);
            glowWidth.SetValue(editedSubStyle.GlowSize.Width);
            glowHeight.SetValue(editedSubStyle.GlowSize.Height);
            glowRadius.SetValue(editedSubStyle.GlowRadius);

            gloss.SetValue(editedSubStyle.GlossEffect);
            shadingEffect.SetValue(editedSubStyle.GlossThreeDEffect);

            sketching.SetValue(editedSubStyle.Sketching);
            sketchingShaking.SetValue(editedSubStyle.ShakingLevel);
            sketchingAccuracy.SetValue(editedSubStyle.AccuracyLevel);

            // Items receive the base style (editedStyle), not the sub-style, together with the
            // default style set.
            foreach (PropertyGroup group in groups)
            {
                foreach (StylePropertyItem item in group.Properties)
                {
                    item.DefaultStyleSet = defaultStyleSet;
                    item.Style = editedStyle;
                }
            }
            updatingProperties = false;
            panel.Invalidate();
        }

        /// <summary>
        /// A missing border shows as transparent with width 0 and a solid line. No border object is
        /// created here.
        /// </summary>
        private void UpdateBorderProperties(ItemStyleBorder border, StylePropertyItem borderColor, StylePropertyItem borderWidth, StylePropertyItem borderDashStyle)
        {
            if (border == null)
            {
                borderColor.SetValue(Color.Transparent);
                borderWidth.SetValue(0);
                borderDashStyle.SetValue(CustomDashStyle.Solid);
            }
            else
            {
                borderColor.SetValue(border.BorderColor);
                borderWidth.SetValue(border.BorderWidth);
                borderDashStyle.SetValue(border.BorderDashStyle);
            }
        }

        private void ResetTextBoxes()
        {
            valueTextBox.Tag = null;
            valueTextBox.Visible = false;

            valueTextBox2.Tag = null;
            valueTextBox2.Visible = false;

            amountSetter.Visible = false;
        }

        private void ClearGroups()
        {
            groups.Clear();
        }

        private void AddGroup(PropertyGroup group)
        {
            groups.Add(group);
        }

        private void UpdateLayout()
        {
            Calculate();
            SetScrollbars();
            panel.Invalidate();
        }

        /// <summary>
        /// Shows the scroll bar only when the laid-out groups are taller than the panel. It returns
        /// early while the panel has no height, for example during early layout.
        /// </summary>
        private void SetScrollbars()
        {
            if (panel.Height <= 0) return;
            bool scrollVisible = scrollBar.Visible;
            if (displayedGroups.Count > 0)
            {
                // Span from the top of the first group to the bottom of the last, for example 40
                // to 700 gives 660. Abs makes it independent of the current scroll offset, which
                // shifts both ends by the same amount.
                int virtualHeight = Math.Abs(displayedGroups.Last().OutlineBounds.Bottom - displayedGroups.First().OutlineBounds.Y);
                if (virtualHeight > panel.Height)
                {
                    scrollBar.Maximum = virtualHeight;
                    // One page equals the visible panel height.
                    scrollBar.LargeChange = panel.Height;
                    scrollBar.SmallChange = 10;
                    scrollBar.Visible = true;
                }
                else
                {
                    // The value is reset before Maximum is lowered so that it never exceeds the
                    // new range.
                    scrollBar.Value = 0;
                    scrollBar.Maximum = 0;
                    scrollBar.Visible = false;
                }
            }
            // Showing or hiding the bar changes the usable width, so layout is recomputed. The
            // recursion stops because visibility no longer changes.
            if (scrollVisible != scrollBar.Visible)
            {
                Calculate();
                panel.Invalidate();
            }
        }

        /// <summary>
        /// Lays out the visible groups top to bottom and rebuilds displayedGroups in drawing order.
        /// This must run after every change to scrolling, collapse state, width or the sub-style.
        /// </summary>
        public void Calculate()
        {

            // On narrow panels the label column gives up space. Example at 100% scale: a panel 250
            // wide gets labels 70 wide, leaving 180 for the editors.
            if (panel.Width < ApplicationRenderer.Scale(300, this))
            {
                labelPartWidth = panel.Width - ApplicationRenderer.Scale(180, this);
            }
            else
            {
                labelPartWidth = fullLabelPartWidth;
            }
            // Starts above the top by the scroll offset, so all bounds are in panel client
            // coordinates and can be compared directly with mouse positions.
            int y = -scrollBar.Value;
            int width = panel.ClientSize.Width;
            // Keeps rows clear of the right-docked scroll bar while it is visible.
            if (scrollBar.Visible) width -= scrollBar.Width;
            displayedGroups = new List<PropertyGroup>();
            foreach (PropertyGroup group in groups)
            {
                CalculateGroup(group, 0, ref y, width);
            }
        }

        /// <summary>
        /// Assigns bounds to a group, its displayable items and its shown subgroups, and advances y
        /// past everything it lays out. Invisible groups take no space and are not added to
        /// displayedGroups.
        /// </summary>
        private void CalculateGroup(PropertyGroup group, int x, ref int y, int width)
        {
            if (group.Visible)
            {
                int buttonDim = ApplicationRenderer.Scale(10, this);
                group.HeaderBounds = new Rectangle(x, y, width, groupHeaderHeight);
                // The expand button is centered vertically in the header.
                group.LeftButtonBounds = new Rectangle(x + ApplicationRenderer.Scale(2, this), y + (groupHeaderHeight - buttonDim) / 2, buttonDim, buttonDim);
                y = y + group.HeaderBounds.Height;
                if (!group.IsCollapsed)
                {
                    foreach (StylePropertyItem item in group.Properties)
                    {
                        // Items that cannot be displayed for the current sub-style take no row.
                        if (item.CanBeDisplayed(editedSubStyle))
                        {
                            item.Bounds = new Rectangle(x, y, width, itemHeight);
                            // Example at 100% with width 400 and labels 120: the editor spans x
                            // 120 to 390 and is inset 3 at the top and bottom. The text box takes
                            // the first 40 pixels, and the visual editor starts at 164 and is 224
                            // wide.
                            item.EditorBounds = new Rectangle(item.Bounds.X + labelPartWidth, item.Bounds.Y + ApplicationRenderer.Scale(3, this),
                                                              width - ApplicationRenderer.Scale(10, this) - (item.Bounds.X + labelPartWidth), item.Bounds.Height - ApplicationRenderer.Scale(6, this));
                            item.TextEditorBounds = new Rectangle(item.EditorBounds.X, item.EditorBounds.Y, ApplicationRenderer.Scale(40, this), item.EditorBounds.Height);
                            item.VisualEditorBounds = new Rectangle(item.TextEditorBounds.Right + ApplicationRenderer.Scale(4, this), item.EditorBounds.Y, item.EditorBounds.Right - item.TextEditorBounds.Right - ApplicationRenderer.Scale(6, this), item.EditorBounds.Height);
                            item.Calculate();
                            y = y + item.Bounds.Height;
                        }
                    }
                }
                // The outline covers the header and the group's own items only. It is set before
                // the subgroups are laid out, so the subgroups get their own outlines.
                group.OutlineBounds = new Rectangle(x, group.HeaderBounds.Y, width, y - group.HeaderBounds.Y);
                displayedGroups.Add(group);
                if (group.SubGroupsDisplayed)
                {
                    foreach (PropertyGroup subGroup in group.SubGroups)
                    {
                        // Subgroups are indented by a fixed 15 logical pixels, not relative to
                        // their parent.
                        CalculateGroup(subGroup, ApplicationRenderer.Scale(15, this), ref y, width);
                    }
                }
            }
        }

        /// <summary>
        /// Hit test in panel coordinates. Only groups that are expanded are searched for items.
        /// </summary>
        private StylePropertyItem GetPropertyAt(Point location)
        {
            foreach (PropertyGroup group in displayedGroups)
            {
                if (group.Visible && group.OutlineBounds.Contains(location) && !group.IsCollapsed)
                {
                    foreach (StylePropertyItem item in group.Properties)
                    {
                        if (item.Bounds.Contains(location)) return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first visible group whose outline contains the point. Outlines do not
        /// overlap because subgroups are laid out after their parent's rows.
        /// </summary>
        private PropertyGroup GetGroupAt(Point location)
        {
            foreach (PropertyGroup group in displayedGroups)
            {
                if (group.Visible && group.OutlineBounds.Contains(location))
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Two text boxes let one row keep the box being typed into while another row shows a hover
        /// value. This returns whichever box is not selected.
        /// </summary>
        private TextBox GetHoverTextBox()
        {
            if (selectedTextBox == valueTextBox)
            {
                return valueTextBox2;
            }
            else
            {
                return valueTextBox;
            }
        }

        private void ScrollBar_Scroll(object sender, ThemedScrollEventArgs e)
        {
            Calculate();
            UpdateControls();
            panel.Invalidate();
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            Calculate();
            UpdateControls();
            panel.Invalidate();
        }

        /// <summary>
        /// Keeps the inline editors aligned with their rows after scrolling changed the bounds.
        /// Editors without a bound item are hidden.
        /// </summary>
        private void UpdateControls()
        {
            StylePropertyItem item = valueTextBox.Tag as StylePropertyItem;
            if (item != null)
            {
                valueTextBox.Bounds = item.TextEditorBounds;
            }
            else
            {
                valueTextBox.Visible = false;
            }
            StylePropertyItem item2 = valueTextBox2.Tag as StylePropertyItem;
            if (item2 != null)
            {
                valueTextBox2.Bounds = item2.TextEditorBounds;
            }
            else
            {
                valueTextBox2.Visible = false;
            }
            StylePropertyItem item3 = amountSetter.Tag as StylePropertyItem;
            if (item3 != null)
            {
                amountSetter.Bounds = item3.VisualEditorBounds;
            }
            else
            {
                amountSetter.Visible = false;
            }
        }

        /// <summary>
        /// Called by property items when the user changes a value. It writes the value into the
        /// edited sub-style and raises EditedStyleChanged, which also recalculates the layout
        /// because some rows depend on the values.
        /// </summary>
        public void NotifyChange(StylePropertyItem property, object value)
        {
            // Skipped while UpdateProperties is loading values, otherwise loading would rewrite
            // the style and raise change events.
            if (updatingProperties) return;
            property.Apply(editedSubStyle, (object)value);
            OnEditedStyleChanged(new StylePropertyEventArgs(property, value));
            panel.Invalidate();
        }

        /// <summary>
        /// Every keystroke is parsed into the bound item. The item decides how invalid text is
        /// handled.
        /// </summary>
        private void ValueTextBox_TextChanged(object sender, EventArgs e)
        {
            SetValue((StylePropertyItem)valueTextBox.Tag, valueTextBox.Text);
        }

        private void ValueTextBox2_TextChanged(object sender, EventArgs e)
        {
            SetValue((StylePropertyItem)valueTextBox2.Tag, valueTextBox2.Text);
        }

        private void SetValue(StylePropertyItem stylePropertyItem, string value)
        {
            stylePropertyItem.SetValueFromString(value);
        }

        private void ValueTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            SetSelectedTextBox(valueTextBox);
        }

        /// <summary>
        /// Clicking a box makes it the editing box. The hover role then passes to the other box on
        /// the next mouse move.
        /// </summary>
        private void SetSelectedTextBox(TextBox textBox)
        {
            selectedTextBox = textBox;
            hoverTextBox = null;
        }

        private void ValueTextBox2_MouseDown(object sender, MouseEventArgs e)
        {
            SetSelectedTextBox(valueTextBox2);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled)
            {
                panel.Invalidate();
            }
            else
            {
                // Hover state is dropped so that no highlight or inline editor stays visible over
                // the grayed-out panel.
                hoverProperty = null;
                hoverGroup = null;
                ResetTextBoxes();
                panel.Invalidate();
            }
        }

        /// <summary>
        /// Converts the slider amount through the item and mirrors the resulting text into
        /// whichever value box shows the same item. The hover box is checked first.
        /// </summary>
        private void AmountSetter_ValueChanged(object sender, EventArgs e)
        {
            if (amountSetter.Tag != null)
            {
                string stringValue = ((StylePropertyItem)amountSetter.Tag).SetAmount(amountSetter.SelectedValue);
                if (hoverTextBox != null && hoverTextBox.Tag == amountSetter.Tag) hoverTextBox.Text = stringValue;
                else if (selectedTextBox != null && selectedTextBox.Tag == amountSetter.Tag) selectedTextBox.Text = stringValue;
            }
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            DrawProperties(e);
        }

        /// <summary>
        /// Paints only groups and rows that intersect the clip rectangle. It relies on the bounds
        /// from the last Calculate call.
        /// </summary>
        private void DrawProperties(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            using (var groupNamesBrush = new SolidBrush(GroupForeColor))
            using (var namesBrush = new SolidBrush(ForeColor))
            using (var nameFont = new Font(Font, FontStyle.Bold))
            using (var stringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
            using (var leftStringFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
            {
                foreach (PropertyGroup group in displayedGroups)
                {
                    if (group.Visible && group.OutlineBounds.IntersectsWith(e.ClipRectangle))
                    {
                        if (hoverGroup == group)
                        {
                            // Both gradient stops are the same color, so this is a flat fill.
                            graphics.FillRectangle(new LinearGradientBrush(group.OutlineBounds,
                                HoverGroupBackColor,
                                HoverGroupBackColor, LinearGradientMode.Horizontal), group.OutlineBounds);
                        }
                        else
                        {
                            graphics.FillRectangle(new LinearGradientBrush(group.OutlineBounds,
                                GroupBackColor,
                                GroupBackColor, LinearGradientMode.Horizontal), group.OutlineBounds);
                        }
                        // A plus is shown while anything can still expand, meaning the group is
                        // collapsed or has hidden subgroups. Otherwise a minus bar is shown.
                        if (group.IsCollapsed || (group.SubGroups.Count > 0 && !group.SubGroupsDisplayed))
                        {
                            graphics.FillPolygon(new SolidBrush(ApplicationRenderer.BasicStyle.ListGroupHeaderForeColor), ShapeLibrary.GetPlusPoints(group.LeftButtonBounds));
                        }
                        else
                        {
                            graphics.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ListGroupHeaderForeColor), new Rectangle(group.LeftButtonBounds.X, group.LeftButtonBounds.Y + group.LeftButtonBounds.Height / 2 - 2, group.LeftButtonBounds.Width, 4));
                        }
                        Rectangle textBounds = new Rectangle(group.LeftButtonBounds.Right + 5, group.HeaderBounds.Y, group.HeaderBounds.Width - group.LeftButtonBounds.Right - 5, group.HeaderBounds.Height);
                        graphics.DrawString(group.Name, nameFont, groupNamesBrush, textBounds, stringFormat);
                        if (!group.IsCollapsed)
                        {
                            var renderer = ApplicationRenderer.GetRenderer(graphics);
                            foreach (StylePropertyItem item in group.Properties)
                            {
                                if (item.Bounds.IntersectsWith(e.ClipRectangle) && item.CanBeDisplayed(editedSubStyle))
                                {
                                    if (item == hoverProperty)
                                    {
                                        renderer.DrawListHover(graphics, item.Bounds);
                                    }
                                    // Labels are clipped to the label column so that long names do
                                    // not run under the editor. The previous clip is restored
                                    // before the item draws its editor.
                                    Region clip = graphics.Clip;
                                    graphics.SetClip(new Rectangle(item.Bounds.X, item.Bounds.Y, labelPartWidth, item.Bounds.Height));
                                    graphics.DrawString(item.Name, Font, namesBrush, item.Bounds, leftStringFormat);
                                    graphics.Clip = clip;
                                    item.Draw(graphics, this);
                                }
                            }
                        }
                    }
                }
                // When disabled, a half-transparent gray layer covers the whole panel.
                if (!Enabled)
                {
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.Gray)), panel.ClientRectangle);
                }
            }
        }

        /// <summary>
        /// While a menu is opening or closing, the click must not change hover state. MouseUp
        /// clears these flags.
        /// </summary>
        private void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (closingContextMenu || openContextMenu)
            {
            }
            else
            {
                hoverProperty = GetPropertyAt(e.Location);
                hoverGroup = GetGroupAt(e.Location);
            }
        }

        /// <summary>
        /// Updates the hover row and group and repaints only what changed, inflated by 2 pixels to
        /// include the edges. For value-setting rows it moves the inline text box and amount setter
        /// onto the row.
        /// </summary>
        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (closingContextMenu || openContextMenu)
            {
            }
            else
            {
                var oldGroup = hoverGroup;
                var oldProperty = hoverProperty;


                StylePropertyItem item = GetPropertyAt(e.Location);
                PropertyGroup group = GetGroupAt(e.Location);

                // The previous item always gets MouseLeave, even when the pointer stays on the
                // same item. MouseMove follows immediately below.
                if (oldProperty != null)
                {
                    oldProperty.MouseLeave(panel);
                }
                if (oldGroup != group)
                {
                    if (oldGroup != null) panel.Invalidate(DrawingUtils.InflateRectangle(oldGroup.OutlineBounds, 2));
                    if (group != null) panel.Invalidate(DrawingUtils.InflateRectangle(group.OutlineBounds, 2));
                }
                else
                {
                    if (oldProperty != null) panel.Invalidate(DrawingUtils.InflateRectangle(oldProperty.Bounds, 2));
                    if (item != null) panel.Invalidate(DrawingUtils.InflateRectangle(item.Bounds, 2));
                }

                if (item != null)
                {
                    item.MouseMove(panel, e.Location);
                }

                if (item != null && item.IsValueSetting)
                {
                    hoverTextBox = GetHoverTextBox();
                    // The row being typed into keeps its selected box, and the hover box is hidden
                    // instead of covering it.
                    if (selectedTextBox != null && selectedTextBox.Visible && selectedTextBox.Tag == item)
                    {
                        hoverTextBox.Visible = false;
                    }
                    else
                    {
                        hoverTextBox.Tag = item;
                        hoverTextBox.Text = item.GetStringValue();
                        hoverTextBox.Bounds = item.TextEditorBounds;
                        hoverTextBox.Visible = true;
                    }

                    amountSetter.Tag = item;
                    amountSetter.Step = item.Step;
                    // The number of decimals shown by the amount setter follows the item's step.
                    amountSetter.Precision = GetPrecision(item.Step);
                    amountSetter.SetValues(item.MinimalValue, item.MaximalValue, item.GetAmountSetterValue());
                    amountSetter.Bounds = item.VisualEditorBounds;
                    amountSetter.Visible = true;
                }
                else if (hoverTextBox != null)
                {
                    hoverTextBox.Visible = false;
                    amountSetter.Visible = false;
                }

                hoverProperty = item;
                hoverGroup = group;
            }
        }

        /// <summary>
        /// Counts the decimals of a step, up to 6. Examples: 0.05 formats as ".05", giving 2; 1
        /// gives "1", giving 0; 0 gives an empty string, giving 0. A float step of 0.01f rounds to
        /// ".01", giving 2.
        /// </summary>
        private int GetPrecision(double number)
        {
            string numberText = number.ToString("#.######", CultureInfo.InvariantCulture);
            if (numberText.IndexOf('.') == -1) return 0;
            else return numberText.Length - numberText.LastIndexOf('.') - 1;
        }

        /// <summary>
        /// The click that ends a menu interaction only resets the flags. Otherwise the click goes
        /// to the hovered row, or toggles the hovered group when it is on the header.
        /// </summary>
        private void Panel_MouseUp(object sender, MouseEventArgs e)
        {
            if (closingContextMenu || openContextMenu)
            {
                closingContextMenu = false;
                openContextMenu = false;
            }
            else if (hoverProperty != null)
            {
                hoverProperty.Click(panel, e.Location);
            }
            else if (hoverGroup != null)
            {
                if (hoverGroup.HeaderBounds.Contains(e.Location))
                {
                    // Groups with subgroups cycle through three states: collapsed, expanded,
                    // expanded with subgroups, then back to collapsed.
                    if (hoverGroup.SubGroups.Count > 0)
                    {
                        if (hoverGroup.IsCollapsed) hoverGroup.IsCollapsed = false;
                        else if (!hoverGroup.SubGroupsDisplayed) hoverGroup.SubGroupsDisplayed = true;
                        else
                        {
                            hoverGroup.SubGroupsDisplayed = false;
                            hoverGroup.IsCollapsed = true;
                        }
                    }
                    else
                    {
                        hoverGroup.IsCollapsed = !hoverGroup.IsCollapsed;
                    }
                    Calculate();
                    panel.Invalidate();
                    // Scroll bars are set after the new layout because the virtual height depends
                    // on it. SetScrollbars recalculates again if the bar's visibility flips.
                    SetScrollbars();
                }
            }
        }

        private void Panel_MouseLeave(object sender, EventArgs e)
        {
            hoverGroup = null;
            hoverProperty = null;
            panel.Invalidate();
            // Stops routing global wheel messages to this control.
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        private void SubStylePanel_Paint(object sender, PaintEventArgs e)
        {
            var gfx = e.Graphics;
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            if (editedSubStyle != null)
            {
                var previousPoints = ShapeLibrary.GetLeftTrianglePoints(previousSubStyleBounds);
                gfx.FillPolygon(Brushes.DimGray, previousPoints);

                var nextPoints = ShapeLibrary.GetRightTrianglePoints(nextSubStyleBounds);
                gfx.FillPolygon(Brushes.DimGray, nextPoints);

                gfx.DrawString(editedSubStyle.Name, subStylePanel.Font, new SolidBrush(subStylePanel.ForeColor), subStyleNameBounds, new StringFormat { LineAlignment = StringAlignment.Center });
            }
        }

        /// <summary>
        /// When the title menu last closed. Used to ignore the click that dismissed it.
        /// </summary>
        private DateTime menuClosedTime;

        /// <summary>
        /// A press within 50 ms of the menu closing is assumed to be the click that closed it, so
        /// it does not arm the following MouseUp.
        /// </summary>
        private void SubStylePanel_MouseDown(object sender, MouseEventArgs e)
        {            
            double totalMilliseconds = DateTime.Now.Subtract(menuClosedTime).TotalMilliseconds;
            if (totalMilliseconds < 50)
            {

            }
            else
            mouseDown = true;
        }

        /// <summary>
        /// Acts only on a release that follows an accepted press on this panel.
        /// </summary>
        private void SubStylePanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (!mouseDown) return;
            mouseDown = false;
            if (editedSubStyle != null)
            {
                if (previousSubStyleBounds.Contains(e.Location))
                {
                    int index = editedStyle.GetIndexOfAlternateStyle(editedSubStyle);
                    // The index is clamped at -1 at the low end and at the last alternate at the
                    // high end; GetAlternateStyle resolves it.
                    index = Math.Max(index - 1, -1);
                    EditSubStyle(editedStyle.GetAlternateStyle(index));
                }
                else if (nextSubStyleBounds.Contains(e.Location))
                {
                    int index = editedStyle.GetIndexOfAlternateStyle(editedSubStyle);
                    index = Math.Min(index + 1, editedStyle.AlternateStyles.Count - 1);
                    EditSubStyle(editedStyle.GetAlternateStyle(index));

                }
                else if (subStyleNameBounds.Contains(e.Location))
                {
                    ShowSubStyleMenu();
                }
            }
        }

        private void EditSubStyle(ItemStyle itemStyle)
        {
            EditedSubStyle = itemStyle;
            UpdateProperties();
            subStylePanel.Invalidate();
        }

        /// <summary>
        /// Builds a new menu each time, listing the base style, every alternate and an "add"
        /// submenu cloned from alternateStyleContextMenu. Each clone forwards its click to the
        /// template item.
        /// </summary>
        private void ShowSubStyleMenu()
        {
            var contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = localizer;
            var baseStyleItem = contextMenu.AddItem("BaseStyle");
            baseStyleItem.Tag = editedStyle;
            baseStyleItem.Click += SubStyleMenuItem_Click;
            foreach (var itemStyle in editedStyle.AlternateStyles)
            {
                var item = new Item(itemStyle.Name);
                item.Tag = itemStyle;
                item.Click += SubStyleMenuItem_Click;
                contextMenu.AddItem(item);
            }
            contextMenu.AddItem(new SeparatorItem());
            var addAlternateStyleItem = new Item("AddAlternateStyle");
            contextMenu.AddItem(addAlternateStyleItem);
            foreach (var menuItem in alternateStyleContextMenu.Menu.Items)
            {
                var item = new Item(menuItem.Name, menuItem.LocalizationKey, null);
                item.Tag = menuItem.Tag;
                // The captured template item runs its own handler, so the derivation logic lives
                // in one place.
                item.Click += (sender, e) => { menuItem.PerformClick(contextMenu); };
                addAlternateStyleItem.AddItem(item);
            }
            contextMenu.ShowMenu(subStylePanel, new Point(subStyleNameBounds.X, subStylePanel.Height), true, MenuDirection.Bottom, false);
            // The Closed handler is attached after ShowMenu, so the timestamp is recorded when
            // this menu closes.
            contextMenu.Closed += ContextMenu_Closed;
        }

        private void ContextMenu_Closed(object sender, EventArgs e)
        {
            closingContextMenu = false;
            menuClosedTime = DateTime.Now;
        }

        private void ContextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
            {
                closingContextMenu = true;
            }
        }

        private void SubStyleMenuItem_Click(object sender, EventArgs e)
        {
            Item item = sender as Item;
            if (item != null)
            {
                ItemStyle itemStyle = item.Tag as ItemStyle;
                if (itemStyle != null)
                {
                    EditedSubStyle = itemStyle;
                    subStylePanel.Invalidate();
                    UpdateProperties();
                }
            }
        }

        private void Panel_Resize(object sender, EventArgs e)
        {
            Calculate();
            SetScrollbars();
            panel.Invalidate();
        }

        private void SubStylePanel_Resize(object sender, EventArgs e)
        {
            CalculateTitlePanelLayout();
        }

        /// <summary>
        /// Lays out the title bar: two arrow buttons of 12 logical pixels followed by the name. The
        /// bar height is the larger of the font height and the button size, plus 6 pixels of
        /// spacing.
        /// </summary>
        private void CalculateTitlePanelLayout()
        {
            int dim = ApplicationRenderer.Scale(12, this);
            int dist = ApplicationRenderer.Scale(6, this);
            subStylePanel.Height = Math.Max((int)subStylePanel.Font.GetHeight(this.DeviceDpi), dim) + dist;
            previousSubStyleBounds = new Rectangle(ApplicationRenderer.Scale(5, this), (subStylePanel.Height - dim) / 2, dim, dim);
            nextSubStyleBounds = new Rectangle(previousSubStyleBounds.Right + ApplicationRenderer.Scale(3, this), (subStylePanel.Height - dim) / 2, dim, dim);
            subStyleNameBounds = new Rectangle(nextSubStyleBounds.Right + ApplicationRenderer.Scale(5, this), 0, subStylePanel.ClientSize.Width - nextSubStyleBounds.Width - ApplicationRenderer.Scale(5, this), subStylePanel.ClientSize.Height);
        }

        private void SubStylePanel_MouseMove(object sender, MouseEventArgs e)
        {
            int oldHoverButton = subStyleHoverButton;
            if (previousSubStyleBounds.Contains(e.Location))
            {
                subStyleHoverButton = 1;
            }
            else if (nextSubStyleBounds.Contains(e.Location))
            {
                subStyleHoverButton = 2;
            }
            else if (subStyleNameBounds.Contains(e.Location))
            {
                subStyleHoverButton = 0;
            }
            else
            {
                subStyleHoverButton = -1;
            }
            if (oldHoverButton != subStyleHoverButton) subStylePanel.Invalidate();
        }

        private void SubStylePanel_MouseLeave(object sender, EventArgs e)
        {
            subStyleHoverButton = -1;
            subStylePanel.Invalidate();
        }

        public void UpdateAll()
        {
            UpdateProperties();
        }

        public void NotifyOpenContextMenu()
        {
            openContextMenu = true;
        }

        /// <summary>
        /// An unconfirmed close (the menu was dismissed) makes the next panel MouseUp a no-op.
        /// </summary>
        public void NotifyClosingContextMenu(bool unconfirmed)
        {
            openContextMenu = false;
            if (unconfirmed) closingContextMenu = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            closingContextMenu = false;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get
            {
                // The localization key differs from the class name and must match the resource
                // entries.
                return "StylesPropertiesEditor";
            }
        }

        /// <summary>
        /// Called by the global scroll filter. Each notch moves five small changes, which is 50
        /// pixels, clamped between 0 and Maximum minus LargeChange so that the last page stays
        /// full.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                scrollBar.Value = Math.Min(scrollBar.Value + scrollBar.SmallChange * 5, scrollBar.Maximum - scrollBar.LargeChange);
            }
            else
            {
                scrollBar.Value = Math.Max(scrollBar.Value - scrollBar.SmallChange * 5, 0);
            }
        }

        private void Panel_MouseEnter(object sender, EventArgs e)
        {
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        private void ValueTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            SetHoverPropertyAndGroup(valueTextBox.Tag as StylePropertyItem);
        }

        /// <summary>
        /// Keeps the row highlighted while the pointer is over one of its inline editors. It
        /// mirrors the invalidation logic of Panel_MouseMove.
        /// </summary>
        private void SetHoverPropertyAndGroup(StylePropertyItem stylePropertyItem)
        {
            var oldGroup = hoverGroup;
            var oldProperty = hoverProperty;

            hoverProperty = stylePropertyItem;
            hoverGroup = stylePropertyItem?.Group;

            if (oldProperty != null)
            {
                oldProperty.MouseLeave(panel);
            }

            if (oldGroup != hoverGroup)
            {
                if (oldGroup != null) panel.Invalidate(DrawingUtils.InflateRectangle(oldGroup.OutlineBounds, 2));
                if (hoverGroup != null) panel.Invalidate(DrawingUtils.InflateRectangle(hoverGroup.OutlineBounds, 2));
            }
            else
            {
                if (oldProperty != null) panel.Invalidate(DrawingUtils.InflateRectangle(oldProperty.Bounds, 2));
                if (hoverProperty != null) panel.Invalidate(DrawingUtils.InflateRectangle(hoverProperty.Bounds, 2));
            }
        }

        private void ValueTextBox2_MouseMove(object sender, MouseEventArgs e)
        {
            SetHoverPropertyAndGroup(valueTextBox2.Tag as StylePropertyItem);
        }

        private void AmountSetter_MouseMove(object sender, MouseEventArgs e)
        {
            SetHoverPropertyAndGroup(amountSetter.Tag as StylePropertyItem);
        }

        private void SameStyleAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
            });
        }

        /// <summary>
        /// Asks the user for a name and gives up on cancel (null). Otherwise it copies the current
        /// sub-style, clears the copy's own alternates so no nesting occurs, applies the
        /// modification, adds the copy to the base style and switches the editor to it.
        /// </summary>
        private ItemStyle AddNewAlternateStyle(Action<ItemStyle> modificationAction)
        {
            string newAlternateStyleName = InputForm.ShowLocalizedInputBox(this, this, "NewAlternateStyle", "NewAlternateStyleName", "Alternate");
            if (newAlternateStyleName != null)
            {
                var newStyle = new ItemStyle(editedSubStyle);
                newStyle.Name = newAlternateStyleName;
                newStyle.ClearAlternateStyles();
                modificationAction(newStyle);
                editedStyle.AddAlternateStyle(newStyle);
                EditSubStyle(newStyle);
                OnAlternateStyleAdded(new StyleEventArgs(newStyle));
                return newStyle;
            }
            return null;
        }

        /// <summary>
        /// Lightens the fill and border by 0.3. Text colors that end up too close to the new border
        /// color are inverted so they stay readable. A missing background or border is created
        /// first.
        /// </summary>
        private void LighterStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.LighterColor(x, 0.3)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.LighterColor(style.Border.BorderColor, 0.3);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TextStyle.Color)) style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.NameStyle.Color)) style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StereotypeTextStyle.Color)) style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TaggedValueTextStyle.Color)) style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.PartHeaderTextStyle.Color)) style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StrongTextStyle.Color)) style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        private void DarkerStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.DarkerColor(x, 0.3)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.DarkerColor(style.Border.BorderColor, 0.3);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TextStyle.Color)) style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.NameStyle.Color)) style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StereotypeTextStyle.Color)) style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TaggedValueTextStyle.Color)) style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.PartHeaderTextStyle.Color)) style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StrongTextStyle.Color)) style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        /// <summary>
        /// Only fill and border become gray. Text colors are kept as they are.
        /// </summary>
        private void GrayscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.GrayScaleColor(x)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.GrayScaleColor(style.Border.BorderColor);
            });
        }

        /// <summary>
        /// Inverts the brightness of every color, including all six text styles, without any
        /// contrast check.
        /// </summary>
        private void InvertedBrightnessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.InvertBrightness(x)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.InvertBrightness(style.Border.BorderColor);
                style.TextStyle.Color = DrawingUtils.InvertBrightness(style.TextStyle.Color);
                style.NameStyle.Color = DrawingUtils.InvertBrightness(style.NameStyle.Color);
                style.StereotypeTextStyle.Color = DrawingUtils.InvertBrightness(style.StereotypeTextStyle.Color);
                style.TaggedValueTextStyle.Color = DrawingUtils.InvertBrightness(style.TaggedValueTextStyle.Color);
                style.PartHeaderTextStyle.Color = DrawingUtils.InvertBrightness(style.PartHeaderTextStyle.Color);
                style.StrongTextStyle.Color = DrawingUtils.InvertBrightness(style.StrongTextStyle.Color);
            });
        }

        /// <summary>
        /// The background becomes a single color equal to the border color. Text with low contrast
        /// to it is inverted.
        /// </summary>
        private void FillByBorderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Background.Colors = new List<Color>(new Color[] { style.Border.BorderColor });
                style.Border.BorderColor = style.Border.BorderColor;
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TextStyle.Color)) style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.NameStyle.Color)) style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StereotypeTextStyle.Color)) style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TaggedValueTextStyle.Color)) style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.PartHeaderTextStyle.Color)) style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StrongTextStyle.Color)) style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        /// <summary>
        /// Rotates the hue of the fill and border only.
        /// </summary>
        private void ComplementaryColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.ComplementaryHue(x)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.ComplementaryHue(style.Border.BorderColor);
            });
        }

        private void InvertedColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.InvertColor(x)).ToList();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Border.BorderColor = DrawingUtils.InvertColor(style.Border.BorderColor);
                style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        /// <summary>
        /// Fill and border are mapped to white shades, computed against all current fill and border
        /// colors. Text is forced to black.
        /// </summary>
        private void WhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.GetWhiteShadeColor(x, style.Background.Colors.Union(new Color[] { style.Border.BorderColor }).ToList())).ToList();
                style.Border.BorderColor = DrawingUtils.GetWhiteShadeColor(style.Border.BorderColor, style.Background.Colors);
                style.TextStyle.Color = Color.Black;
                style.NameStyle.Color = Color.Black;
                style.StereotypeTextStyle.Color = Color.Black;
                style.TaggedValueTextStyle.Color = Color.Black;
                style.PartHeaderTextStyle.Color = Color.Black;
                style.StrongTextStyle.Color = Color.Black;
            });
        }

        /// <summary>
        /// Dark counterpart of the white style: black shades for fill and border, white text.
        /// </summary>
        private void BlackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.GetBlackShadeColor(x, style.Background.Colors.Union(new Color[] { style.Border.BorderColor }).ToList())).ToList();
                style.Border.BorderColor = DrawingUtils.GetBlackShadeColor(style.Border.BorderColor, style.Background.Colors);
                style.TextStyle.Color = Color.White;
                style.NameStyle.Color = Color.White;
                style.StereotypeTextStyle.Color = Color.White;
                style.TaggedValueTextStyle.Color = Color.White;
                style.PartHeaderTextStyle.Color = Color.White;
                style.StrongTextStyle.Color = Color.White;
            });
        }

        /// <summary>
        /// Same as the lighter style with a factor of 0.6 instead of 0.3.
        /// </summary>
        private void MuchLighterStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.LighterColor(x, 0.6)).ToList();
                style.Border.BorderColor = DrawingUtils.LighterColor(style.Border.BorderColor, 0.6);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TextStyle.Color)) style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.NameStyle.Color)) style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StereotypeTextStyle.Color)) style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TaggedValueTextStyle.Color)) style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.PartHeaderTextStyle.Color)) style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StrongTextStyle.Color)) style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        /// <summary>
        /// Same as the darker style with a factor of 0.6 instead of 0.3.
        /// </summary>
        private void MuchDarkerStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewAlternateStyle((style) =>
            {
                if (style.Background == null) style.Background = new ItemStyleBackground();
                if (style.Border == null) style.Border = new ItemStyleBorder();
                style.Background.Colors = style.Background.Colors.Select(x => DrawingUtils.DarkerColor(x, 0.6)).ToList();
                style.Border.BorderColor = DrawingUtils.DarkerColor(style.Border.BorderColor, 0.6);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TextStyle.Color)) style.TextStyle.Color = DrawingUtils.InvertColor(style.TextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.NameStyle.Color)) style.NameStyle.Color = DrawingUtils.InvertColor(style.NameStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StereotypeTextStyle.Color)) style.StereotypeTextStyle.Color = DrawingUtils.InvertColor(style.StereotypeTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.TaggedValueTextStyle.Color)) style.TaggedValueTextStyle.Color = DrawingUtils.InvertColor(style.TaggedValueTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.PartHeaderTextStyle.Color)) style.PartHeaderTextStyle.Color = DrawingUtils.InvertColor(style.PartHeaderTextStyle.Color);
                if (DrawingUtils.IsSmallContrastBetween(style.Border.BorderColor, style.StrongTextStyle.Color)) style.StrongTextStyle.Color = DrawingUtils.InvertColor(style.StrongTextStyle.Color);
            });
        }

        public void RegisterDropDown(ToolStripDropDown dropDown)
        {
            dropDowns.Add(dropDown);
        }

        public void RegisterDropDown(BetterContextMenu contextMenu)
        {
            contextMenus.Add(contextMenu);
        }

        /// <summary>
        /// Only the registered ToolStripDropDowns are disposed here; the context menu list is only
        /// emptied. Both lists are cleared, so a repeated call does nothing.
        /// </summary>
        public void DisposeOldDropDowns()
        {
            foreach (var dropDown in dropDowns) dropDown.Dispose();
            dropDowns.Clear();
            contextMenus.Clear();
        }

        /// <summary>
        /// After a DPI change, sizes and fonts are rescaled before the layout that depends on them
        /// is recomputed.
        /// </summary>
#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            SetDimensions();
            SetValueFont();
            Calculate();
            CalculateTitlePanelLayout();
        }
#endif
    }
}
