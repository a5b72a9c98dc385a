using System.ComponentModel;
using GarreTix.Common.Utils;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Resources;
using ElleRen.Svg;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.Inserting;

/// <summary>
/// The modal dialog for specifying new relation.
/// </summary>
public class RelationInsertForm : DialogForm
{
	private Diagram diagram;
	private IConcreteDiagramElement fromElement;
	private IConcreteDiagramElement toElement;

	private Button okButton;
	private Button cancelButton;
	private Label fromElementLabel;
	private Label toElementLabel;
	private ThemedComboBox fromElementComboBox;
	private ThemedComboBox toElementComboBox;
	private Button swapButton;

	/// <summary>Diagram to be used for creating the element.</summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Diagram Diagram { get => diagram; set => diagram = value; }

	/// <summary>Element which is connected to TargetElement.</summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IConcreteDiagramElement FromElement { get => fromElement; set => fromElement = value; }

	/// <summary>Element which is connected from SourceElement.</summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IConcreteDiagramElement ToElement { get => toElement; set => toElement = value; }

	private IContainer components = null;

	/// <summary>Initialize a new instance of RelationInsertForm</summary>
	public RelationInsertForm(Diagram diagram)
	{
		InitializeComponent();
		InitializeScalingAndTheme();
		this.diagram = diagram;
		// Equal minimum and maximum heights let the dialog resize only horizontally.
		SetMaximumSize(new Size(2000, 152));
		SetMinimumSize(new Size(280, 152));
	}

	/// <summary cref="Form.OnLoad"/>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		SetIcons();
	}

	private void SetIcons()
	{
		swapButton.Image = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Swap).GetNormalIcon(this);
	}

	private void BindData()
	{
		var list = new List<ObjectComboItem>();
		// Sorting by name gives both combos the same item order.
		var elementList = diagram.AllElements
			.OrderBy(x => x.Name)
			.ToList();

		foreach (var element in elementList)
		{
			// The meta type name is appended so elements that share a name can still be told apart
			// in the list.
			var metaType = MetaModel.Instance.GetElementType(element.ModelElement);

			list.Add(
				new ObjectComboItem
				(
					element.Name + " (" + metaType.Name + ")",
					element
				)
			);
		}

		// Both combos get this one array, so a given index points to the same element in each.
		// SwapButton_Click depends on that.
		var availableItems = list.ToArray();

		fromElementComboBox.BeginUpdate();
		fromElementComboBox.AddItems(availableItems);
		fromElementComboBox.EndUpdate();

		toElementComboBox.BeginUpdate();
		toElementComboBox.AddItems(availableItems);
		toElementComboBox.EndUpdate();

		// This preselects the FromElement and ToElement values assigned before the dialog is
		// shown.
		fromElementComboBox.SetSelectedObjectItemValue(fromElement);
		toElementComboBox.SetSelectedObjectItemValue(toElement);
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// SelectedItem is non-null here because OK stays disabled until both combos have a
		// selection.
		fromElement = (IConcreteDiagramElement)((ObjectComboItem)fromElementComboBox.SelectedItem).ObjectItem;
		toElement = (IConcreteDiagramElement)((ObjectComboItem)toElementComboBox.SelectedItem).ObjectItem;
	}

	/// <summary>
	/// OK starts disabled and becomes enabled only once both ends are chosen. Both handlers must
	/// keep the same condition.
	/// </summary>
	private void FromElementComboBox_SelectedIndexChanged(object sender, EventArgs e)
		=> okButton.Enabled = fromElementComboBox.SelectedItem != null && toElementComboBox.SelectedItem != null;

	private void ToElementComboBox_SelectedIndexChanged(object sender, EventArgs e)
		=> okButton.Enabled = fromElementComboBox.SelectedItem != null && toElementComboBox.SelectedItem != null;

	/// <summary>
	/// Binding on Load, not in the constructor, means properties set between construction and
	/// ShowDialog are taken into account.
	/// </summary>
	private void RelationInsertForm_Load(object sender, EventArgs e)
		=> BindData();

	private void SwapButton_Click(object sender, EventArgs e)
	{
		// The swap goes by index because both lists hold identical items. An index of -1 carries
		// over as a cleared selection, and OK is then disabled again.
		var fromIndex = fromElementComboBox.SelectedIndex;
		var toIndex = toElementComboBox.SelectedIndex;

		// swap selected values
		toElementComboBox.SelectedIndex = fromIndex;
		fromElementComboBox.SelectedIndex = toIndex;
	}

	/// <summary cref="Form.OnDpiChanged"/>
