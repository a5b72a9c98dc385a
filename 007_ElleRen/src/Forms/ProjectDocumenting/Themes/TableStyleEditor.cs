/*
 * Provides a WinForms control for editing a TableStyle: its background color, padding, borders and
 * five optional cell styles (header, footer, first column, odd row, even row). Assigning
 * TableStyle copies the style into the child controls through SetToForm while change events are
 * muted, and clears WasChanged. Reading TableStyle copies the current control values back into the
 * stored object through UpdateByForm. Every child control change and every accepted cell style
 * dialog goes through OnTableStyleChanged, which sets WasChanged and raises TableStyleChanged. For
 * each cell style, a checkbox decides whether the style is kept or written back as null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.ColorCombo;
using GarreTix.Localization;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.Drawing;

namespace ElleRen.Forms.ProjectDocumenting.Themes
{
    public class TableStyleEditor : UserControl, ILocalizable
    {
        #region Private Members

        /// <summary>
        /// Holds the object last given to the setter; the getter writes the control values into
        /// this field before returning it.
        /// </summary>
        private TableStyle tableStyle;

        /// <summary>
        /// Dirty flag: OnTableStyleChanged sets it when a change is not suppressed, and the
        /// TableStyle setter clears it.
        /// </summary>
        private bool wasChanged;

        private GroupBox groupBox;

        private ColorComboBox backgroundColorComboBox;

        private Label backgroundColorLabel;

        private GroupBox cellsGroupBox;

        private CheckBox headerStyleCheckBox;

        private CheckBox footerStyleCheckBox;

        private CheckBox oddRowStyleCheckBox;

        private CheckBox firstColumnStyleCheckBox;

        private CheckBox evenRowStyleCheckBox;

        private Button editHeaderStyleButton;

        private CellStylePreview headerCellStylePreview;

        private CellStylePreview evenRowCellStylePreview;

        private Button editEvenRowStyleButton;

        private CellStylePreview oddRowCellStylePreview;

        private Button editOddRowStyleButton;

        private CellStylePreview firstColumnCellStylePreview;

        private Button editFirstColumnStyleButton;

        private CellStylePreview footerCellStylePreview;

        private Button editFooterStyleButton;

        private BorderDefinitionEditor borderDefinitionEditor;

        private PaddingEditor paddingEditor;
        #endregion

        #region Public Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TableStyle TableStyle
        {
            get
            {
                // The value is rebuilt from the controls on every read, so it reflects the current
                // UI state rather than what was last assigned.
                UpdateByForm(ref tableStyle);
                return tableStyle;
            }
            set
            {
                // SetToForm changes checkboxes and the color combo, whose handlers would otherwise
                // mark the editor dirty and raise TableStyleChanged during a programmatic load;
                // WasChanged is reset before events are re-enabled.
                suppressEvents = true;
                tableStyle = value;
                SetToForm(value);
                WasChanged = false;
                suppressEvents = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasChanged
        {
            get => wasChanged;
            set => wasChanged = value;
        }

        #endregion

        #region Events
        public event EventHandler TableStyleChanged;

        /// <summary>
        /// All change handlers in this control route through here, so suppression and the dirty
        /// flag are handled in one place.
        /// </summary>
        protected virtual void OnTableStyleChanged(EventArgs e)
        {
            if (suppressEvents)
                return;

            WasChanged = true;

            // Copies the event to a local variable that will preserve it on multi-threaded calls
            TableStyleChanged?.Invoke(this, e);
        }

        #endregion

        #region Constuctors and Destructors

        /// <summary>
        /// True only while the TableStyle setter is loading values into the controls.
        /// </summary>
        private bool suppressEvents = false;

        private System.ComponentModel.IContainer components = null;


        public TableStyleEditor()
        {

            InitializeComponent();

            ApplyLocalization();
        }
        /// <summary>
        /// A cell style checkbox is checked exactly when the style is non-null, and its preview
        /// receives the style even when it is null.
        /// </summary>
        private void SetToForm(TableStyle tableStyle)
        {
            backgroundColorComboBox.SelectedColor = tableStyle.BackgroundColor;
            paddingEditor.EditedPadding = tableStyle.Padding;
            borderDefinitionEditor.EditedBorders = tableStyle.Borders;

            headerStyleCheckBox.Checked = tableStyle.HeaderStyle != null;
            headerCellStylePreview.CellStyle = tableStyle.HeaderStyle;

            footerStyleCheckBox.Checked = tableStyle.FooterStyle != null;
            footerCellStylePreview.CellStyle = tableStyle.FooterStyle;

            firstColumnStyleCheckBox.Checked = tableStyle.FirstColumnStyle != null;
            firstColumnCellStylePreview.CellStyle = tableStyle.FirstColumnStyle;

            oddRowStyleCheckBox.Checked = tableStyle.OddRowStyle != null;
            oddRowCellStylePreview.CellStyle = tableStyle.OddRowStyle;

            evenRowStyleCheckBox.Checked = tableStyle.EvenRowStyle != null;
            evenRowCellStylePreview.CellStyle = tableStyle.EvenRowStyle;
        }

        /// <summary>
        /// An unchecked box writes null whatever its preview holds; the preview keeps its style, so
        /// checking the box again restores it.
        /// </summary>
        private void UpdateByForm(ref TableStyle tableStyle)
        {
            tableStyle.BackgroundColor = backgroundColorComboBox.SelectedColor;
            tableStyle.Padding = paddingEditor.EditedPadding;
            tableStyle.Borders = borderDefinitionEditor.EditedBorders;

            tableStyle.HeaderStyle = headerStyleCheckBox.Checked ? headerCellStylePreview.CellStyle : null;
            tableStyle.FooterStyle = footerStyleCheckBox.Checked ? footerCellStylePreview.CellStyle : null;
            tableStyle.FirstColumnStyle = firstColumnStyleCheckBox.Checked ? firstColumnCellStylePreview.CellStyle : null;
            tableStyle.OddRowStyle = oddRowStyleCheckBox.Checked ? oddRowCellStylePreview.CellStyle : null;
            tableStyle.EvenRowStyle = evenRowStyleCheckBox.Checked ? evenRowCellStylePreview.CellStyle : null;
        }

        /// <summary>
        /// Seeds the dialog with the current preview style, which may be null. On OK it replaces
        /// the preview and forces the checkbox on. If the box was unchecked, that also fires
        /// CheckedChanged, so OnTableStyleChanged runs twice. Cancel leaves everything unchanged.
        /// </summary>
        private void EditHeaderStyleButton_Click(object sender, EventArgs e)
        {
            CellStyleEditorDialog dialog = new CellStyleEditorDialog();
            dialog.CellStyle = headerCellStylePreview.CellStyle;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                headerCellStylePreview.CellStyle = dialog.CellStyle;
                headerStyleCheckBox.Checked = true;
                OnTableStyleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the header handler, applied to the footer preview and checkbox.
        /// </summary>
        private void EditFooterStyleButton_Click(object sender, EventArgs e)
        {
            CellStyleEditorDialog dialog = new CellStyleEditorDialog();
            dialog.CellStyle = footerCellStylePreview.CellStyle;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                footerCellStylePreview.CellStyle = dialog.CellStyle;
                footerStyleCheckBox.Checked = true;
                OnTableStyleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the header handler, for the first column style.
        /// </summary>
        private void EditFirstColumnStyleButton_Click(object sender, EventArgs e)
        {
            CellStyleEditorDialog dialog = new CellStyleEditorDialog();
            dialog.CellStyle = firstColumnCellStylePreview.CellStyle;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                firstColumnCellStylePreview.CellStyle = dialog.CellStyle;
                firstColumnStyleCheckBox.Checked = true;
                OnTableStyleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the header handler, for the odd row style.
        /// </summary>
        private void EditOddRowStyleButton_Click(object sender, EventArgs e)
        {
            CellStyleEditorDialog dialog = new CellStyleEditorDialog();
            dialog.CellStyle = oddRowCellStylePreview.CellStyle;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                oddRowCellStylePreview.CellStyle = dialog.CellStyle;
                oddRowStyleCheckBox.Checked = true;
                OnTableStyleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the header handler, for the even row style.
        /// </summary>
        private void EditEvenRowStyleButton_Click(object sender, EventArgs e)
        {
            CellStyleEditorDialog dialog = new CellStyleEditorDialog();
            dialog.CellStyle = evenRowCellStylePreview.CellStyle;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                evenRowCellStylePreview.CellStyle = dialog.CellStyle;
                evenRowStyleCheckBox.Checked = true;
                OnTableStyleChanged(EventArgs.Empty);
            }
        }
        #endregion

        #region ILocalizable interface

        public string LocalizedFormName => "TableStyleEditor";

        /// <summary>
        /// Called by the constructor after InitializeComponent, so all child controls exist when
        /// the localizer processes this control.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            // Localization
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer((ILocalizable)this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }
        #endregion

        /// <summary>
        /// Toggling a checkbox counts as a change because it decides whether that cell style is
        /// written back or becomes null.
        /// </summary>
        private void HeaderStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        private void FooterStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        private void FirstColumnStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        private void OddRowStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        private void EvenRowStyleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the color combo on a color change; during the setter it is ignored because of
        /// suppressEvents.
        /// </summary>
        private void BackgroundColorComboBox_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Border edits are read back only by UpdateByForm; this handler just flags the change.
        /// </summary>
        private void BorderDefinitionEditor_ValueChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Padding edits are likewise read back only when TableStyle is next read.
        /// </summary>
        private void PaddingEditor_ValueChanged(object sender, EventArgs e)
        {
            OnTableStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the component container if present, then the base control, which also disposes
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls with layout suspended. Initial values, such as
        /// the black background color and the padding loaded from resources, are assigned before
        /// each event handler is attached, so construction raises no change notifications.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableStyleEditor));
            groupBox = new GroupBox();
            backgroundColorComboBox = new ColorComboBox();
            backgroundColorLabel = new Label();
            cellsGroupBox = new GroupBox();
            evenRowCellStylePreview = new CellStylePreview();
            editEvenRowStyleButton = new Button();
            oddRowCellStylePreview = new CellStylePreview();
            editOddRowStyleButton = new Button();
            firstColumnCellStylePreview = new CellStylePreview();
            editFirstColumnStyleButton = new Button();
            footerCellStylePreview = new CellStylePreview();
            editFooterStyleButton = new Button();
            headerCellStylePreview = new CellStylePreview();
            editHeaderStyleButton = new Button();
            evenRowStyleCheckBox = new CheckBox();
            oddRowStyleCheckBox = new CheckBox();
            firstColumnStyleCheckBox = new CheckBox();
            footerStyleCheckBox = new CheckBox();
            headerStyleCheckBox = new CheckBox();
            borderDefinitionEditor = new BorderDefinitionEditor();
            paddingEditor = new PaddingEditor(); groupBox.SuspendLayout();
            cellsGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox
            // 
            groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox.Controls.Add(backgroundColorComboBox);
            groupBox.Controls.Add(backgroundColorLabel);
            groupBox.Location = new Point(3, 3);
            groupBox.Name = "groupBox";
            groupBox.Size = new Size(514, 57);
            groupBox.TabIndex = 37;
            groupBox.TabStop = false;
            // 
            // backgroundColorComboBox
            // 
            backgroundColorComboBox.Location = new Point(144, 22);
            backgroundColorComboBox.Name = "backgroundColorComboBox";
            backgroundColorComboBox.SelectedColor = Color.Black;
            backgroundColorComboBox.Size = new Size(126, 23);
            backgroundColorComboBox.TabIndex = 30;
            backgroundColorComboBox.ColorChanged += BackgroundColorComboBox_ColorChanged;
            // 
            // backgroundColorLabel
            // 
            backgroundColorLabel.AutoSize = true;
            backgroundColorLabel.Location = new Point(8, 25);
            backgroundColorLabel.Name = "backgroundColorLabel";
            backgroundColorLabel.Size = new Size(114, 15);
            backgroundColorLabel.TabIndex = 26;
            backgroundColorLabel.Text = "##BackgroundColor";
            // 
            // cellsGroupBox
            // 
            cellsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cellsGroupBox.Controls.Add(evenRowCellStylePreview);
            cellsGroupBox.Controls.Add(editEvenRowStyleButton);
            cellsGroupBox.Controls.Add(oddRowCellStylePreview);
            cellsGroupBox.Controls.Add(editOddRowStyleButton);
            cellsGroupBox.Controls.Add(firstColumnCellStylePreview);
            cellsGroupBox.Controls.Add(editFirstColumnStyleButton);
            cellsGroupBox.Controls.Add(footerCellStylePreview);
            cellsGroupBox.Controls.Add(editFooterStyleButton);
            cellsGroupBox.Controls.Add(headerCellStylePreview);
            cellsGroupBox.Controls.Add(editHeaderStyleButton);
            cellsGroupBox.Controls.Add(evenRowStyleCheckBox);
            cellsGroupBox.Controls.Add(oddRowStyleCheckBox);
            cellsGroupBox.Controls.Add(firstColumnStyleCheckBox);
            cellsGroupBox.Controls.Add(footerStyleCheckBox);
            cellsGroupBox.Controls.Add(headerStyleCheckBox);
            cellsGroupBox.Location = new Point(3, 66);
            cellsGroupBox.Name = "cellsGroupBox";
            cellsGroupBox.Size = new Size(514, 165);
            cellsGroupBox.TabIndex = 38;
            cellsGroupBox.TabStop = false;
            cellsGroupBox.Text = "##Cells";
            // 
            // evenRowCellStylePreview
            // 
            evenRowCellStylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            evenRowCellStylePreview.CellStyle = null;
            evenRowCellStylePreview.Location = new Point(144, 131);
            evenRowCellStylePreview.Name = "evenRowCellStylePreview";
            evenRowCellStylePreview.Size = new Size(301, 23);
            evenRowCellStylePreview.TabIndex = 41;
            // 
            // editEvenRowStyleButton
            // 
            editEvenRowStyleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editEvenRowStyleButton.Location = new Point(451, 131);
            editEvenRowStyleButton.Name = "editEvenRowStyleButton";
            editEvenRowStyleButton.Size = new Size(57, 23);
            editEvenRowStyleButton.TabIndex = 40;
            editEvenRowStyleButton.Text = "...";
            editEvenRowStyleButton.UseVisualStyleBackColor = true;
            editEvenRowStyleButton.Click += EditEvenRowStyleButton_Click;
            // 
            // oddRowCellStylePreview
            // 
            oddRowCellStylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            oddRowCellStylePreview.CellStyle = null;
            oddRowCellStylePreview.Location = new Point(144, 102);
            oddRowCellStylePreview.Name = "oddRowCellStylePreview";
            oddRowCellStylePreview.Size = new Size(301, 23);
            oddRowCellStylePreview.TabIndex = 39;
            // 
            // editOddRowStyleButton
            // 
            editOddRowStyleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editOddRowStyleButton.Location = new Point(451, 102);
            editOddRowStyleButton.Name = "editOddRowStyleButton";
            editOddRowStyleButton.Size = new Size(57, 23);
            editOddRowStyleButton.TabIndex = 38;
            editOddRowStyleButton.Text = "...";
            editOddRowStyleButton.UseVisualStyleBackColor = true;
            editOddRowStyleButton.Click += EditOddRowStyleButton_Click;
            // 
            // firstColumnCellStylePreview
            // 
            firstColumnCellStylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            firstColumnCellStylePreview.CellStyle = null;
            firstColumnCellStylePreview.Location = new Point(144, 73);
            firstColumnCellStylePreview.Name = "firstColumnCellStylePreview";
            firstColumnCellStylePreview.Size = new Size(301, 23);
            firstColumnCellStylePreview.TabIndex = 37;
            // 
            // editFirstColumnStyleButton
            // 
            editFirstColumnStyleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editFirstColumnStyleButton.Location = new Point(451, 73);
            editFirstColumnStyleButton.Name = "editFirstColumnStyleButton";
            editFirstColumnStyleButton.Size = new Size(57, 23);
            editFirstColumnStyleButton.TabIndex = 36;
            editFirstColumnStyleButton.Text = "...";
            editFirstColumnStyleButton.UseVisualStyleBackColor = true;
            editFirstColumnStyleButton.Click += EditFirstColumnStyleButton_Click;
            // 
            // footerCellStylePreview
            // 
            footerCellStylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            footerCellStylePreview.CellStyle = null;
            footerCellStylePreview.Location = new Point(144, 44);
            footerCellStylePreview.Name = "footerCellStylePreview";
            footerCellStylePreview.Size = new Size(301, 23);
            footerCellStylePreview.TabIndex = 35;
            // 
            // editFooterStyleButton
            // 
            editFooterStyleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editFooterStyleButton.Location = new Point(451, 44);
            editFooterStyleButton.Name = "editFooterStyleButton";
            editFooterStyleButton.Size = new Size(57, 23);
            editFooterStyleButton.TabIndex = 34;
            editFooterStyleButton.Text = "...";
            editFooterStyleButton.UseVisualStyleBackColor = true;
            editFooterStyleButton.Click += EditFooterStyleButton_Click;
            // 
            // headerCellStylePreview
            // 
            headerCellStylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            headerCellStylePreview.CellStyle = null;
            headerCellStylePreview.Location = new Point(144, 15);
            headerCellStylePreview.Name = "headerCellStylePreview";
            headerCellStylePreview.Size = new Size(301, 23);
            headerCellStylePreview.TabIndex = 33;
            // 
            // editHeaderStyleButton
            // 
            editHeaderStyleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editHeaderStyleButton.Location = new Point(451, 15);
            editHeaderStyleButton.Name = "editHeaderStyleButton";
            editHeaderStyleButton.Size = new Size(57, 23);
            editHeaderStyleButton.TabIndex = 32;
            editHeaderStyleButton.Text = "...";
            editHeaderStyleButton.UseVisualStyleBackColor = true;
            editHeaderStyleButton.Click += EditHeaderStyleButton_Click;
            // 
            // evenRowStyleCheckBox
            // 
            evenRowStyleCheckBox.AutoSize = true;
            evenRowStyleCheckBox.Location = new Point(8, 135);
            evenRowStyleCheckBox.Name = "evenRowStyleCheckBox";
            evenRowStyleCheckBox.Size = new Size(113, 19);
            evenRowStyleCheckBox.TabIndex = 31;
            evenRowStyleCheckBox.Text = "##EvenRowStyle";
            evenRowStyleCheckBox.CheckedChanged += EvenRowStyleCheckBox_CheckedChanged;
            // 
            // oddRowStyleCheckBox
            // 
            oddRowStyleCheckBox.AutoSize = true;
            oddRowStyleCheckBox.Location = new Point(8, 106);
            oddRowStyleCheckBox.Name = "oddRowStyleCheckBox";
            oddRowStyleCheckBox.Size = new Size(111, 19);
            oddRowStyleCheckBox.TabIndex = 30;
            oddRowStyleCheckBox.Text = "##OddRowStyle";
            oddRowStyleCheckBox.CheckedChanged += OddRowStyleCheckBox_CheckedChanged;
            // 
            // firstColumnStyleCheckBox
            // 
            firstColumnStyleCheckBox.AutoSize = true;
            firstColumnStyleCheckBox.Location = new Point(8, 77);
            firstColumnStyleCheckBox.Name = "firstColumnStyleCheckBox";
            firstColumnStyleCheckBox.Size = new Size(130, 19);
            firstColumnStyleCheckBox.TabIndex = 29;
            firstColumnStyleCheckBox.Text = "##FirstColumnStyle";
            firstColumnStyleCheckBox.CheckedChanged += FirstColumnStyleCheckBox_CheckedChanged;
            // 
            // footerStyleCheckBox
            // 
            footerStyleCheckBox.AutoSize = true;
            footerStyleCheckBox.Location = new Point(8, 48);
            footerStyleCheckBox.Name = "footerStyleCheckBox";
            footerStyleCheckBox.Size = new Size(99, 19);
            footerStyleCheckBox.TabIndex = 28;
            footerStyleCheckBox.Text = "##FooterStyle";
            footerStyleCheckBox.CheckedChanged += FooterStyleCheckBox_CheckedChanged;
            // 
            // headerStyleCheckBox
            // 
            headerStyleCheckBox.AutoSize = true;
            headerStyleCheckBox.Location = new Point(8, 19);
            headerStyleCheckBox.Name = "headerStyleCheckBox";
            headerStyleCheckBox.Size = new Size(103, 19);
            headerStyleCheckBox.TabIndex = 27;
            headerStyleCheckBox.Text = "##HeaderStyle";
            headerStyleCheckBox.CheckedChanged += HeaderStyleCheckBox_CheckedChanged;
            // 
            // borderDefinitionEditor
            // 
            borderDefinitionEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            borderDefinitionEditor.EditedBorders = null;
            borderDefinitionEditor.Location = new Point(3, 237);
            borderDefinitionEditor.Name = "borderDefinitionEditor";
            borderDefinitionEditor.Size = new Size(514, 88);
            borderDefinitionEditor.TabIndex = 39;
            borderDefinitionEditor.ValueChanged += BorderDefinitionEditor_ValueChanged;
            // 
            // paddingEditor
            // 
            paddingEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            paddingEditor.EditedPadding = (ObjectPadding)resources.GetObject("paddingEditor.EditedPadding");
            paddingEditor.Location = new Point(3, 331);
            paddingEditor.Name = "paddingEditor";
            paddingEditor.Size = new Size(514, 117);
            paddingEditor.TabIndex = 40;
            paddingEditor.ValueChanged += PaddingEditor_ValueChanged;
            // 
            // TableStyleEditor
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(paddingEditor);
            Controls.Add(borderDefinitionEditor);
            Controls.Add(cellsGroupBox);
            Controls.Add(groupBox);
            Name = "TableStyleEditor";
            Size = new Size(520, 472);
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            cellsGroupBox.ResumeLayout(false);
            cellsGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
