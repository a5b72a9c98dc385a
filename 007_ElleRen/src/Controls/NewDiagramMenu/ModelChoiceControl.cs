/*
 * Lets the user pick a folder of a project from a themed combo box. Assigning Project fills the
 * list with every folder by name, and SelectedModel reads or sets the chosen folder. Clicking the
 * combo sets PreventClose on ParentMenu so the enclosing menu stays open while the list drops
 * down.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.NewDiagramMenu;

public partial class ModelChoiceControl : UserControl, ILocalizable {
	private Project project;
	private ThemedComboBox modelComboBox;
	private Label modelLabel;

	public ModelChoiceControl() {
		// Localization runs after InitializeComponent because it works on the child controls, and
		// they must exist first.
		InitializeComponent();
		ApplyLocalization();
	}

	public string LocalizedFormName => "ModelChoice";

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public Project Project {
		get => project;
		// A null project throws here, because the folders are read from value directly.
		set {
			project = value;
			modelComboBox.SetItems(value.GetAllFolders().Select(x =>
				new ObjectComboItem(x.Name, x)).ToArray());
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public NewDiagramMenu ParentMenu { get; set; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public Folder SelectedModel {
		// Returns null when nothing is selected or the selected item does not hold a Folder.
		get {
			var selected = modelComboBox.SelectedValue as ObjectComboItem;
			return selected != null ? selected.ObjectItem as Folder : null;
		}
		set => modelComboBox.SetSelectedObjectItemValue(value, -1);
	}

	/// <summary>
	/// ParentMenu must be assigned before the user clicks the combo, or this throws.
	/// </summary>
	private void modelComboBox_MouseClick(object sender, MouseEventArgs e) {
		ParentMenu.PreventClose = true;
	}

	#region ILocalizable Members

	public SpecializedLocalizer ApplyLocalization() {
		var localizer = Localizer.Instance.GetControlLocalizer(this);
		localizer.AutoLocalizeControl(this);
		return localizer;
	}

	#endregion ILocalizable Members
}