#if !MONO
	protected override void OnDpiChanged(DpiChangedEventArgs e)
	{
		base.OnDpiChanged(e);
		// The SVG icon is rendered for the current DPI, so it has to be rebuilt whenever the DPI
		// changes.
		SetIcons();
	}
#endif

	/// <inheritdoc />
	public override string LocalizedFormName => "RelationInsertForm";

	/// <summary>Clean up any resources being used.</summary>
	/// <param name="disposing">
	/// True if managed resources should be disposed;
	/// otherwise, false.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		okButton = new Button();
		cancelButton = new Button();
		fromElementLabel = new Label();
		toElementLabel = new Label();
		fromElementComboBox = new ThemedComboBox();
		toElementComboBox = new ThemedComboBox();
		swapButton = new Button();
		SuspendLayout();
		// 
		// okButton
		// 
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.DialogResult = DialogResult.OK;
		okButton.Enabled = false;
		okButton.Location = new Point(236, 79);
		okButton.Name = "okButton";
		okButton.Size = new Size(75, 23);
		okButton.TabIndex = 5;
		okButton.Text = "%%Buttons.OK";
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += OkButton_Click;
		// 
		// cancelButton
		// 
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(317, 79);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new Size(75, 23);
		cancelButton.TabIndex = 6;
		cancelButton.Text = "%%Buttons.Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		// 
		// fromElementLabel
		// 
		fromElementLabel.AutoSize = true;
		fromElementLabel.Location = new Point(12, 15);
		fromElementLabel.Name = "fromElementLabel";
		fromElementLabel.Size = new Size(82, 13);
		fromElementLabel.TabIndex = 7;
		fromElementLabel.Text = "##FromElement";
		// 
		// toElementLabel
		// 
		toElementLabel.AutoSize = true;
		toElementLabel.Location = new Point(12, 42);
		toElementLabel.Name = "toElementLabel";
		toElementLabel.Size = new Size(72, 13);
		toElementLabel.TabIndex = 8;
		toElementLabel.Text = "##ToElement";
		// 
		// fromElementComboBox
		// 
		fromElementComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		fromElementComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Ordinary;
		fromElementComboBox.Location = new Point(117, 12);
		fromElementComboBox.Name = "fromElementComboBox";
		fromElementComboBox.Size = new Size(236, 21);
		fromElementComboBox.TabIndex = 9;
		fromElementComboBox.SelectedIndexChanged += FromElementComboBox_SelectedIndexChanged;
		// 
		// toElementComboBox
		// 
		toElementComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		toElementComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Ordinary;
		toElementComboBox.Location = new Point(117, 39);
		toElementComboBox.Name = "toElementComboBox";
		toElementComboBox.Size = new Size(236, 21);
		toElementComboBox.TabIndex = 10;
		toElementComboBox.SelectedIndexChanged += ToElementComboBox_SelectedIndexChanged;
		// 
		// swapButton
		// 
		swapButton.Anchor = AnchorStyles.Right;
		swapButton.Location = new Point(359, 12);
		swapButton.Name = "swapButton";
		swapButton.Size = new Size(33, 48);
		swapButton.TabIndex = 11;
		swapButton.UseVisualStyleBackColor = true;
		swapButton.Click += SwapButton_Click;
		// 
		// RelationInsertForm
		// 
		AcceptButton = okButton;
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new Size(404, 113);
		Controls.Add(swapButton);
		Controls.Add(toElementComboBox);
		Controls.Add(fromElementComboBox);
		Controls.Add(toElementLabel);
		Controls.Add(fromElementLabel);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		Location = new Point(0, 0);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "RelationInsertForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "New Relation";
		Load += RelationInsertForm_Load;
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion
}
