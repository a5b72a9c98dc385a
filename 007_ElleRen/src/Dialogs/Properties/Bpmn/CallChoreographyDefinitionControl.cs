using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.Bpmn {
	/// <summary>
	/// Control that allows the user to create properties for BPMN call choreographies.
	/// </summary>
	public partial class CallChoreographyDefinitionControl : PropertiesEditorPage, ILocalizable {

		#region ILocalizable Members

		/// <summary>
		/// The name of this form for localization.
		/// </summary>
		public string LocalizedFormName {
			get {
				return "CallChoreographyDefinitionControl";
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CallChoreographyDefinitionControl"/> class.
		/// </summary>
		/// <param name="form">The parent form.</param>
		/// <param name="project">The project.</param>
		public CallChoreographyDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project) {
			InitializeComponent();
			ApplyLocalization();
			// The user can pick only BpmnChoreographyDiagram items. A reference already held by
			// the element is still shown on load, whatever its type.
			this.elementReferenceBox.Filter = delegate(IIdentifiableProjectItem x) { return x is BpmnChoreographyDiagram; };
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
			// The cast throws InvalidCastException for anything but a BpmnCallChoreography.
			var callChoreography = (BpmnCallChoreography)item;
			// The picker's project comes from the element being loaded, not from the project
			// passed to the constructor.
			this.elementReferenceBox.Project = item.Project;
			// The current reference is shown as it is, including null when none is set.
			this.elementReferenceBox.SelectedReference = callChoreography.CalledChoreography;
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
			var callChoreog = (BpmnCallChoreography)item;
			List<Command> commands = new List<Command>();
			commands.Add(new SetCalledChoreographyCommand(callChoreog, this.elementReferenceBox.SelectedReference));
			// The list holds one command. Further commands for this page belong in the same list
			// so that one combined command covers them.
			return new CombinedCommand("SetCallChoreographyProperties", commands);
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
