using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.Bpmn {
	/// <summary>
	/// Control that allows the user to edit BPMN data inputs
	/// </summary>
	public partial class DataInputDefinitionControl : PropertiesEditorPage, ILocalizable {

		#region ILocalizable Members

		/// <summary>
		/// The name of this form for localization.
		/// </summary>
		public string LocalizedFormName {
			get {
				return "DataInputDefinitionControl";
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="DataInputDefinitionControl"/> class.
		/// </summary>
		/// <param name="form">The parent form.</param>
		/// <param name="project">The project.</param>
		public DataInputDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project) {
			InitializeComponent();
			ApplyLocalization();
			// NewElementType and Filter both name BpmnDataState. Keeping them the same type means
			// whatever the picker offers passes the as cast in GetSaveCommand.
			this.stateReferenceBox.NewElementType = typeof(BpmnDataState);
			this.stateReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnDataState; };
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
		#endregion

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The diagram element.</param>
		protected override bool LoadElement(IConcreteDiagramElement item) {
			return LoadElement(item.ModelElement);
		}

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The model element.</param>
		protected override bool LoadElement(IModelElement item) {
			// The cast throws InvalidCastException for anything but a BpmnDataInput.
			var dataInput = (BpmnDataInput)item;
			// The picker's project comes from the element being loaded, not from the project
			// passed to the constructor.
			this.stateReferenceBox.Project = item.Project;
			this.stateReferenceBox.SelectedReference = dataInput.State;
			this.isCollectionCheckBox.Checked = dataInput.IsCollection;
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
			var dataInput = (BpmnDataInput)item;
			List<Command> commands = new List<Command>();
			commands.Add(new SetCollectionCommand(dataInput, this.isCollectionCheckBox.Checked));
			// Confirm is called before SelectedReference is read for SetDataStateCommand. A null
			// result adds nothing; a non-null command is listed ahead of SetDataStateCommand.
			Command referenceCommand = this.stateReferenceBox.Confirm();
			if (referenceCommand != null) { commands.Add(referenceCommand); }
			// The as cast turns an empty selection or a reference that is not a BpmnDataState into
			// null, and the command receives that null.
			commands.Add(new SetDataStateCommand(dataInput, this.stateReferenceBox.SelectedReference as BpmnDataState));
			return new CombinedCommand("SetDataInputProperties", commands);
		}

		/// <summary>
		/// Handles the CheckedChanged event of the isCollectionCheckBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void isCollectionCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// Only the checkbox reports changes; the state picker has no change handler on this
			// page.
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
