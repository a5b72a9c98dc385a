using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using GarreTix.Localization;
using System.Collections.Generic;

namespace ElleRen.Dialogs.Properties.SysML {
	public partial class SysMLPropertyControl : PropertiesEditorPage, ILocalizable {
		/// <summary>
		/// This constructor applies no localization and leaves propertyDefinitionControl.Project
		/// unset. Only the two-argument constructor does both.
		/// </summary>
		public SysMLPropertyControl() {
			InitializeComponent();
		}

		#region ILocalizable Members

		public string LocalizedFormName {
			get
			{
				return "SysMLPropertyDefinition";
			}
		}
		#endregion

		public SysMLPropertyControl(IPropertiesDialog form, Project project)
			: base(form, project) {
			InitializeComponent();
			ApplyLocalization();
			// The nested editor gets its project here; nothing else on this page sets it.
			propertyDefinitionControl.Project = project;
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
			// Loading is delegated to the nested PropertyDefinitionControl. The as cast yields
			// null for an element that is not an IUmlProperty, and the nested control then
			// receives null.
			return propertyDefinitionControl.LoadElement(item.ModelElement as IUmlProperty);
		}

		/// <summary>
		/// Called to load the item into the dialog that the dialog is editing.
		/// </summary>
		/// <param name="item">The model element.</param>
		protected override bool LoadElement(IModelElement item) {
			return propertyDefinitionControl.LoadElement(item as IUmlProperty);
		}

		/// <summary>
		/// Called when the save button is pressed.  Here developers can use this method to return a command that the dialog will execute.
		/// This method is used in case where the item in question is a diagram element.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		public override Command GetSaveCommand(ref IConcreteDiagramElement item) {
			return null;
		}

		/// <summary>
		/// Called when the save button is pressed.  Here developers can use this method to return a command that the dialog will execute
		/// This method is used in case where the item in question is a model element.
		/// </summary>
		/// <param name="item">The item to edit.</param>
		public override Command GetSaveCommand(ref IModelElement item) {
			// Same as cast: a non-property item passes null to
			// propertyDefinitionControl.GetSaveCommand.
			IUmlProperty node = item as IUmlProperty;
			List<Command> commands = new List<Command>();
			commands.Add(propertyDefinitionControl.GetSaveCommand(node));
			// The list holds one command. Further commands for this page belong in the same list
			// so that one combined command covers them.
			return new CombinedCommand("SysMLPropertyProperties", commands);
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
