/*
 * A WinForms user control that edits the four edges of an ObjectPadding through numeric boxes and
 * raises ValueChanged when the user changes them. Assigning EditedPadding loads the value into the
 * boxes with events suppressed and clears WasChanged. Reading it copies the boxes back into the
 * stored padding first. A fifth "all" box copies its value into the four edge boxes, but only
 * while it has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Localization;
using GarreTix.Common.Drawing;

namespace ElleRen.Forms.ProjectDocumenting.Themes;

public class PaddingEditor : UserControl, ILocalizable
{
	/// <summary>
	/// Set only while the EditedPadding setter runs, so the box changes it causes neither set
	/// WasChanged nor raise ValueChanged.
	/// </summary>
	private bool suppressEvents = false;
	private ObjectPadding editedPadding;
	private bool wasChanged;
	private IContainer components = null;
	private GroupBox paddingGroupBox;
	private GarreTix.Controls.ThemedControls.ThemedNumericUpDown bottomNumericUpDown;
	private GarreTix.Controls.ThemedControls.ThemedNumericUpDown topNumericUpDown;
	private GarreTix.Controls.ThemedControls.ThemedNumericUpDown rightNumericUpDown;
	private GarreTix.Controls.ThemedControls.ThemedNumericUpDown leftNumericUpDown;
	private GarreTix.Controls.ThemedControls.ThemedNumericUpDown allNumericUpDown;
	private Label allLabel;
	private Label bottomLabel;
	private Label topLabel;
	private Label rightLabel;
	private Label leftLabel;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ObjectPadding EditedPadding
	{
		get
		{
			// Reading pulls the current box values into the field, so the result reflects any
			// edits made since the last assignment.
			UpdateByForm(ref editedPadding);
			return editedPadding;
		}
		set
		{
			suppressEvents = true;
			editedPadding = value;
			SetToForm(value);
			WasChanged = false;
			suppressEvents = false;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool WasChanged
	{
		get { return wasChanged; }
		set { wasChanged = value; }
	}

	#region ILocalizable Members

	public string LocalizedFormName { get { return "PaddingEditor"; } }

	#endregion

	public event EventHandler ValueChanged;

	protected virtual void OnValueChanged(EventArgs e)
	{
		if (suppressEvents)
			return;
		// WasChanged is set before subscribers run, so a handler can already see it as true.
		WasChanged = true;
		if (ValueChanged != null)
		{
			ValueChanged(this, e);
		}
	}

	public PaddingEditor()
	{
		InitializeComponent();
		// Runs after InitializeComponent so the localizer sees the fully built controls.
		ApplyLocalization();
	}

	private void SetToForm(ObjectPadding value)
	{
		// Shows the smallest edge, e.g. left 4, right 8, top 2, bottom 6 shows 2.
		allNumericUpDown.Value = (decimal)Math.Min(
			Math.Min(value.Left, value.Right),
			Math.Min(value.Top, value.Bottom));
		leftNumericUpDown.Value = (decimal)value.Left;
		rightNumericUpDown.Value = (decimal)value.Right;
		topNumericUpDown.Value = (decimal)value.Top;
		bottomNumericUpDown.Value = (decimal)value.Bottom;
	}

	private void UpdateByForm(ref ObjectPadding editedPadding)
	{
		editedPadding.Left = (float)leftNumericUpDown.Value;
		editedPadding.Right = (float)rightNumericUpDown.Value;
		editedPadding.Top = (float)topNumericUpDown.Value;
		editedPadding.Bottom = (float)bottomNumericUpDown.Value;
	}

	private void AllNumericUpDown_ValueChanged(object sender, EventArgs e)
	{
		// Assignments to this box from code, as in SetToForm, are ignored, so only the user's own
		// edits spread to the edges.
		if (!allNumericUpDown.IsFocused)
			return;
		// Each edge assignment can fire that edge's handler, so subscribers may receive several
		// ValueChanged calls for one change here.
		leftNumericUpDown.Value = allNumericUpDown.Value;
		rightNumericUpDown.Value = allNumericUpDown.Value;
		topNumericUpDown.Value = allNumericUpDown.Value;
		bottomNumericUpDown.Value = allNumericUpDown.Value;
		OnValueChanged(EventArgs.Empty);
	}

	public SpecializedLocalizer ApplyLocalization()
	{
		SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer(this);
		sl.AutoLocalizeControl(this);
		return sl;
	}

	private void leftNumericUpDown_ValueChanged(object sender, EventArgs e)
	{
		OnValueChanged(EventArgs.Empty);
	}

	private void rightNumericUpDown_ValueChanged(object sender, EventArgs e)
	{
		OnValueChanged(EventArgs.Empty);
	}

	private void topNumericUpDown_ValueChanged(object sender, EventArgs e)
	{
		OnValueChanged(EventArgs.Empty);
	}

	private void bottomNumericUpDown_ValueChanged(object sender, EventArgs e)
	{
		OnValueChanged(EventArgs.Empty);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Every numeric box accepts whole numbers from 0 to 100 and starts at 100.
	/// </summary>
	private void InitializeComponent()
	{
		paddingGroupBox = new GroupBox();
		bottomNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
		topNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
		rightNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
		leftNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
		allNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
		allLabel = new Label();
		bottomLabel = new Label();
		topLabel = new Label();
		rightLabel = new Label();
		leftLabel = new Label();
		paddingGroupBox.SuspendLayout();
		((ISupportInitialize)bottomNumericUpDown).BeginInit();
		((ISupportInitialize)topNumericUpDown).BeginInit();
		((ISupportInitialize)rightNumericUpDown).BeginInit();
		((ISupportInitialize)leftNumericUpDown).BeginInit();
		((ISupportInitialize)allNumericUpDown).BeginInit();
		SuspendLayout();
		// 
		// paddingGroupBox
		// 
		paddingGroupBox.Controls.Add(bottomNumericUpDown);
		paddingGroupBox.Controls.Add(topNumericUpDown);
		paddingGroupBox.Controls.Add(rightNumericUpDown);
		paddingGroupBox.Controls.Add(leftNumericUpDown);
		paddingGroupBox.Controls.Add(allNumericUpDown);
		paddingGroupBox.Controls.Add(allLabel);
		paddingGroupBox.Controls.Add(bottomLabel);
		paddingGroupBox.Controls.Add(topLabel);
		paddingGroupBox.Controls.Add(rightLabel);
		paddingGroupBox.Controls.Add(leftLabel);
		paddingGroupBox.Dock = DockStyle.Fill;
		paddingGroupBox.Location = new Point(0, 0);
		paddingGroupBox.Name = "paddingGroupBox";
		paddingGroupBox.Size = new Size(439, 117);
		paddingGroupBox.TabIndex = 36;
		paddingGroupBox.TabStop = false;
		paddingGroupBox.Text = "##Padding";
		// 
		// bottomNumericUpDown
		// 
		bottomNumericUpDown.AutoHeight = true;
		bottomNumericUpDown.BackColor = SystemColors.Window;
		bottomNumericUpDown.BorderColor = SystemColors.WindowFrame;
		bottomNumericUpDown.ButtonSize = 20;
		bottomNumericUpDown.DecimalPlaces = 0;
		bottomNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
		bottomNumericUpDown.Location = new Point(308, 77);
		bottomNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		bottomNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
		bottomNumericUpDown.Name = "bottomNumericUpDown";
		bottomNumericUpDown.ShowBorder = true;
		bottomNumericUpDown.Size = new Size(106, 22);
		bottomNumericUpDown.TabIndex = 36;
		bottomNumericUpDown.ThousandsSeparator = false;
		bottomNumericUpDown.UseDefaultTheme = true;
		bottomNumericUpDown.UseSystemTheme = true;
		bottomNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
		bottomNumericUpDown.ValueChanged += new EventHandler(bottomNumericUpDown_ValueChanged);
		// 
		// topNumericUpDown
		// 
		topNumericUpDown.AutoHeight = true;
		topNumericUpDown.BackColor = SystemColors.Window;
		topNumericUpDown.BorderColor = SystemColors.WindowFrame;
		topNumericUpDown.ButtonSize = 20;
		topNumericUpDown.DecimalPlaces = 0;
		topNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
		topNumericUpDown.Location = new Point(308, 49);
		topNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		topNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
		topNumericUpDown.Name = "topNumericUpDown";
		topNumericUpDown.ShowBorder = true;
		topNumericUpDown.Size = new Size(106, 22);
		topNumericUpDown.TabIndex = 35;
		topNumericUpDown.ThousandsSeparator = false;
		topNumericUpDown.UseDefaultTheme = true;
		topNumericUpDown.UseSystemTheme = true;
		topNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
		topNumericUpDown.ValueChanged += new EventHandler(topNumericUpDown_ValueChanged);
		// 
		// rightNumericUpDown
		// 
		rightNumericUpDown.AutoHeight = true;
		rightNumericUpDown.BackColor = SystemColors.Window;
		rightNumericUpDown.BorderColor = SystemColors.WindowFrame;
		rightNumericUpDown.ButtonSize = 20;
		rightNumericUpDown.DecimalPlaces = 0;
		rightNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
		rightNumericUpDown.Location = new Point(89, 75);
		rightNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		rightNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
		rightNumericUpDown.Name = "rightNumericUpDown";
		rightNumericUpDown.ShowBorder = true;
		rightNumericUpDown.Size = new Size(106, 22);
		rightNumericUpDown.TabIndex = 34;
		rightNumericUpDown.ThousandsSeparator = false;
		rightNumericUpDown.UseDefaultTheme = true;
		rightNumericUpDown.UseSystemTheme = true;
		rightNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
		rightNumericUpDown.ValueChanged += new EventHandler(rightNumericUpDown_ValueChanged);
		// 
		// leftNumericUpDown
		// 
		leftNumericUpDown.AutoHeight = true;
		leftNumericUpDown.BackColor = SystemColors.Window;
		leftNumericUpDown.BorderColor = SystemColors.WindowFrame;
		leftNumericUpDown.ButtonSize = 20;
		leftNumericUpDown.DecimalPlaces = 0;
		leftNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
		leftNumericUpDown.Location = new Point(89, 47);
		leftNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		leftNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
		leftNumericUpDown.Name = "leftNumericUpDown";
		leftNumericUpDown.ShowBorder = true;
		leftNumericUpDown.Size = new Size(106, 22);
		leftNumericUpDown.TabIndex = 33;
		leftNumericUpDown.ThousandsSeparator = false;
		leftNumericUpDown.UseDefaultTheme = true;
		leftNumericUpDown.UseSystemTheme = true;
		leftNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
		leftNumericUpDown.ValueChanged += new EventHandler(leftNumericUpDown_ValueChanged);
		// 
		// allNumericUpDown
		// 
		allNumericUpDown.AutoHeight = true;
		allNumericUpDown.BackColor = SystemColors.Window;
		allNumericUpDown.BorderColor = SystemColors.WindowFrame;
		allNumericUpDown.ButtonSize = 20;
		allNumericUpDown.DecimalPlaces = 0;
		allNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
		allNumericUpDown.Location = new Point(89, 19);
		allNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		allNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
		allNumericUpDown.Name = "allNumericUpDown";
		allNumericUpDown.ShowBorder = true;
		allNumericUpDown.Size = new Size(106, 22);
		allNumericUpDown.TabIndex = 32;
		allNumericUpDown.ThousandsSeparator = false;
		allNumericUpDown.UseDefaultTheme = true;
		allNumericUpDown.UseSystemTheme = true;
		allNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
		allNumericUpDown.ValueChanged += new EventHandler(AllNumericUpDown_ValueChanged);
		// 
		// allLabel
		// 
		allLabel.AutoSize = true;
		allLabel.Location = new Point(6, 22);
		allLabel.Name = "allLabel";
		allLabel.Size = new Size(35, 15);
		allLabel.TabIndex = 31;
		allLabel.Text = "##All";
		// 
		// bottomLabel
		// 
		bottomLabel.AutoSize = true;
		bottomLabel.Location = new Point(225, 80);
		bottomLabel.Name = "bottomLabel";
		bottomLabel.Size = new Size(61, 15);
		bottomLabel.TabIndex = 30;
		bottomLabel.Text = "##Bottom";
		// 
		// topLabel
		// 
		topLabel.AutoSize = true;
		topLabel.Location = new Point(225, 52);
		topLabel.Name = "topLabel";
		topLabel.Size = new Size(40, 15);
		topLabel.TabIndex = 29;
		topLabel.Text = "##Top";
		// 
		// rightLabel
		// 
		rightLabel.AutoSize = true;
		rightLabel.Location = new Point(6, 80);
		rightLabel.Name = "rightLabel";
		rightLabel.Size = new Size(49, 15);
		rightLabel.TabIndex = 28;
		rightLabel.Text = "##Right";
		// 
		// leftLabel
		// 
		leftLabel.AutoSize = true;
		leftLabel.Location = new Point(6, 52);
		leftLabel.Name = "leftLabel";
		leftLabel.Size = new Size(41, 15);
		leftLabel.TabIndex = 27;
		leftLabel.Text = "##Left";
		// 
		// PaddingEditor
		// 
		AutoScaleMode = AutoScaleMode.None;
		Controls.Add(paddingGroupBox);
		Name = "PaddingEditor";
		Size = new Size(439, 117);
		paddingGroupBox.ResumeLayout(false);
		paddingGroupBox.PerformLayout();
		((ISupportInitialize)bottomNumericUpDown).EndInit();
		((ISupportInitialize)topNumericUpDown).EndInit();
		((ISupportInitialize)rightNumericUpDown).EndInit();
		((ISupportInitialize)leftNumericUpDown).EndInit();
		((ISupportInitialize)allNumericUpDown).EndInit();
		ResumeLayout(false);
	}
}
