using GarreTix.Common.Commands;
using GarreTix.Controls;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.UI {
	/// <summary>
	/// Properties editor class for editing radio buttons.  This class is used for both diagram elements as well as model elements.
	/// </summary>
	public partial class RadioButtonDefinitionControl : PropertiesEditorPage, ILocalizable {

		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButtonDefinitionControl"/> class.
		/// </summary>
		/// <param name="form">The parent form.</param>
		/// <param name="project">The project.</param>
		public RadioButtonDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project) {
			InitializeComponent();
			ApplyLocalization();
		}

		#region ILocalizable Members

		/// <summary>
		/// Applies localized texts to the controls of this page.
		/// </summary>
		public SpecializedLocalizer ApplyLocalization() {
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		/// <summary>
		/// The name of this form for localization.
		/// </summary>
		public string LocalizedFormName
		{
			get
			{
				return "RadioButtonDefinition";
			}
		}
		#endregion

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The diagram element.</param>
		protected override bool LoadElement(IConcreteDiagramElement item) {
			// Diagram elements are edited through their model element, so both load paths show the
			// same value.
			return LoadElement(item.ModelElement);
		}

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The model element.</param>
		protected override bool LoadElement(IModelElement item) {
			// The cast throws InvalidCastException if this page is given anything other than a
			// UIRadioButton; no other element type is handled.
			UIRadioButton radioButton = (UIRadioButton)item;
			this.checkedCheckBox.Checked = radioButton.IsChecked;
			return true;
		}

		/// <summary>
		/// Called when the save button is pressed.  Here developers can use this method to return a command that the dialog will execute.
		/// This method is used in case where the item in question is a diagram element.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		public override Command GetSaveCommand(ref IConcreteDiagramElement item) {
			// No command is built for the diagram element itself; in this class only the
			// model-element overload produces one.
			return null;
		}

		/// <summary>
		/// Called when the save button is pressed.  Here developers can use this method to return a command that the dialog will execute
		/// This method is used in case where the item in question is a model element.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		public override Command GetSaveCommand(ref IModelElement item) {
			// The checkbox is read at save time, so the command carries whatever state the user
			// left ticked.
			return new SetRadioButtonCheckedCommand((UIRadioButton)item, this.checkedCheckBox.Checked);
		}

		/// <summary>
		/// Handles the CheckedChanged event of the checkedCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void checkedCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// Reports each change to the base page. Loading a value that differs from the current
			// state also raises CheckedChanged and lands here.
			this.FieldValueChanged();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
