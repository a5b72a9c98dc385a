using GarreTix.Common.Commands;
using GarreTix.Controls;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.UI {
	/// <summary>
	/// Properties editor class for editing windows.  This class is used for both diagram elements as well as model elements.
	/// </summary>
	public partial class WindowDefinitionControl : PropertiesEditorPage, ILocalizable {

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowDefinitionControl"/> class.
		/// </summary>
		/// <param name="form">The parent form.</param>
		/// <param name="project">The project.</param>
		public WindowDefinitionControl(IPropertiesDialog form, Project project)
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
				// The localizer looks up this page's texts under this name, so renaming it changes
				// which texts are found.
				return "WindowDefinition";
			}
		}
		#endregion

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The diagram element.</param>
		protected override bool LoadElement(IConcreteDiagramElement item) {
			// Diagram elements are edited through their model element, so both load paths show the
			// same values.
			return LoadElement(item.ModelElement);
		}

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The model element.</param>
		protected override bool LoadElement(IModelElement item) {
			// The cast throws InvalidCastException for anything but a UIWindow.
			UIWindow window = (UIWindow)item;
			// Setting Checked to a different value raises CheckedChanged, so any of these four
			// assignments can call FieldValueChanged during load.
			this.showMaximizeButtonCheckBox.Checked = window.ShowMaximizeButton;
			this.showMinimizeButtonCheckBox.Checked = window.ShowMinimizeButton;
			this.showCloseButtonCheckBox.Checked = window.ShowCloseButton;
			this.showSizeGripCheckBox.Checked = window.ShowSizeGrip;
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
			// The command takes maximize before minimize, then close, then size grip. That differs
			// from the on-screen order, which starts with minimize. All four are bool, so swapping
			// two arguments compiles and silently exchanges their settings.
			return new SetWindowPropertiesCommand((UIWindow)item, this.showMaximizeButtonCheckBox.Checked,
				this.showMinimizeButtonCheckBox.Checked, this.showCloseButtonCheckBox.Checked, this.showSizeGripCheckBox.Checked);
		}

		/// <summary>
		/// Handles the CheckedChanged event of the showMinimizeButtonCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void showMinimizeButtonCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// All four handlers only forward to FieldValueChanged. A new checkbox needs its own
			// CheckedChanged wiring before its edits are reported.
			this.FieldValueChanged();
		}

		/// <summary>
		/// Handles the CheckedChanged event of the showMaximizeButtonCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void showMaximizeButtonCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			this.FieldValueChanged();
		}

		/// <summary>
		/// Handles the CheckedChanged event of the showCloseButtonCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void showCloseButtonCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			this.FieldValueChanged();
		}

		/// <summary>
		/// Handles the CheckedChanged event of the showSizeGripCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void showSizeGripCheckBox_CheckedChanged(object sender, System.EventArgs e) {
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
