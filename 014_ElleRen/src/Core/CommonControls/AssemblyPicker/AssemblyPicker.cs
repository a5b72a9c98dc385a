/*
 * A control that lets the user pick assembly files. SelectedAssemblies holds full paths, and the
 * list box shows items carrying both the full path and the file name. The Add and Remove handlers
 * keep the two lists in the same order, so an index in one matches the other.
 */
using System.ComponentModel;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Projecting.Aliases;


namespace ElleRen.Core.CommonControls.AssemblyPicker;

public partial class AssemblyPicker : UserControl, ILocalizable
{
	/// <summary>
	/// Hidden from designer serialization so the list is not written into generated initialization
	/// code.
	/// </summary>
	[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
	public List<string> SelectedAssemblies { get; private set; } = [];

	/// <summary>
	/// The property only stores and returns the backing field, with no checks.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Framework SelectedFramework 
	{
		get 
		{
			return _selectedFramework; 
		}
		set
		{ 
			_selectedFramework = value;
		}
	}

	public AssemblyPicker()
	{
		InitializeComponent();

		// ApplyLocalization dereferences Localizer.Instance, so it runs only when a localizer
		// exists.
		if (Localizer.Instance != null)
		{
			ApplyLocalization();

    	}
		openFileDialog.Filter = "Assemblies (*.exe;*.dll)|*.exe;*.dll|All files|*.*";
	}

	private void BrowseButton_Click(object sender, EventArgs e)
	{
		if (openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			string[] fileNames = openFileDialog.FileNames;
			// Each chosen file is added to both lists; picking the same file twice adds it twice.
			foreach (string fileName in fileNames)
			{
				string shortFileName = Path.GetFileName(fileName);
				assemblyListBox.Items.Add(new NamedComboItem(fileName, shortFileName));
				SelectedAssemblies.Add(fileName);
			}
		}
	}

	private void RemoveButton_Click(object sender, EventArgs e)
	{
		if (assemblyListBox.SelectedIndex != -1)
		{
			// The selected index is read before the list box item is removed, since removing it
			// first would change SelectedIndex.
			SelectedAssemblies.RemoveAt(assemblyListBox.SelectedIndex);
			assemblyListBox.Items.RemoveAt(assemblyListBox.SelectedIndex);
		}
	}

	public SpecializedLocalizer ApplyLocalization()
	{
		// Button captions come from the shared Buttons section of Global, and the returned
		// localizer is for this control's own Default section.
		SpecializedLocalizer globalLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
    	globalLocalizer.Localize("Add", addButton);
        globalLocalizer.Localize("Remove", removeButton);
    
    	return Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Default");
	}

	public string LocalizedFormName
	{
		get { return "AssemblyPicker"; }
	}
}
