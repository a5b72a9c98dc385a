/*
 * Lets the user choose how an element is styled: the default style, the owner's style or its
 * alternate, a named style class from the project, or a custom style edited in place. LoadStyle
 * puts an element's current settings into the radio buttons, the combo box and the property
 * editor. GetSelectedStyleKind and GetSelectedStyleClass read the choice back. SetStyleTo then
 * writes it straight onto one element, or GetStyleCommand wraps it in SetStyle commands. The
 * handlers route changes through OnSelectedStyleChanged, which keeps the property editor enabled
 * only while Custom Style is checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Controls.ThemedControls;
using ElleRen.Controls.SpecialComboBoxes;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core;
using ElleRen.Dialogs.Properties;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Styles;

public class StylePicker : UserControl, ILocalizable, ISaveableEditor
{
	private StylePropertiesEditor stylePropertiesEditor;
	private RadioButton classStyleRadioButton;
	private RadioButton customStyleRadioButton;
	private RadioButton defaultStyleRadioButton;
	private StyleClassComboBox styleClassComboBox;
	private RadioButton styleByOwnerRadioButton;
	private RadioButton alternateStyleByOwnerRadioButton;

	private System.ComponentModel.IContainer components = null;

	public event EventHandler SelectedStyleChanged;

	/// <summary>
	/// Ties the property editor's enabled state to the Custom Style button on each notification,
	/// then raises SelectedStyleChanged.
	/// </summary>
	void OnSelectedStyleChanged(EventArgs e)
	{
		stylePropertiesEditor.Enabled = customStyleRadioButton.Checked;
		SelectedStyleChanged?.Invoke(this, e);
	}

	public StylePicker()
	{
		InitializeComponent();
		ApplyLocalization();

		stylePropertiesEditor.Enabled = customStyleRadioButton.Checked;
	}

	private void defaultStyleRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		OnSelectedStyleChanged(EventArgs.Empty);
	}

	private void customStyleRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		// This runs on both checking and unchecking, so a style object to edit exists once Custom
		// Style is involved; an existing edited style is kept.
		if(stylePropertiesEditor.EditedStyle == null)
			stylePropertiesEditor.EditedStyle = new ItemStyle("Custom");

		OnSelectedStyleChanged(EventArgs.Empty);
	}

	private void classStyleRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		// Fires for both checking and unchecking, so the combo box is enabled only while Style by
		// Class is selected.
		styleClassComboBox.Enabled = classStyleRadioButton.Checked;

		OnSelectedStyleChanged(EventArgs.Empty);
	}

	private void styleClassComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Notifies first; checking the radio button afterwards raises
		// classStyleRadioButton_CheckedChanged, which notifies a second time.
		OnSelectedStyleChanged(EventArgs.Empty);

		//To avoid recursion, only check the button if the combobox was indeed clicked by the user.
		if(styleClassComboBox.Focused)
			classStyleRadioButton.Checked = true;
	}

	private void stylePropertiesEditor_EditedStyleChanged(object sender, StylePropertyEventArgs e)
	{
		OnSelectedStyleChanged(EventArgs.Empty);
	}

	public void LoadStyle(IStyleable element)
	{
		// Style classes are reloaded only for project items; for other elements the combo box
		// keeps whatever list it already had.
		if(element is IIdentifiableProjectItem project)
		{
			LoadClasses(project.Project);
		}

		if(element.HasDefaultStyle)
		{
			stylePropertiesEditor.EditedStyle = new ItemStyle("Custom");
			defaultStyleRadioButton.Checked = true;
		}
		else if(!string.IsNullOrEmpty(element.StyleClass))
		{
			if(element.StyleClass == "@Owner")
				styleByOwnerRadioButton.Checked = true;
			else if(element.StyleClass == "@OwnerAlternate")
				alternateStyleByOwnerRadioButton.Checked = true;
			else
			{
				styleClassComboBox.Text = element.StyleClass;
				classStyleRadioButton.Checked = true;
			}

			stylePropertiesEditor.EditedStyle = new ItemStyle(element.Style);
		}
		else
		{
			stylePropertiesEditor.EditedStyle = new ItemStyle(element.Style);
			customStyleRadioButton.Checked = true;
		}

		// Raised explicitly because setting Checked on a button that is already checked fires no
		// CheckedChanged.
		OnSelectedStyleChanged(EventArgs.Empty);
	}

	private void LoadClasses(Project project)
	{
		if(project == null)
			return;

		// Falls back to the default style set when the project has none. Only entries with a class
		// name and category None are offered.
		StyleSet styleSet = project.StyleSet ?? StyleSet.Default;
		styleClassComboBox.BindStyles(
			styleSet.Styles.Where(x =>
				x.Key.ClassName != null &&
				x.Key.Category == ElementCategory.None).ToList());
	}

	/// <summary>
	/// Targets the element itself, or for a model element the elements ElementUtils.BreakGroups
	/// returns for it, all under one combined SetStyle command. Default passes null for both class
	/// and style, StyleClass passes only the class name, and CustomStyle passes only the edited
	/// style.
	/// </summary>
	public Command GetStyleCommand(IStyleable element)
	{
		List<IStyleable> elements = new List<IStyleable>();

		if(element is IModelElement elt)
			elements.AddRange(ElementUtils.BreakGroups(elt));
		else
			elements.Add(element);

		switch(GetSelectedStyleKind())
		{
			case StyleKind.Default:
				return CombinedCommand.Create("SetStyle",
					(IStyleable x) => new SetStyleCommand(x, null, null), elements);
			case StyleKind.StyleClass:
				return CombinedCommand.Create("SetStyle",
					(IStyleable x) => new SetStyleCommand(x, GetSelectedStyleClass(), null), elements);
			case StyleKind.CustomStyle:
				return CombinedCommand.Create("SetStyle",
					(IStyleable x) => new SetStyleCommand(x, null, GetCurrentCustomStyle()), elements);
		}

		return null;
	}

	/// <summary>
	/// Both owner buttons count as StyleClass because GetSelectedStyleClass maps them to the
	/// reserved class names. With no button checked, the result is CustomStyle.
	/// </summary>
	public StyleKind GetSelectedStyleKind()
	{
		if(defaultStyleRadioButton.Checked)
			return StyleKind.Default;
		else if(classStyleRadioButton.Checked || styleByOwnerRadioButton.Checked || alternateStyleByOwnerRadioButton.Checked)
			return StyleKind.StyleClass;

		return StyleKind.CustomStyle;
	}

	public string GetSelectedStyleClass()
	{
		if(styleByOwnerRadioButton.Checked)
			return "@Owner";
		else if(alternateStyleByOwnerRadioButton.Checked)
			return "@OwnerAlternate";

		// Trimmed so spaces typed around the name are dropped, e.g. " Title " becomes "Title".
		return styleClassComboBox.Text.Trim();
	}

	public ItemStyle GetCurrentCustomStyle()
	{
		return stylePropertiesEditor.EditedStyle;
	}

	#region Localization

	/// <summary>
	/// Looks up texts under the "Style" and "Control" keys for the five radio buttons only, and
	/// always returns null.
	/// </summary>
	public SpecializedLocalizer ApplyLocalization()
	{
		var controls = new Dictionary<string, System.ComponentModel.Component>
		{
			{ "DefaultStyle", defaultStyleRadioButton },
			{ "StyleByOwner", styleByOwnerRadioButton },
			{ "StyleByOwnerAlternate", alternateStyleByOwnerRadioButton },
			{ "StyleByClass", classStyleRadioButton },
			{ "CustomStyle", customStyleRadioButton },
		};

		Localizer.Instance.LocalizeComponents("Style", "Control", controls);

		return null;
	}

	public string LocalizedFormName => "Style";

	#endregion

	/// <summary>
	/// Clears whichever of Style and StyleClass the chosen kind does not use, so the element never
	/// keeps both.
	/// </summary>
	public void SetStyleTo(IStyleable styleable)
	{
		switch(GetSelectedStyleKind())
		{
			case StyleKind.Default:
				styleable.Style = null;
				styleable.StyleClass = null;
				break;
			case StyleKind.StyleClass:
				styleable.Style = null;
				styleable.StyleClass = GetSelectedStyleClass();
				break;
			case StyleKind.CustomStyle:
				styleable.StyleClass = null;
				styleable.Style = GetCurrentCustomStyle();
				break;
		}
	}

	public object GetEditorState()
	{
		return new Tuple<ItemStyle, string>(GetCurrentCustomStyle(), GetSelectedStyleClass());
	}

	public void SetEditorState(object state)
	{
		// Anything other than this exact tuple type is ignored. Restoring does not change which
		// radio button is checked.
		if(state is Tuple<ItemStyle, string> tuple)
		{
			stylePropertiesEditor.EditedStyle = tuple.Item1;
			styleClassComboBox.Text = tuple.Item2;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}

	/// <summary>
	/// Default Style starts checked and the property editor starts disabled. The two owner buttons
	/// have no CheckedChanged handler of their own.
	/// </summary>
	private void InitializeComponent()
	{
		classStyleRadioButton = new RadioButton();
		customStyleRadioButton = new RadioButton();
		defaultStyleRadioButton = new RadioButton();
		styleClassComboBox = new StyleClassComboBox();
		stylePropertiesEditor = new StylePropertiesEditor();
		styleByOwnerRadioButton = new RadioButton();
		alternateStyleByOwnerRadioButton = new RadioButton();
		SuspendLayout();

		classStyleRadioButton.AutoSize = true;
		classStyleRadioButton.Location = new Point(4, 60);
		classStyleRadioButton.Name = "classStyleRadioButton";
		classStyleRadioButton.Size = new Size(96, 19);
		classStyleRadioButton.TabIndex = 3;
		classStyleRadioButton.Text = "Style by Class";
		classStyleRadioButton.UseVisualStyleBackColor = true;
		classStyleRadioButton.CheckedChanged += classStyleRadioButton_CheckedChanged;

		customStyleRadioButton.AutoSize = true;
		customStyleRadioButton.Location = new Point(4, 91);
		customStyleRadioButton.Name = "customStyleRadioButton";
		customStyleRadioButton.Size = new Size(95, 19);
		customStyleRadioButton.TabIndex = 5;
		customStyleRadioButton.Text = "Custom Style";
		customStyleRadioButton.UseVisualStyleBackColor = true;
		customStyleRadioButton.CheckedChanged += customStyleRadioButton_CheckedChanged;

		defaultStyleRadioButton.AutoSize = true;
		defaultStyleRadioButton.Checked = true;
		defaultStyleRadioButton.Location = new Point(4, 3);
		defaultStyleRadioButton.Name = "defaultStyleRadioButton";
		defaultStyleRadioButton.Size = new Size(91, 19);
		defaultStyleRadioButton.TabIndex = 0;
		defaultStyleRadioButton.TabStop = true;
		defaultStyleRadioButton.Text = "Default Style";
		defaultStyleRadioButton.UseVisualStyleBackColor = true;
		defaultStyleRadioButton.CheckedChanged += defaultStyleRadioButton_CheckedChanged;

		styleClassComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		styleClassComboBox.AutoCompleteFromDropDown = false;
		styleClassComboBox.AutoCompleteMode = AutoCompleteMode.None;
		styleClassComboBox.AutoCompleteSource = AutoCompleteSource.None;
		styleClassComboBox.AutoHeight = false;
		styleClassComboBox.BackColor = SystemColors.Window;
		styleClassComboBox.BorderColor = SystemColors.WindowFrame;
		styleClassComboBox.ButtonSize = 20;
		styleClassComboBox.CustomItemDrawing = false;
		styleClassComboBox.DataSource = null;
		styleClassComboBox.DisplayMember = null;
		styleClassComboBox.DropDownHeight = 252;
		styleClassComboBox.DropDownKind = ComboBoxKind.DropDown;
		styleClassComboBox.DropDownWidth = 0;
		styleClassComboBox.ItemCreationFunc = null;
		styleClassComboBox.ItemHeight = 30;
		styleClassComboBox.ItemOffset = 3;
		styleClassComboBox.ItemPadding = new Padding(2);
		styleClassComboBox.Localizer = null;
		styleClassComboBox.Location = new Point(123, 53);
		styleClassComboBox.MaxDropDownItems = 10;
		styleClassComboBox.MaxLength = 32767;
		styleClassComboBox.Name = "styleClassComboBox";
		styleClassComboBox.SelectedIndex = -1;
		styleClassComboBox.SelectedItem = null;
		styleClassComboBox.SelectedListItem = null;
		styleClassComboBox.SelectedValue = null;
		styleClassComboBox.SelectionLength = 0;
		styleClassComboBox.SelectionStart = 0;
		styleClassComboBox.ShowBorder = true;
		styleClassComboBox.Size = new Size(353, 32);
		styleClassComboBox.TabIndex = 4;
		styleClassComboBox.UseDefaultTheme = true;
		styleClassComboBox.UseSystemTheme = true;
		styleClassComboBox.ValueMember = null;
		styleClassComboBox.SelectedIndexChanged += styleClassComboBox_SelectedIndexChanged;

		stylePropertiesEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		stylePropertiesEditor.BackColor = Color.FromArgb(240, 240, 240);
		stylePropertiesEditor.EditedSubStyle = null;
		stylePropertiesEditor.Enabled = false;
		stylePropertiesEditor.ForeColor = Color.Black;
		stylePropertiesEditor.GroupBackColor = Color.WhiteSmoke;
		stylePropertiesEditor.GroupForeColor = Color.Gray;
		stylePropertiesEditor.HoverGroupBackColor = Color.White;
		stylePropertiesEditor.IsFieldStyling = false;
		stylePropertiesEditor.Location = new Point(22, 116);
		stylePropertiesEditor.Name = "stylePropertiesEditor";
		stylePropertiesEditor.ShowAdvancedSettings = false;
		stylePropertiesEditor.Size = new Size(454, 266);
		stylePropertiesEditor.TabIndex = 6;
		stylePropertiesEditor.EditedStyleChanged += stylePropertiesEditor_EditedStyleChanged;

		styleByOwnerRadioButton.AutoSize = true;
		styleByOwnerRadioButton.Location = new Point(4, 28);
		styleByOwnerRadioButton.Name = "styleByOwnerRadioButton";
		styleByOwnerRadioButton.Size = new Size(102, 19);
		styleByOwnerRadioButton.TabIndex = 1;
		styleByOwnerRadioButton.Text = "Style by owner";
		styleByOwnerRadioButton.UseVisualStyleBackColor = true;

		alternateStyleByOwnerRadioButton.AutoSize = true;
		alternateStyleByOwnerRadioButton.Location = new Point(161, 28);
		alternateStyleByOwnerRadioButton.Name = "alternateStyleByOwnerRadioButton";
		alternateStyleByOwnerRadioButton.Size = new Size(152, 19);
		alternateStyleByOwnerRadioButton.TabIndex = 2;
		alternateStyleByOwnerRadioButton.Text = "Alternate style by owner";
		alternateStyleByOwnerRadioButton.UseVisualStyleBackColor = true;

		AutoScaleMode = AutoScaleMode.None;
		Controls.Add(alternateStyleByOwnerRadioButton);
		Controls.Add(styleByOwnerRadioButton);
		Controls.Add(styleClassComboBox);
		Controls.Add(stylePropertiesEditor);
		Controls.Add(classStyleRadioButton);
		Controls.Add(customStyleRadioButton);
		Controls.Add(defaultStyleRadioButton);
		Name = "StylePicker";
		Size = new Size(480, 384);
		ResumeLayout(false);
		PerformLayout();
	}
}
