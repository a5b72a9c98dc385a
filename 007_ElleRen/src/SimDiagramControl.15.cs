/*
 * Loads the diagram element indicator icons and the copy, paste and grid command icons once per
 * type, most from SVG resource bytes and a few as plain bitmaps, then builds the control's child
 * layout. The canvas fills the center, with rulers on the top and left. Scroll bars sit in the
 * right and bottom panels, with a splitter above the vertical bar. Hidden inline editors sit on
 * the canvas, and the timers are owned by the components container.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix;
using ElleRen;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Controls;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Commands;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using ElleRen.Resources.Properties;
using ElleRen.Core.Properties;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Svg;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

namespace ElleRen
{
    /// <summary>
    /// A user control that shows a ElleRen diagram and allows the user to
    /// edit it in several ways.
    /// </summary>
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
    {
        // Static Fields

        /// <summary>The icon shown in the top right hand corner of diagram elements with documentation when the mouse is over them.</summary>
        private static readonly AnyImage documentationIndicatorIcon = SvgIcon.FromBytes(Resources.Properties.Resources.DocumentationIndicator1);

        /// <summary>The icon shown in the top right hand corner of diagram elements with multiple usage information when the mouse is over them.</summary>
        private static readonly AnyImage multipleUseIndicatorIcon = SvgIcon.FromBytes(Resources.Properties.Resources.MultipleUsage);

        /// <summary>The icon shown in the top right hand corner of diagram elements with associated diagrams when the mouse is over them.</summary>
        private static readonly AnyImage assignedDiagramsIndicatorIcon = SvgIcon.FromBytes(Resources.Properties.Resources.AssociatedDiagrams);

        /// <summary>The icon shown in the top right hand corner of diagram elements with comments when the mouse is over them.</summary>
        private static readonly AnyImage commentsIndicatorIcon = SvgIcon.FromBytes(Resources.Properties.Resources.CommentsIndicator);

        /// <summary>The icon shown in the top right hand corner of diagram elements with hyperlink information when the mouse is over them.</summary>
        private static readonly System.Drawing.Image hyperlinkIndicatorIcon = Resources.Properties.Resources.Hyperlink;

        /// <summary>The icon shown in the top right hand corner of locked diagram elements when the mouse is over them.</summary>
        private static readonly AnyImage lockIndicatorIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Lock);

        /// <summary>The icon shown in the top right hand corner of diagram elements with data information when the mouse is over them.</summary>
        private static readonly System.Drawing.Image dataIndicatorIcon = Resources.Properties.Resources.DataIndicator;

        /// <summary>The icon shown in the top right hand corner of diagram elements for external elements</summary>
        private static readonly System.Drawing.Image externalElementIndicatorIcon = Resources.Properties.Resources.NewWindowButton;

        /// <summary>
        /// The icon used when copying.
        /// </summary>
        private static readonly AnyImage copyIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Copy1);

        /// <summary>
        /// The icon used when pasting.
        /// </summary>
        private static readonly AnyImage pasteIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Paste1);

        /// <summary>
        /// The show grid icon.
        /// </summary>
        private static readonly AnyImage showGridIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Grid1);

        /// <summary>
        /// Child layout is suspended while properties are set and resumed without an immediate
        /// pass. Docking runs in reverse order of adding, so the top ruler panel, added last, takes
        /// the full 446 width first. The left ruler, bottom panel and right panel come next, and
        /// the canvas fills what remains: 446-20-17 = 409 wide and 299-20-17 = 262 tall. Both
        /// scroll bars start hidden with Maximum 0. The text, combo and autocomplete editors stay
        /// invisible until shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.horizontalScroll = new GarreTix.Controls.ThemedControls.ThemedHScrollBar();
            this.verticalScroll = new GarreTix.Controls.ThemedControls.ThemedVScrollBar();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.horizontalSplitter = new System.Windows.Forms.PictureBox();
            this.topRulerPanel = new System.Windows.Forms.Panel();
            this.horizontalRulerControl = new GarreTix.Controls.Ruler.RulerControl();
            this.noRulerPanel = new System.Windows.Forms.Panel();
            this.scrollTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.canvas = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.formattedTextEditor = new ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
            this.typeAutoCompleteControl = new ElleRen.DiagramControl.AutoCompleteControl();
            this.valueComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.valueTextBox = new GarreTix.Controls.ThemedControls.DoubleBufferedTextBox();
            this.verticalRulerControl = new GarreTix.Controls.Ruler.RulerControl();
            this.changeSnapPointsTargetTimer = new System.Windows.Forms.Timer(this.components);
            this.bottomPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitter)).BeginInit();
            this.topRulerPanel.SuspendLayout();
            this.canvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalScroll.ArrowColor = System.Drawing.Color.Empty;
            this.horizontalScroll.ArrowSize = 12;
            this.horizontalScroll.BackColor = System.Drawing.SystemColors.Control;
            this.horizontalScroll.ButtonSize = 20;
            this.horizontalScroll.LargeChange = 1;
            this.horizontalScroll.Location = new System.Drawing.Point(0, 0);
            this.horizontalScroll.Maximum = 0;
            this.horizontalScroll.Minimum = 0;
            this.horizontalScroll.MinThumbSize = 20;
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.ScaleByDpi = true;
            this.horizontalScroll.Size = new System.Drawing.Size(409, 17);
            this.horizontalScroll.SmallChange = 1;
            this.horizontalScroll.TabIndex = 0;
            this.horizontalScroll.TabStop = false;
            this.horizontalScroll.ThumbBackgroundColor = System.Drawing.Color.Empty;
            this.horizontalScroll.UseDefaultTheme = true;
            this.horizontalScroll.UseSystemTheme = true;
            this.horizontalScroll.Value = 0;
            this.horizontalScroll.Visible = false;
            this.horizontalScroll.ThemedScroll += new GarreTix.Controls.ThemedControls.ThemedScrollBar.ThemedScrollEventHandler(this.HorizontalScroll_Scroll);
            this.horizontalScroll.ValueChanged += new System.EventHandler(this.HorizontalScroll_ValueChanged);
            // 
            // verticalScroll
            // 
            this.verticalScroll.ArrowColor = System.Drawing.Color.Empty;
            this.verticalScroll.ArrowSize = 12;
            this.verticalScroll.BackColor = System.Drawing.SystemColors.Control;
            this.verticalScroll.ButtonSize = 20;
            this.verticalScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalScroll.LargeChange = 1;
            this.verticalScroll.Location = new System.Drawing.Point(0, 10);
            this.verticalScroll.Maximum = 0;
            this.verticalScroll.Minimum = 0;
            this.verticalScroll.MinThumbSize = 20;
            this.verticalScroll.Name = "verticalScroll";
            this.verticalScroll.ScaleByDpi = true;
            this.verticalScroll.Size = new System.Drawing.Size(17, 252);
            this.verticalScroll.SmallChange = 1;
            this.verticalScroll.TabIndex = 1;
            this.verticalScroll.TabStop = false;
            this.verticalScroll.ThumbBackgroundColor = System.Drawing.Color.Empty;
            this.verticalScroll.UseDefaultTheme = true;
            this.verticalScroll.UseSystemTheme = true;
            this.verticalScroll.Value = 0;
            this.verticalScroll.Visible = false;
            this.verticalScroll.ThemedScroll += new GarreTix.Controls.ThemedControls.ThemedScrollBar.ThemedScrollEventHandler(this.VerticalScroll_Scroll);
            this.verticalScroll.ValueChanged += new System.EventHandler(this.VerticalScroll_ValueChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.horizontalScroll);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(20, 282);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(426, 17);
            this.bottomPanel.TabIndex = 4;
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.verticalScroll);
            this.rightPanel.Controls.Add(this.horizontalSplitter);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(429, 20);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(17, 262);
            this.rightPanel.TabIndex = 5;
            // 
            // horizontalSplitter
            // 
            this.horizontalSplitter.BackColor = System.Drawing.Color.Black;
            this.horizontalSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.horizontalSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.horizontalSplitter.Location = new System.Drawing.Point(0, 0);
            this.horizontalSplitter.Margin = new System.Windows.Forms.Padding(0);
            this.horizontalSplitter.Name = "horizontalSplitter";
            this.horizontalSplitter.Size = new System.Drawing.Size(17, 10);
            this.horizontalSplitter.TabIndex = 2;
            this.horizontalSplitter.TabStop = false;
            this.horizontalSplitter.Paint += new System.Windows.Forms.PaintEventHandler(this.HorizontalSplitter_Paint);
            this.horizontalSplitter.DoubleClick += new System.EventHandler(this.HorizontalSplitter_DoubleClick);
            this.horizontalSplitter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HorizontalSplitter_MouseDown);
            this.horizontalSplitter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HorizontalSplitter_MouseMove);
            this.horizontalSplitter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HorizontalSplitter_MouseUp);
            // 
            // topRulerPanel
            // 
            this.topRulerPanel.Controls.Add(this.horizontalRulerControl);
            this.topRulerPanel.Controls.Add(this.noRulerPanel);
            this.topRulerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topRulerPanel.Location = new System.Drawing.Point(0, 0);
            this.topRulerPanel.Name = "topRulerPanel";
            this.topRulerPanel.Size = new System.Drawing.Size(446, 20);
            this.topRulerPanel.TabIndex = 4;
            // 
            // horizontalRulerControl
            // 
            this.horizontalRulerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.horizontalRulerControl.CursorColor = System.Drawing.Color.DodgerBlue;
            this.horizontalRulerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horizontalRulerControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.horizontalRulerControl.ForeColor = System.Drawing.Color.Gray;
            this.horizontalRulerControl.Location = new System.Drawing.Point(20, 0);
            this.horizontalRulerControl.MainTickFrequency = 50F;
            this.horizontalRulerControl.Name = "horizontalRulerControl";
            this.horizontalRulerControl.Offset = 0;
            this.horizontalRulerControl.Orientation = GarreTix.Controls.Ruler.RulerOrientation.Horizontal;
            this.horizontalRulerControl.Position = 0;
            this.horizontalRulerControl.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            this.horizontalRulerControl.ShowSelection = false;
            this.horizontalRulerControl.Size = new System.Drawing.Size(426, 20);
            this.horizontalRulerControl.StartPosition = 0;
            this.horizontalRulerControl.TabIndex = 7;
            this.horizontalRulerControl.TabStop = false;
            this.horizontalRulerControl.TickFrequency = 2F;
            this.horizontalRulerControl.Zoom = 1F;
            // 
            // noRulerPanel
            // 
            this.noRulerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.noRulerPanel.Location = new System.Drawing.Point(0, 0);
            this.noRulerPanel.Name = "noRulerPanel";
            this.noRulerPanel.Size = new System.Drawing.Size(20, 20);
            this.noRulerPanel.TabIndex = 9;
            // 
            // scrollTimer
            // 
            this.scrollTimer.Interval = 50;
            this.scrollTimer.Tick += new System.EventHandler(this.ScrollTimer_Tick);
            // 
            // canvas
            // 
            this.canvas.AllowDrop = true;
            this.canvas.Controls.Add(this.formattedTextEditor);
            this.canvas.Controls.Add(this.typeAutoCompleteControl);
            this.canvas.Controls.Add(this.valueComboBox);
            this.canvas.Controls.Add(this.valueTextBox);
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Location = new System.Drawing.Point(20, 20);
            this.canvas.Name = "canvas";
            this.canvas.ProcessAllKeys = false;
            this.canvas.Size = new System.Drawing.Size(409, 262);
            this.canvas.SuppressUpdate = false;
            this.canvas.TabIndex = 8;
            this.canvas.Click += new System.EventHandler(this.Canvas_Click);
            this.canvas.DragDrop += new System.Windows.Forms.DragEventHandler(this.Canvas_DragDrop);
            this.canvas.DragOver += new System.Windows.Forms.DragEventHandler(this.Canvas_DragOver);
            this.canvas.DragLeave += new System.EventHandler(this.Canvas_DragLeave);
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.Canvas_Paint);
            this.canvas.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.Canvas_QueryContinueDrag);
            this.canvas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Canvas_KeyDown);
            this.canvas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Canvas_KeyPress);
            this.canvas.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Canvas_KeyUp);
            this.canvas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseDoubleClick);
            this.canvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseDown);
            this.canvas.MouseEnter += new System.EventHandler(this.Canvas_MouseEnter);
            this.canvas.MouseLeave += new System.EventHandler(this.Canvas_MouseLeave);
            this.canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseMove);
            this.canvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseUp);
            // 
            // formattedTextEditor
            // 
            this.formattedTextEditor.ActiveElement = null;
            this.formattedTextEditor.AllowMultiplePages = false;
            this.formattedTextEditor.AllowOpenInWindow = true;
            this.formattedTextEditor.AutoCompleteForm = null;
            this.formattedTextEditor.AutoCompleteStartIndex = 0;
            this.formattedTextEditor.AutoSelectFirst = true;
            this.formattedTextEditor.DropDownHeight = 300;
            this.formattedTextEditor.DropDownWidth = 400;
            this.formattedTextEditor.HideToolbarForRibbonGuiStyle = true;
            this.formattedTextEditor.LinkAutoComplete = true;
            this.formattedTextEditor.Location = new System.Drawing.Point(51, 10);
            this.formattedTextEditor.Name = "formattedTextEditor";
            this.formattedTextEditor.Project = null;
            this.formattedTextEditor.ReadOnly = false;
            this.formattedTextEditor.SelectionLength = 0;
            this.formattedTextEditor.SelectionStart = 0;
            this.formattedTextEditor.Size = new System.Drawing.Size(163, 104);
            this.formattedTextEditor.TabIndex = 6;
            this.formattedTextEditor.TooltipForGlossaryTermsEnabled = true;
            this.formattedTextEditor.Visible = false;
            this.formattedTextEditor.Zoom = 1F;
            this.formattedTextEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormattedTextEditor_KeyDown);
            // 
            // typeAutoCompleteControl
            // 
            this.typeAutoCompleteControl.Location = new System.Drawing.Point(56, 169);
            this.typeAutoCompleteControl.Name = "typeAutoCompleteControl";
            this.typeAutoCompleteControl.Project = null;
            this.typeAutoCompleteControl.ShowClassifiers = true;
            this.typeAutoCompleteControl.ShowTypes = true;
            this.typeAutoCompleteControl.Size = new System.Drawing.Size(100, 74);
            this.typeAutoCompleteControl.TabIndex = 5;
            this.typeAutoCompleteControl.Target = null;
            this.typeAutoCompleteControl.Visible = false;
            // 
            // valueComboBox
            // 
            this.valueComboBox.AutoCompleteFromDropDown = true;
            this.valueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.valueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.valueComboBox.AutoHeight = true;
            this.valueComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.valueComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.valueComboBox.ButtonSize = 20;
            this.valueComboBox.CustomItemDrawing = false;
            this.valueComboBox.DataSource = null;
            this.valueComboBox.DisplayMember = null;
            this.valueComboBox.DropDownHeight = 0;
            this.valueComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Normal;
            this.valueComboBox.DropDownWidth = 0;
            this.valueComboBox.ItemCreationFunc = null;
            this.valueComboBox.ItemHeight = null;
            this.valueComboBox.ItemOffset = 3;
            this.valueComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.valueComboBox.Localizer = null;
            this.valueComboBox.Location = new System.Drawing.Point(171, 142);
            this.valueComboBox.MaxDropDownItems = 10;
            this.valueComboBox.MaxLength = 30000;
            this.valueComboBox.Name = "valueComboBox";
            this.valueComboBox.SelectedIndex = -1;
            this.valueComboBox.SelectedItem = null;
            this.valueComboBox.SelectedListItem = null;
            this.valueComboBox.SelectedValue = null;
            this.valueComboBox.SelectionLength = 0;
            this.valueComboBox.SelectionStart = 0;
            this.valueComboBox.ShowBorder = true;
            this.valueComboBox.Size = new System.Drawing.Size(121, 24);
            this.valueComboBox.TabIndex = 4;
            this.valueComboBox.UseDefaultTheme = true;
            this.valueComboBox.UseSystemTheme = true;
            this.valueComboBox.ValueMember = null;
            this.valueComboBox.Visible = false;
            this.valueComboBox.TextChanged += new System.EventHandler(this.ValueComboBox_TextChanged);
            this.valueComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValueComboBox_KeyDown);
            // 
            // valueTextBox
            // 
            this.valueTextBox.AcceptsReturn = true;
            this.valueTextBox.AcceptsTab = true;
            this.valueTextBox.Location = new System.Drawing.Point(56, 143);
            this.valueTextBox.MaxLength = 30000;
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(100, 23);
            this.valueTextBox.TabIndex = 3;
            this.valueTextBox.Visible = false;
            this.valueTextBox.TextChanged += new System.EventHandler(this.ValueTextBox_TextChanged);
            this.valueTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValueTextBox_KeyDown);
            this.valueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueTextBox_KeyPress);
            this.valueTextBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox_MouseMove);
            // 
            // verticalRulerControl
            // 
            this.verticalRulerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.verticalRulerControl.CursorColor = System.Drawing.Color.DodgerBlue;
            this.verticalRulerControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.verticalRulerControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.verticalRulerControl.ForeColor = System.Drawing.Color.Gray;
            this.verticalRulerControl.Location = new System.Drawing.Point(0, 20);
            this.verticalRulerControl.MainTickFrequency = 50F;
            this.verticalRulerControl.Name = "verticalRulerControl";
            this.verticalRulerControl.Offset = 0;
            this.verticalRulerControl.Orientation = GarreTix.Controls.Ruler.RulerOrientation.Vertical;
            this.verticalRulerControl.Position = 0;
            this.verticalRulerControl.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            this.verticalRulerControl.ShowSelection = false;
            this.verticalRulerControl.Size = new System.Drawing.Size(20, 279);
            this.verticalRulerControl.StartPosition = 0;
            this.verticalRulerControl.TabIndex = 7;
            this.verticalRulerControl.TabStop = false;
            this.verticalRulerControl.TickFrequency = 2F;
            this.verticalRulerControl.Zoom = 1F;
            // 
            // changeSnapPointsTargetTimer
            // 
            this.changeSnapPointsTargetTimer.Interval = 1000;
            this.changeSnapPointsTargetTimer.Tick += new System.EventHandler(this.ChangeSnapPointsTargetTimer_Tick);
            // 
            // SimDiagramControl
            // 
            this.AllowDrop = true;
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.canvas);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.verticalRulerControl);
            this.Controls.Add(this.topRulerPanel);
            this.DoubleBuffered = true;
            this.Name = "SimDiagramControl";
            this.Size = new System.Drawing.Size(446, 299);
            this.Resize += new System.EventHandler(this.SimDiagramControl_Resize);
            this.bottomPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitter)).EndInit();
            this.topRulerPanel.ResumeLayout(false);
            this.canvas.ResumeLayout(false);
            this.canvas.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
