/*
 * Hosts a graphic editing dialog with a toolbox of drawing and field tools, the GraphicsEditor
 * canvas, a properties panel, a command toolbar and a zoom control in the status strip. Every edit
 * from the toolbar or the panel becomes a Command passed to graphicEditor.ExecuteCommand, acting
 * on SelectedElements or ActiveElement. When the canvas selection changes, BindSettingsPanel
 * copies the active element into the panel while bindingSettings is set, and the change handlers
 * return early during that time; most of them also require their control to hold focus. Saving
 * writes to the graphic's file or to a path picked in a dialog, and FormClosing prompts when the
 * editor reports changes that were not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Resources.Properties;
using ElleRen.Dialogs.GraphicsEditor.Tools;
using ElleRen.Core;
using GarreTix.Localization;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Dialogs.CommonFileSaveDialog;
using RenneTo.Svg;
using ElleRen.Svg;
using GarreTix.Common.Commands;
using GarreTix.Controls.ColorCombo;
using ElleRen.Core.Commands;
using GarreTix.Controls.FormattedTextBox.Commands;
using SetBackgroundColorCommand = ElleRen.Core.CustomGraphics.Commands.SetBackgroundColorCommand;
using SetBoundsCommand = ElleRen.Core.CustomGraphics.Commands.SetBoundsCommand;
using GroupCommand = ElleRen.Core.CustomGraphics.Commands.GroupCommand;
using UngroupCommand = ElleRen.Core.CustomGraphics.Commands.UngroupCommand;

namespace ElleRen.Dialogs.GraphicsEditor
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class GraphicsEditorForm : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// Created in code by InitializeToolbar rather than by the designer, and docked to the top
        /// of the form.
        /// </summary>
        private BetterToolbar mainToolbar;

        private Item saveButton;
        private Item saveAndCloseButton;
        private Item importButton;
        private Item undoButton;
        private Item redoButton;
        private Item convertToPathButton;
        private Item groupButton;
        private Item ungroupButton;
        private Item combineButton;
        private Item forwardOneButton;
        private Item backOneButton;
        private Item bringToFrontButton;
        private Item sendToBackButton;

        /// <summary>
        /// Hosted in the status strip by InitializeCustomControls; its zoom is kept in step with
        /// graphicEditor.DrawSettings.Zoom by zoomControl_Zoomed and graphicEditor_ZoomChanged.
        /// </summary>
        private GarreTix.Controls.ZoomControl.ZoomControl zoomControl;
        /// <summary>
        /// Set only by saveAndCloseButton_Click after a successful save, so that
        /// GraphicsEditorForm_FormClosing does not ask again about changes that were just written.
        /// </summary>
        private bool changesSaved = false;

        /// <summary>
        /// Reads straight through to the editor, so it reflects whichever Graphic the constructors
        /// last assigned.
        /// </summary>
        public Graphic Graphic { get { return graphicEditor.Graphic; } }

        public GraphicsEditorForm()
        {
            // InitializeComponent must run first, because every later step uses the
            // designer-created controls such as graphicEditor, statusStrip and the combo boxes.
            InitializeComponent();
            InitializeScalingAndTheme();

            // Starts with an empty graphic; the overloaded constructor replaces it after this one
            // has finished.
            graphicEditor.Graphic = new Graphic();

            // These strings are what SetBorderWidth parses, so each preset maps to a width of 0 to
            // 5.
            borderWidthComboBox.AddItems(new string[] { "0", "1", "2", "3", "4", "5" });
            // The selector list mixes entries with a leading "#" and plain names; the chosen text
            // is copied as is into the element's StyleSelector by SetSelector.
            selectorComboBox.AddItems(new string[] { "#BorderFill", "#NoFill", "Alternate",
                "ColorCode1", "ColorCode2", "ColorCode3", "ColorCode4", "ColorCode5", "ColorCode6", "ColorCode7",
                "Black", "White", "Red", "Green", "Blue", "Yellow", "Magenta", "Cyan"
            });

            // Both steps add controls at run time: the zoom control goes into the status strip and
            // the toolbar into the form's Controls.
            InitializeCustomControls();
            InitializeToolbar();
        }

        /// <summary>
        /// Chains to the parameterless constructor so all controls and the toolbar exist, then
        /// swaps in the caller's graphic for the empty one.
        /// </summary>
        public GraphicsEditorForm(Graphic graphic) : this()
        {
            graphicEditor.Graphic = graphic;
        }

        private void InitializeCustomControls()
        {
            // The zoom control is wrapped in a ToolStripControlHost because a StatusStrip only
            // holds ToolStripItems; right alignment with a fixed 200 pixel width keeps it after
            // the spring label that fills the rest of the strip.
            zoomControl = new GarreTix.Controls.ZoomControl.ZoomControl();
            var zoomControlHost = new ToolStripControlHost(zoomControl);
            zoomControlHost.Alignment = ToolStripItemAlignment.Right;
            zoomControlHost.Width = 200;
            zoomControlHost.AutoSize = false;
            statusStrip.Items.Add(zoomControlHost);

            zoomControl.Zoomed += zoomControl_Zoomed;
        }

        private void InitializeToolbar()
        {
            // The form's localizer is handed to the toolbar, which is given plain keys such as
            // "Undo" and "Group" as button names.
            SpecializedLocalizer loc = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = loc;

            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);

            // The final argument is true only for SaveAndClose and Import and false for every
            // other button.
            saveAndCloseButton = mainToolbar.AddButton("SaveAndClose", SvgIcon.FromBytes(Resources.Save1), saveAndCloseButton_Click, true);
            importButton = mainToolbar.AddButton("Import", SvgIcon.FromBytes(Resources.Right1), importButton_Click, true);

            mainToolbar.AddSeparator();
            undoButton = mainToolbar.AddButton("Undo", SvgIcon.FromBytes(Resources.Undo1), undoButton_Click, false);
            redoButton = mainToolbar.AddButton("Redo", SvgIcon.FromBytes(Resources.Redo1), redoButton_Click, false);

            mainToolbar.AddSeparator();
            // The only button whose icon is passed directly, without SvgIcon.FromBytes.
            convertToPathButton = mainToolbar.AddButton("ConvertToPath", Resources.ConvertToPath16, convertToPathButton_Click, false);
            groupButton = mainToolbar.AddButton("Group", SvgIcon.FromBytes(Resources.GroupElements), groupButton_Click, false);
            ungroupButton = mainToolbar.AddButton("Ungroup", SvgIcon.FromBytes(Resources.UngroupElements), ungroupButton_Click, false);
            combineButton = mainToolbar.AddButton("Combine", SvgIcon.FromBytes(Resources.Combine1), combineButton_Click, false);

            mainToolbar.AddSeparator();
            forwardOneButton = mainToolbar.AddButton("ForwardOne", SvgIcon.FromBytes(Resources.ForwardOne1), forwardOneButton_Click, false);
            backOneButton = mainToolbar.AddButton("BackOne", SvgIcon.FromBytes(Resources.BackOne1), backOneButton_Click, false);

            mainToolbar.AddSeparator();
            bringToFrontButton = mainToolbar.AddButton("BringToFront", SvgIcon.FromBytes(Resources.BringToFront1), bringToFrontButton_Click, false);
            sendToBackButton = mainToolbar.AddButton("SendToBack", SvgIcon.FromBytes(Resources.SendToBack1), sendToBackButton_Click, false);
        }

        /// <summary>
        /// The toolbox groups are built on Load rather than in the constructor.
        /// </summary>
        private void ShapeEditorForm_Load(object sender, EventArgs e)
        {
            InitializeToolbox();
        }

        /// <summary>
        /// The feature check runs on every activation, not just the first.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.GraphicsEditor))
            {
                // The form is disabled at once so no input reaches it, and Close is posted with
                // BeginInvoke so it runs after the activation handling has returned instead of
                // inside it.
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            Close();
        }

        /// <summary>
        /// Groups are cleared before adding, so running this again rebuilds the toolbox rather than
        /// duplicating it; Common comes before Fields, and "Selection" is named the default button
        /// before its button is checked.
        /// </summary>
        private void InitializeToolbox()
        {
            mainToolbox.ApplyStyle();
            mainToolbox.DefaultButtonName = "Selection";
            mainToolbox.ClearGroups();
            mainToolbox.AddGroup(GetMainToolGroup());
            mainToolbox.AddGroup(GetFieldsToolGroup());
            mainToolbox.CheckAllButtonsWithName("Selection", false);
        }

        /// <summary>
        /// Each button's name and localized title come from the "Toolbox" section of this form's
        /// localization, and its tool is a FieldTool bound to graphicEditor with the field name it
        /// places.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetFieldsToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(
                    LocalizedFormName, "Toolbox");

            var fieldsGroup = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("Fields");
            fieldsGroup.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Fields");
            fieldsGroup.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.IconAndName;
            fieldsGroup.Visible = true;

            // The first two field names carry a "::" prefix, unlike the other entries in this
            // group.
            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "FieldArea", loc.Get("FieldArea", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "::FieldArea")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "ContainerArea", loc.Get("ContainerArea", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "::ContainerArea")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Name", loc.Get("Name", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "Name")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "CustomProperty", loc.Get("CustomProperty", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "CustomProperty")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Stereotypes", loc.Get("Stereotypes", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "Stereotypes")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "TaggedValues", loc.Get("TaggedValues", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "TaggedValues")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Attributes", loc.Get("Attributes", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "Attributes")));

            // This button is named "Operation" while its localized title key and field name are
            // "Operations"; a lookup by button name must use "Operation".
            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Operation", loc.Get("Operations", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "Operations")));

            fieldsGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "TemplateParameters", loc.Get("TemplateParameters", true),
                SvgIcon.FromBytes(Resources.GenericRectangularElement),
                new FieldTool(graphicEditor, "TemplateParameters")));

            return fieldsGroup;
        }

        /// <summary>
        /// Builds the drawing tools, each constructed with graphicEditor; "Selection" is listed
        /// first and is the name InitializeToolbox checks and uses as the default button.
        /// </summary>
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup GetMainToolGroup()
        {
            GarreTix.Localization.SpecializedLocalizer loc =
                GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(
                    LocalizedFormName, "Toolbox");

            var commonGroup = new GarreTix.Controls.ExpanderToolbar.ExpanderGroup("Common");
            commonGroup.Title = GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "Common");
            commonGroup.Style = GarreTix.Controls.ExpanderToolbar.ButtonListStyle.IconAndName;
            commonGroup.Visible = true;

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Selection", loc.Get("Selection", true),
                SvgIcon.FromBytes(Resources.Selection),
                new SelectionTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Polyline", loc.Get("Polyline", true),
                SvgIcon.FromBytes(Resources.Connector),
                new PolylineTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Line", loc.Get("Line", true),
                SvgIcon.FromBytes(Resources.Line),
                new LineTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Polygon", loc.Get("Polygon", true),
                SvgIcon.FromBytes(Resources.Polygon),
                new PolygonTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Rectangle", loc.Get("Rectangle", true),
                SvgIcon.FromBytes(Resources.Rectangle),
                new RectangleTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Ellipse", loc.Get("Ellipse", true),
                SvgIcon.FromBytes(Resources.Ellipse),
                new EllipseTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "Text", loc.Get("Text", true),
                SvgIcon.FromBytes(Resources.Text),
                new TextTool(graphicEditor)));

            commonGroup.AddButton(new GarreTix.Controls.ExpanderToolbar.Button(
                "ArtText", loc.Get("ArtText", true),
                SvgIcon.FromBytes(Resources.ArtisticText),
                new ArtTextTool(graphicEditor)));

            return commonGroup;
        }

        public override string LocalizedFormName
        {
            // Serves as the section name for the toolbox localization lookups in GetMainToolGroup
            // and GetFieldsToolGroup.
            get { return "GraphicsEditor"; }
        }

        private void mainToolbox_ButtonClick(object sender, GarreTix.Controls.ExpanderToolbar.ButtonEventArgs e)
        {
            // The tool stored on the clicked button becomes the editor's active tool; it is first
            // told which toolbar it belongs to and whether the button is locked.
            var tool = e.Button.Tool as GraphicTool;
            tool.Toolbar = mainToolbox;
            tool.IsLocked = e.Button.Locked;
            // Polygon tools are always locked, whatever the button's lock state.
            if (tool is PolygonTool)
            {
                tool.IsLocked = true;
            }
            graphicEditor.ActiveTool = tool;
        }

        private void undoButton_Click(object sender, EventArgs e)
        {
            graphicEditor.Undo();
        }

        private void redoButton_Click(object sender, EventArgs e)
        {
            graphicEditor.Redo();
        }

        /// <summary>
        /// A graphic without a Filename needs a path from the save dialog; if the dialog is not
        /// confirmed the method returns without saving, setting DialogResult or closing.
        /// </summary>
        private void saveAndCloseButton_Click(object sender, EventArgs e)
        {
            GarreTixPath filePath;
            if (Graphic.Filename == null)
            {
                SpecializedLocalizer loc = Localizer.Instance.GetLocalizer(this);
                using (SimpleSaveDialog saveDialog = new SimpleSaveDialog(ApplicationProfileFileKind.Graphics))
                {
                    saveDialog.DefaultFileExtension = Graphic.DefaultFileExtension;
                    saveDialog.SetCustomTitleAndDescription(loc.Get("SaveNewGraphicDialog.Title", true), loc.Get("SaveNewGraphicDialog.Message", true));
                    if (saveDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        filePath = saveDialog.FilePath;
                    }
                    else return;
                }
            }
            else
            {
                filePath = Graphic.Filename;
            }

            // Saving happens before changesSaved and DialogResult are set, so the close that
            // follows skips the unsaved changes prompt and the caller sees OK.
            Graphic.Save(filePath);
            changesSaved = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void convertToPathButton_Click(object sender, EventArgs e)
        {
            // One ConvertToPathCommand per selected element, all wrapped in one CombinedCommand
            // named "ConvertToPath" and executed once; with nothing selected the combined command
            // holds an empty list.
            List<Command> commands = new List<Command>();
            foreach (var element in graphicEditor.SelectedElements)
            {
                ConvertToPathCommand command = new ConvertToPathCommand(this.Graphic, element);
                commands.Add(command);
            }

            graphicEditor.ExecuteCommand(new CombinedCommand("ConvertToPath", commands));
            // The selection is cleared after the conversion.
            graphicEditor.ClearSelection();
        }

        /// <summary>
        /// Fires on every selection change; BindSettingsPanel receives the active element, which is
        /// null when nothing is active.
        /// </summary>
        private void shapeEditor_SelectionChanged(object sender, EventArgs e)
        {
            BindSettingsPanel(graphicEditor.ActiveElement);
        }

        /// <summary>
        /// True only while BindSettingsPanel writes to the panel controls. Those writes raise
        /// TextChanged, CheckedChanged and similar events, and each handler that reaches a command
        /// returns early while this is set.
        /// </summary>
        private bool bindingSettings = false;

        /// <summary>
        /// With no element, the group box is disabled and the coordinate, selector and field name
        /// boxes are emptied and the auto size boxes unchecked; the style checkboxes, colors,
        /// border width and transparency keep their last values.
        /// </summary>
        private void BindSettingsPanel(GraphicElement shapeElement)
        {
            bindingSettings = true;
            if (shapeElement is null)
            {
                propertiesGroupBox.Enabled = false;
                xTextBox.Text = "";
                yTextBox.Text = "";
                widthTextBox.Text = "";
                heightTextBox.Text = "";
                selectorComboBox.Text = "";
                fieldNameTextBox.Text = "";
                autoWidthCheckBox.Checked = false;
                autoHeightCheckBox.Checked = false;
            }
            else
            {
                propertiesGroupBox.Enabled = true;
                // Bounds are written through ToString, so the text follows the current culture's
                // number format, and the bounds handlers parse it back.
                xTextBox.Text = shapeElement.Bounds.X.ToString();
                yTextBox.Text = shapeElement.Bounds.Y.ToString();
                widthTextBox.Text = shapeElement.Bounds.Width.ToString();
                heightTextBox.Text = shapeElement.Bounds.Height.ToString();
                // Only a FieldElement enables the field name box; for other elements the box is
                // disabled but its text is left as it was.
                if (shapeElement is FieldElement fieldElement)
                {
                    fieldNameTextBox.Text = fieldElement.FieldName;
                    fieldNameTextBox.Enabled = true;
                }
                else
                {
                    fieldNameTextBox.Enabled = false;
                }
                selectorComboBox.Text = shapeElement.StyleSelector;
                autoWidthCheckBox.Checked = shapeElement.AutoWidth;
                autoHeightCheckBox.Checked = shapeElement.AutoHeight;
                // Because the checkbox handlers return while bindingSettings is set, these
                // assignments do not recompute customStylePanel.Enabled.
                useSystemStyleCheckBox.Checked = shapeElement.UseSystemStyle;
                overrideBorderStyleCheckBox.Checked = shapeElement.OverrideBorder;
                overrideBackgroundStyleCheckBox.Checked = shapeElement.OverrideBackground;
                backgroundColorComboBox.SelectedColor = shapeElement.BackgroundColor.Color;
                borderColorComboBox.SelectedColor = shapeElement.BorderColor.Color;
                borderWidthComboBox.Text = shapeElement.BorderWidth.ToString();
                // The track bar range is 0 to 255, set in the designer, and assigning a Value
                // outside that range throws ArgumentOutOfRangeException.
                transparencyTrackBar.Value = shapeElement.Transparency;
            }
            bindingSettings = false;
        }

        private void combineButton_Click(object sender, EventArgs e)
        {
            // The command receives the whole selection; after it runs, the element it created
            // becomes the selection.
            CombineCommand command = new CombineCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);

            graphicEditor.Select(command.CreatedElement);
        }

        private void xTextBox_TextChanged(object sender, EventArgs e)
        {
            // The focus check lets only typing by the user issue a command; Text set by code while
            // the box is not focused is ignored here.
            if (xTextBox.Focused)
                SetBoundsBySettingsPanel();
        }

        /// <summary>
        /// Issues a SetBoundsCommand on each edit that reaches it, so typing "120" into X runs
        /// three commands, for "1", "12" and "120".
        /// </summary>
        private void SetBoundsBySettingsPanel()
        {
            if (bindingSettings) return;
            if (graphicEditor.ActiveElement != null)
            {
                // All four boxes are read on each call, with the active element's current bound
                // passed as the second argument of each ParseFloat call; the rectangle is then
                // rebuilt from the four values.
                float x = GarreTix.Common.Utils.Parsers.ParseFloat(xTextBox.Text, graphicEditor.ActiveElement.Bounds.X);
                float y = GarreTix.Common.Utils.Parsers.ParseFloat(yTextBox.Text, graphicEditor.ActiveElement.Bounds.Y);
                float width = GarreTix.Common.Utils.Parsers.ParseFloat(widthTextBox.Text, graphicEditor.ActiveElement.Bounds.Width);
                float height = GarreTix.Common.Utils.Parsers.ParseFloat(heightTextBox.Text, graphicEditor.ActiveElement.Bounds.Height);

                SetBoundsCommand command = new SetBoundsCommand(graphicEditor.ActiveElement, new System.Drawing.RectangleF(x, y, width, height));
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void yTextBox_TextChanged(object sender, EventArgs e)
        {
            if (yTextBox.Focused)
                SetBoundsBySettingsPanel();
        }

        private void widthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (widthTextBox.Focused)
                SetBoundsBySettingsPanel();
        }

        private void heightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (heightTextBox.Focused)
                SetBoundsBySettingsPanel();
        }

        /// <summary>
        /// A command is executed only when the box state differs from the element's AutoWidth, so a
        /// change that matches the element issues nothing.
        /// </summary>
        private void autoWidthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            if (graphicEditor.ActiveElement != null && graphicEditor.ActiveElement.AutoWidth != autoWidthCheckBox.Checked)
            {
                SetAutoWidthCommand command = new SetAutoWidthCommand(graphicEditor.ActiveElement, autoWidthCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// Same rule as the width handler: no command when the element's AutoHeight already matches
        /// the box.
        /// </summary>
        private void autoHeightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            if (graphicEditor.ActiveElement != null && graphicEditor.ActiveElement.AutoHeight != autoHeightCheckBox.Checked)
            {
                SetAutoHeightCommand command = new SetAutoHeightCommand(graphicEditor.ActiveElement, autoHeightCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void ungroupButton_Click(object sender, EventArgs e)
        {
            // Only selected elements that are GraphicElementGroup are collected; other selected
            // elements are left alone.
            List<GraphicElementGroup> groups = new List<GraphicElementGroup>();
            foreach (var element in graphicEditor.SelectedElements)
            {
                if (element is GraphicElementGroup group)
                {
                    groups.Add(group);
                }
            }

            // With no groups selected nothing runs and the selection stays; otherwise each group
            // gets an UngroupCommand, all executed as one CombinedCommand named "Ungroup", and the
            // selection is cleared.
            if (groups.Count > 0)
            {
                List<Command> commands = new List<Command>();
                foreach (var group in groups)
                {
                    commands.Add(new UngroupCommand(this.Graphic, group));
                }

                CombinedCommand command = new CombinedCommand("Ungroup", commands);
                graphicEditor.ExecuteCommand(command);
                graphicEditor.ClearSelection();
            }
        }

        private void groupButton_Click(object sender, EventArgs e)
        {
            // Same pattern as combining: the command takes the whole selection and the new group
            // it creates is then selected.
            GroupCommand command = new GroupCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);

            graphicEditor.Select(command.CreatedElement);
        }

        private void useSystemStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            // The custom style panel is enabled unless the system style is used without a
            // background override, or whenever the border override is on. For example, system
            // style on with both overrides off gives !(true && true) || false, which is false, so
            // the panel is disabled; turning on either override enables it.
            customStylePanel.Enabled = !(useSystemStyleCheckBox.Checked && !overrideBackgroundStyleCheckBox.Checked) || overrideBorderStyleCheckBox.Checked;
            // The command applies to all selected elements, not only the active one, and only when
            // the user changed the box while it had focus.
            if (useSystemStyleCheckBox.Focused)
            {
                SetSystemStyleCommand command = new SetSystemStyleCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, useSystemStyleCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void borderWidthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBorderWidth();
        }

        /// <summary>
        /// Called from both SelectedIndexChanged and Leave, with no comparison against the current
        /// width, so each call with text that Single.TryParse accepts in the current culture
        /// executes a command; text it rejects, such as "abc", issues nothing.
        /// </summary>
        private void SetBorderWidth()
        {
            if (bindingSettings) return;
            float borderWidth;
            if (Single.TryParse(borderWidthComboBox.Text, out borderWidth))
            {
                SetBorderWidthCommand command = new SetBorderWidthCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, borderWidth);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void transparencyTrackBar_Scroll(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            // Dragging raises Scroll many times, so consecutive transparency changes are merged
            // rather than each adding an undo entry.
            if (transparencyTrackBar.Focused)
            {
                SetTransparencyCommand command = new SetTransparencyCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, transparencyTrackBar.Value);
                // UndoStack.First is the most recent command; when the new command can replace it,
                // the previous command builds the merged replacement and ReplaceLastCommand swaps
                // it in, so dragging from 0 to 200 can end as one undo entry.
                if (graphicEditor.Commands.UndoStack.Count > 0 && command.CanReplace(graphicEditor.Commands.UndoStack.First.Value))
                {
                    SetTransparencyCommand previousCommand = graphicEditor.Commands.UndoStack.First.Value as SetTransparencyCommand;
                    var replaceCommand = previousCommand.GetReplaceCommand(command);
                    graphicEditor.Commands.ReplaceLastCommand(replaceCommand);
                    // The merged path skips ExecuteCommand, so the canvas is invalidated here to
                    // repaint the new transparency.
                    graphicEditor.Invalidate();
                }
                else
                {
                    graphicEditor.ExecuteCommand(command);
                }
            }
        }

        private void backgroundColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            if (bindingSettings) return;

            // Like the other style controls, the color is applied to every selected element, and
            // only when the user changed it while the combo box had focus.
            if (backgroundColorComboBox.Focused)
            {
                SetBackgroundColorCommand command = new SetBackgroundColorCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, backgroundColorComboBox.SelectedColor);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void borderColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            if (bindingSettings) return;

            if (borderColorComboBox.Focused)
            {
                SetBorderColorCommand command = new SetBorderColorCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, borderColorComboBox.SelectedColor);
                graphicEditor.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// The four z-order buttons each pass the whole selection to one command and leave the
        /// selection unchanged.
        /// </summary>
        private void forwardOneButton_Click(object sender, EventArgs e)
        {
            ForwardOneCommand command = new ForwardOneCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);
        }

        private void backOneButton_Click(object sender, EventArgs e)
        {
            BackOneCommand command = new BackOneCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);
        }

        private void sendToBackButton_Click(object sender, EventArgs e)
        {
            SendToBackCommand command = new SendToBackCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);
        }

        private void bringToFrontButton_Click(object sender, EventArgs e)
        {
            BringToFrontCommand command = new BringToFrontCommand(this.Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(command);
        }

        private void zoomControl_Zoomed(object sender, EventArgs e)
        {
            // The comparison skips redundant repaints; if setting zoomControl.Zoom from
            // graphicEditor_ZoomChanged raises Zoomed, the values already match and the round trip
            // stops here.
            if (graphicEditor.DrawSettings.Zoom != zoomControl.Zoom)
            {
                graphicEditor.DrawSettings.Zoom = zoomControl.Zoom;
                graphicEditor.Invalidate();
            }
        }

        private void graphicEditor_ZoomChanged(object sender, EventArgs e)
        {
            zoomControl.Zoom = graphicEditor.DrawSettings.Zoom;
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            // The filter lists SVG files first, so they are shown by default, with all files as
            // the second choice.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "SVG file|*.svg|All files|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SvgFile svg = SvgFile.Load(dlg.FileName);

                // The SVG is converted against a 500 by 500 rectangle, then the result is moved to
                // the origin and fitted to 1000 by 1000 before its elements are added.
                SvgToGraphicsConverter converter = new SvgToGraphicsConverter(svg, new System.Drawing.RectangleF(0, 0, 500, 500));
                Graphic graphic = converter.Convert();
                graphic.MoveTo(0, 0);
                graphic.FitTo(1000, 1000);

                // The elements go straight into the current graphic through AddElements, not
                // through graphicEditor.ExecuteCommand.
                this.Graphic.AddElements(graphic.Elements);
            }
        }

        private void overrideBorderStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            // Same enable rule as in useSystemStyleCheckBox_CheckedChanged, recomputed here
            // because this box is part of it.
            customStylePanel.Enabled = !(useSystemStyleCheckBox.Checked && !overrideBackgroundStyleCheckBox.Checked) || overrideBorderStyleCheckBox.Checked;
            if (overrideBorderStyleCheckBox.Focused)
            {
                SetOverrideBorderStyleCommand command = new SetOverrideBorderStyleCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, overrideBorderStyleCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void overrideBackgroundStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindingSettings) return;

            // Same enable rule again, recomputed when the background override changes.
            customStylePanel.Enabled = !(useSystemStyleCheckBox.Checked && !overrideBackgroundStyleCheckBox.Checked) || overrideBorderStyleCheckBox.Checked;
            if (overrideBackgroundStyleCheckBox.Focused)
            {
                SetOverrideBackgroundStyleCommand command = new SetOverrideBackgroundStyleCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, overrideBackgroundStyleCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void selectorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSelector();
        }

        /// <summary>
        /// Applied to the active element together with the rest of the selection. Distinct removes
        /// the duplicate when the active element is already selected: selected {A, B} with B active
        /// gives {A, B, B}, then {A, B}.
        /// </summary>
        private void SetSelector()
        {
            if (bindingSettings) return;

            // Both SelectedIndexChanged and Leave call this method; comparing with the element's
            // StyleSelector means a Leave right after a pick issues no second command, while text
            // typed without picking an item is applied on Leave.
            if (graphicEditor.ActiveElement != null && graphicEditor.ActiveElement.StyleSelector != selectorComboBox.Text)
            {
                List<GraphicElement> selectedElements = new List<GraphicElement>(graphicEditor.SelectedElements);
                selectedElements.Add(graphicEditor.ActiveElement);
                selectedElements = selectedElements.Distinct().ToList();

                SetStyleSelectorCommand command = new SetStyleSelectorCommand(graphicEditor.Graphic, selectedElements, selectorComboBox.Text);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void selectorComboBox_Leave(object sender, EventArgs e)
        {
            SetSelector();
        }

        private void backgroundColorComboBox_Load(object sender, EventArgs e)
        {
        }

        private void borderWidthComboBox_Leave(object sender, EventArgs e)
        {
            SetBorderWidth();
        }

        private void GraphicsEditorForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The prompt appears only when the editor reports changes and no save happened in
            // saveAndCloseButton_Click.
            if (graphicEditor.WasChanged && !changesSaved)
            {
                DialogResult result = Localizer.Instance.ShowLocalizedMessageBox("GraphicsEditorCloseConfirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Only a No answer changes anything here: it resets DialogResult to None; a Yes or
                // Cancel answer leaves the form's state as it was.
                if (result == DialogResult.No)
                {
                    this.DialogResult = DialogResult.None;
                }
            }
        }

        private void fieldNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text assigned by BindSettingsPanel while the box is not focused is ignored here;
            // each keystroke by the user issues a command.
            if (!fieldNameTextBox.Focused) return;

            SetFieldName();
        }

        /// <summary>
        /// Writes the box text as the field name of the active element and the rest of the
        /// selection, with the duplicate active element removed by Distinct as in SetSelector.
        /// </summary>
        private void SetFieldName()
        {
            if (bindingSettings) return;

            if (graphicEditor.ActiveElement != null)
            {
                List<GraphicElement> selectedElements = new List<GraphicElement>(graphicEditor.SelectedElements);
                selectedElements.Add(graphicEditor.ActiveElement);
                selectedElements = selectedElements.Distinct().ToList();

                SetFieldNameCommand command = new SetFieldNameCommand(graphicEditor.Graphic, selectedElements, fieldNameTextBox.Text);
                graphicEditor.ExecuteCommand(command);
            }
        }
    }
}
