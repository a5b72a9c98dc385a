/*
 * Hosts a graphics editing canvas with a toolbox of drawing tools, a property panel, a toolbar and
 * a zoom control, and turns user actions into Command objects. Most actions run through
 * graphicEditor.ExecuteCommand, which places them on the editor's undo stack. Selection changes
 * flow from the editor into BindSettingsPanel, and panel edits flow back only when the edited
 * control has focus, so filling the panel from code issues no commands. Zoom is kept in step in
 * both directions between the status-strip ZoomControl and the editor's DrawSettings.Zoom. Saving
 * writes the Graphic to disk and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GarreTix.Controls;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.ZoomControl;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using GarreTix.Localization;
using ElleRen.Dialogs.GraphicsEditor.Tools;
using ElleRen.Core.CustomGraphics.SvgToGraphics;
using GarreTix.Controls.CommonDialogs;
using System.IO;
using System.Linq;
using RenneTo.Svg;
using Button = GarreTix.Controls.ExpanderToolbar.Button;

namespace ElleRen.Dialogs.GraphicsEditor
{
    public partial class GraphicsEditorForm : DialogForm
    {
        /// <summary>
        /// Read from the editor on every access, so it returns whatever graphic was assigned last,
        /// such as the one passed to the second constructor.
        /// </summary>
        public Graphic Graphic { get { return graphicEditor.Graphic; } }

        public GraphicsEditorForm()
        {
            // Must run first: graphicEditor, statusStrip and the other controls used below are
            // created here.
            InitializeComponent();

            // Gives a default-constructed form an empty graphic to edit.
            graphicEditor.Graphic = new Graphic();            
            InitializeCustomControls();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the empty Graphic is assigned first and then
        /// replaced by the given one.
        /// </summary>
        public GraphicsEditorForm(Graphic graphic) : this()
        {
            graphicEditor.Graphic = graphic;
        }

        /// <summary>
        /// zoomControl is declared with the designer fields but created here, wrapped in a
        /// ToolStripControlHost so it can sit in the status strip.
        /// </summary>
        private void InitializeCustomControls()
        {
            zoomControl = new ZoomControl();
            var control = new ToolStripControlHost(zoomControl);
            control.Alignment = ToolStripItemAlignment.Right;
            control.Width = 200;
            // With AutoSize off, the host keeps the 200-pixel width set above instead of sizing to
            // its content.
            control.AutoSize = false;

            statusStrip.Items.Add(control);

            zoomControl.Zoomed += new ZoomedEventHandler(zoomControl_Zoomed);
        }

        /// <summary>
        /// The toolbox is built at load time because its tools are constructed around the
        /// already-created graphicEditor.
        /// </summary>
        private void ShapeEditorForm_Load(object sender, EventArgs e)
        {
            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;


            InitializeToolbox();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // When the graphics feature is unavailable, the form is disabled at once. The Close is
            // posted with BeginInvoke so it runs after the activation handling has finished, not
            // inside it.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.UseGraphics))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        void CloseIt()
        {
            Close();
        }

        /// <summary>
        /// Groups are cleared before adding, so calling this again does not duplicate them.
        /// "Selection" must match the name given to the Selection button in GetMainToolGroup.
        /// </summary>
        private void InitializeToolbox()
        {
            mainToolbox.DefaultButtonName = "Selection";
            mainToolbox.Groups.Clear();

            mainToolbox.AddGroup(GetMainToolGroup());
            mainToolbox.AddGroup(GetFieldsToolGroup());

            mainToolbox.CheckAllButtonsWithName("Selection", false);
        }
        /// <summary>
        /// Builds six field buttons, each holding a FieldTool bound to graphicEditor and a field
        /// name, and all showing the Rectangle128 image.
        /// </summary>
        private ExpanderGroup GetFieldsToolGroup()
        {
            // The specialized localizer resolves button captions under this form's "Toolbox"
            // section. The group title is looked up in the same form and section through the full
            // GetLocalized call.
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            var result = new ExpanderGroup("Fields");
            result.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "Fields");
            result.Style = ButtonListStyle.Icons;
            result.Visible = true;

            result.AddButton(new Button("Name", localizer.Get("Name", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "Name")));
            result.AddButton(new Button("Stereotypes", localizer.Get("Stereotypes", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "Stereotypes")));
            result.AddButton(new Button("TaggedValues", localizer.Get("TaggedValues", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "TaggedValues")));
            result.AddButton(new Button("Attributes", localizer.Get("Attributes", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "Attributes")));
            // This button's name is "Operation", while its caption key and FieldTool field are
            // "Operations". Any lookup by button name must use the singular form.
            result.AddButton(new Button("Operation", localizer.Get("Operations", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "Operations")));
            result.AddButton(new Button("TemplateParameters", localizer.Get("TemplateParameters", true), Properties.Resources.Rectangle128, new FieldTool(graphicEditor, "TemplateParameters")));

            return result;
        }

        /// <summary>
        /// Builds the eight common drawing tools, each a new instance bound to graphicEditor. The
        /// Tool object stored on each button is what mainToolbox_ButtonClick activates.
        /// </summary>
        private ExpanderGroup GetMainToolGroup()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            var result = new ExpanderGroup("Common");
            result.Title = Localizer.Instance.GetLocalized(this.LocalizedFormName, "Toolbox", "Common");
            result.Style = ButtonListStyle.Icons;
            result.Visible = true;

            result.AddButton(new Button("Selection", localizer.Get("Selection", true), Properties.Resources.Selection128, new SelectionTool(graphicEditor)));
            result.AddButton(new Button("Polyline", localizer.Get("Polyline", true), Properties.Resources.Line128, new PolylineTool(graphicEditor)));
            result.AddButton(new Button("Line", localizer.Get("Line", true), Properties.Resources.Line128, new LineTool(graphicEditor)));
            result.AddButton(new Button("Polygon", localizer.Get("Polygon", true), Properties.Resources.Polygon128, new PolygonTool(graphicEditor)));
            result.AddButton(new Button("Rectangle", localizer.Get("Rectangle", true), Properties.Resources.Rectangle128, new RectangleTool(graphicEditor)));
            result.AddButton(new Button("Ellipse", localizer.Get("Ellipse", true), Properties.Resources.Ellipse128, new EllipseTool(graphicEditor)));
            result.AddButton(new Button("Text", localizer.Get("Text", true), Properties.Resources.Text128, new TextTool(graphicEditor)));
            result.AddButton(new Button("ArtText", localizer.Get("ArtText", true), Properties.Resources.ArtText128, new ArtTextTool(graphicEditor)));


            return result;
        }


        /// <summary>
        /// Key prefix for the localizer lookups in the toolbox builders, e.g. ("GraphicsEditor",
        /// "Toolbox", "Common") for the main group title.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "GraphicsEditor"; }
        }

        private void mainToolbox_ButtonClick(object sender, ButtonEventArgs e)
        {
            // Every button added by the two group builders carries a GraphicTool subclass. The
            // "as" cast yields null for any other tool type, and the next line would then throw.
            var tool = e.Button.Tool as GraphicTool;
            tool.Toolbar = mainToolbox;
            tool.IsLocked = e.Button.Locked;
            // A PolygonTool is always locked, whatever the button's Locked state.
            if (tool is PolygonTool) { tool.IsLocked = true; }
            
            graphicEditor.ActiveTool = tool;
        }

        private void undoToolStripButton_Click(object sender, EventArgs e)
        {
            graphicEditor.Undo();
        }

        private void redoToolStripButton_Click(object sender, EventArgs e)
        {
            graphicEditor.Redo();
        }

        /// <summary>
        /// Asks for a name only when the graphic has no file yet. Cancelling the input box returns
        /// without saving and leaves the form open.
        /// </summary>
        private void saveAndCloseToolStripButton_Click(object sender, EventArgs e)
        {
            string path;
            if (string.IsNullOrEmpty(Graphic.Filename))
            {
                string input = InputForm.ShowLocalizedInputBox(this, "SaveNewGraphicDialog.Title", "SaveNewGraphicDialog.Message");
                if (input != null)
                {
                    // The name becomes a ".shape" file in the graphics folder, e.g. input "Gear"
                    // gives GraphicsPath\Gear.shape.
                    path = System.IO.Path.Combine(ApplicationPaths.Instance.GraphicsPath, (input + ".shape"));
                }
                else
                {
                    return;
                }
            }
            else
            {
                path = Graphic.Filename;                
            }

            Graphic.Save(path);

            // Setting DialogResult to OK before Close lets the caller know the graphic was saved.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;                        
            Close();
        }

        /// <summary>
        /// Wraps one ConvertToPathCommand per selected element in a single CombinedCommand, so one
        /// undo reverts them all. An empty selection still executes an empty combined command.
        /// </summary>
        private void convertToPathToolStripButton_Click(object sender, EventArgs e)
        {
            var commands = new List<Command>();
            foreach (var element in graphicEditor.SelectedElements)
            {
                var cmd = new ConvertToPathCommand(Graphic, element);
                commands.Add(cmd);
            }

            graphicEditor.ExecuteCommand(new CombinedCommand("ConvertToPath", commands));
            graphicEditor.ClearSelection();
        }

        private void shapeEditor_SelectionChanged(object sender, EventArgs e)
        {
            BindSettingsPanel(graphicEditor.ActiveElement);
        }

        /// <summary>
        /// A null element disables the whole group and blanks the bounds and auto-size fields. The
        /// style controls keep their previous values while disabled.
        /// </summary>
        private void BindSettingsPanel(GraphicElement shapeElement)
        {
            if (shapeElement == null)
            {
                propertiesGroupBox.Enabled = false;
                xTextBox.Text = "";
                yTextBox.Text = "";
                widthTextBox.Text = "";
                heightTextBox.Text = "";
                autoWidthCheckBox.Checked = false;
                autoHeightCheckBox.Checked = false;
            }
            else
            {
                propertiesGroupBox.Enabled = true;

                // Setting Text raises TextChanged, but those handlers act only when their box has
                // focus, so binding issues no SetBoundsCommand.
                xTextBox.Text = shapeElement.Bounds.X.ToString();
                yTextBox.Text = shapeElement.Bounds.Y.ToString();
                widthTextBox.Text = shapeElement.Bounds.Width.ToString();
                heightTextBox.Text = shapeElement.Bounds.Height.ToString();
                // Setting Checked raises CheckedChanged. Its handler finds the element already
                // matches and issues no command.
                autoWidthCheckBox.Checked = shapeElement.AutoWidth;
                autoHeightCheckBox.Checked = shapeElement.AutoHeight;

                useSystemStyleCheckBox.Checked = shapeElement.UseSystemStyle;
                backgroundColorComboBox.SelectedColor = shapeElement.BackgroundColor;
                borderColorComboBox.SelectedColor = shapeElement.BorderColor;
                borderWidthComboBox.Text = shapeElement.BorderWidth.ToString();
                // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
                // designer sets Maximum to 255 and leaves Minimum at its default of 0, so
                // Transparency must fall in 0..255.
                transparencyTrackBar.Value = shapeElement.Transparency;
            }
        }

        /// <summary>
        /// The created element is selected after execution, so the panel then binds to the combined
        /// result.
        /// </summary>
        private void combineToolStripButton_Click(object sender, EventArgs e)
        {
            var cmd = new CombineCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
            graphicEditor.Select(cmd.CreatedElement);
        }

        private void xTextBox_TextChanged(object sender, EventArgs e)
        {
            // The focus check limits this to user typing. Each keystroke in a focused box executes
            // its own SetBoundsCommand.
            if (xTextBox.Focused)
            {
                SetBoundsBySettingsPanel();
            }
        }

        /// <summary>
        /// Each box is parsed with the matching current bound passed to Parsers.ParseFloat. All
        /// four values go into one SetBoundsCommand, so editing one box resubmits the other three
        /// as they are shown.
        /// </summary>
        private void SetBoundsBySettingsPanel()
        {
            if (graphicEditor.ActiveElement != null)
            {
                float x, y, width, height;
                x = Parsers.ParseFloat(xTextBox.Text, graphicEditor.ActiveElement.Bounds.X);
                y = Parsers.ParseFloat(yTextBox.Text, graphicEditor.ActiveElement.Bounds.Y);
                width = Parsers.ParseFloat(widthTextBox.Text, graphicEditor.ActiveElement.Bounds.Width);
                height = Parsers.ParseFloat(heightTextBox.Text, graphicEditor.ActiveElement.Bounds.Height);

                Command cmd = new SetBoundsCommand(graphicEditor.ActiveElement, new RectangleF(x, y, width, height));
                graphicEditor.ExecuteCommand(cmd);
            }
        }

        private void yTextBox_TextChanged(object sender, EventArgs e)
        {
            if (yTextBox.Focused)
            {
                SetBoundsBySettingsPanel();
            }
        }

        private void widthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (widthTextBox.Focused)
            {
                SetBoundsBySettingsPanel();
            }
        }

        private void heightTextBox_TextChanged(object sender, EventArgs e)
        {
            if (heightTextBox.Focused)
            {
                SetBoundsBySettingsPanel();
            }
        }

        private void autoWidthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (graphicEditor.ActiveElement != null)
            {
                // This comparison, rather than a focus check, keeps BindSettingsPanel from
                // creating a command when it sets the box to the element's own value.
                if (graphicEditor.ActiveElement.AutoWidth != autoWidthCheckBox.Checked)
                {
                    Command cmd = new SetAutoWidthCommand(graphicEditor.ActiveElement, autoWidthCheckBox.Checked);
                    graphicEditor.ExecuteCommand(cmd);
                }
            }
        }

        private void autoHeightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (graphicEditor.ActiveElement != null)
            {
                if (graphicEditor.ActiveElement.AutoHeight != autoHeightCheckBox.Checked)
                {
                    Command cmd = new SetAutoHeightCommand(graphicEditor.ActiveElement, autoHeightCheckBox.Checked);
                    graphicEditor.ExecuteCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Only GraphicElementGroup instances in the selection are ungrouped, and other elements
        /// are ignored. With no groups selected, nothing runs and the selection stays as it is.
        /// </summary>
        private void ungroupToolStripButton_Click(object sender, EventArgs e)
        {
            var groups = new List<GraphicElementGroup>();
            foreach (var element in graphicEditor.SelectedElements)
            {
                if (element is GraphicElementGroup)
                {
                    groups.Add(element as GraphicElementGroup);
                }
            }

            if (groups.Count > 0)
            {
                var commands = new List<Command>();
                foreach (var group in groups)
                {
                    commands.Add(new UngroupCommand(Graphic, group));
                }

                // All ungroup commands go in one CombinedCommand, so a single undo restores every
                // group.
                var command = new CombinedCommand("Ungroup", commands);
                graphicEditor.ExecuteCommand(command);
                graphicEditor.ClearSelection();
            }
        }

        private void groupToolStripButton_Click(object sender, EventArgs e)
        {
            // Like combine, this builds one command from the whole selection and then selects the
            // group it created.
            var cmd = new GroupCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
            graphicEditor.Select(cmd.CreatedElement);
        }

        private void useSystemStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The custom style panel is toggled on every change, including changes made by
            // BindSettingsPanel. The command below runs only for user clicks.
            customStylePanel.Enabled = !useSystemStyleCheckBox.Checked;

            if (useSystemStyleCheckBox.Focused)
            {
                // Applies to every selected element, not only the active one bound in the panel.
                var command = new SetSystemStyleCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, useSystemStyleCheckBox.Checked);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void borderWidthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (borderWidthComboBox.Focused)
            {
                // The list offers "0" to "5", but text that float.TryParse rejects is ignored
                // without a command.
                if (float.TryParse(borderWidthComboBox.Text, out float width))
                {
                    var command = new SetBorderWidthCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, width);
                    graphicEditor.ExecuteCommand(command);
                }
            }
        }

        /// <summary>
        /// Scroll fires repeatedly during a drag. When the newest undo entry accepts replacement,
        /// the new value is merged into it, so the drag can end as a single undo step.
        /// </summary>
        private void transparencyTrackBar_Scroll(object sender, EventArgs e)
        {
            if (transparencyTrackBar.Focused)
            {
                var command = new SetTransparencyCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, transparencyTrackBar.Value);
                if (graphicEditor.Commands.UndoStack.Count > 0 && command.CanReplace(graphicEditor.Commands.UndoStack.First.Value))
                {
                    // The cast assumes CanReplace accepted the top entry only because it is a
                    // SetTransparencyCommand. UndoStack.First is treated as the newest entry,
                    // matching ReplaceLastCommand.
                    var replaceCommand = ((SetTransparencyCommand)graphicEditor.Commands.UndoStack.First.Value).GetReplaceCommand(command);
                    graphicEditor.Commands.ReplaceLastCommand(replaceCommand);
                    // The replaced command does not go through ExecuteCommand, so the canvas is
                    // redrawn here explicitly.
                    graphicEditor.Invalidate();
                }
                else
                {
                    graphicEditor.ExecuteCommand(command);                    
                }
            }
        }

        private void backgroundColorComboBox_ColorChanged(object sender, ColorChangeArgs e)
        {
            // The focus guard stops BindSettingsPanel's SelectedColor assignment from producing a
            // command. The color applies to all selected elements.
            if (backgroundColorComboBox.Focused)
            {
                var command = new SetBackgroundColorCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, backgroundColorComboBox.SelectedColor);
                graphicEditor.ExecuteCommand(command);
            }
        }

        private void borderColorComboBox_ColorChanged(object sender, ColorChangeArgs e)
        {
            if (borderColorComboBox.Focused)
            {
                var command = new SetBorderColorCommand(graphicEditor.Graphic, graphicEditor.SelectedElements, borderColorComboBox.SelectedColor);
                graphicEditor.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// The z-order buttons each build one command over the whole current selection.
        /// </summary>
        private void forwardOneToolStripButton_Click(object sender, EventArgs e)
        {
            var cmd = new ForwardOneCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
        }

        private void backOneToolStripButton_Click(object sender, EventArgs e)
        {
            var cmd = new BackOneCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
        }

        private void sendToBackToolStripButton_Click(object sender, EventArgs e)
        {
            var cmd = new SendToBackCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
        }

        private void bringToFrontToolStripButton_Click(object sender, EventArgs e)
        {
            var cmd = new BringToFrontCommand(Graphic, graphicEditor.SelectedElements);
            graphicEditor.ExecuteCommand(cmd);
        }

        private void zoomControl_Zoomed(object sender, EventArgs e)
        {
            // The equality check breaks the loop with graphicEditor_ZoomChanged, which writes
            // zoomControl.Zoom back after an editor-side change.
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

        /// <summary>
        /// The imported SVG becomes a separate Graphic. It is moved to the origin and fitted into
        /// 1000 by 1000 units before its elements are added.
        /// </summary>
        private void importToolStripButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "SVG file|*.svg|All files|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var svg = SvgFile.Load(dialog.FileName);
                var converter = new SvgToGraphicsConverter(svg);
                var graphic = converter.Convert();
                
                graphic.MoveTo(0, 0);
                graphic.FitTo(1000, 1000);

                // The elements are added directly rather than through ExecuteCommand, so the
                // import is not placed on the undo stack.
                Graphic.AddElements(graphic.Elements);
            }
        }
    }
}
