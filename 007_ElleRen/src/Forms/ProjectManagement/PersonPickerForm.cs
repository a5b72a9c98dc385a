/*
 * Dialog that lists every person in the management data's common person list and exposes the one
 * the user picked. Person stays null until OK is clicked. It then holds the selected item's
 * person, or null if nothing is selected. Cancel leaves it unchanged.
 */
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;
using ElleRen.Sidebars.Persons;

namespace ElleRen.Forms.ProjectManagement
{
	public partial class PersonPickerForm : GarreTix.Controls.Base.DialogForm
	{
		public override string LocalizedFormName
		{
			get { return "PersonPickerForm"; }
		}

		public Person Person
		{
			get { return person; }
		}


		private ManagementData managementData;
		private Person person;

		public PersonPickerForm(ManagementData managementData)
		{
			InitializeComponent();

			InitializeScalingAndTheme();

			this.managementData = managementData;

			BindPersons();
		}

		private void BindPersons()
		{
			personEnhancedListBox.BeginUpdate();
			personEnhancedListBox.Clear();

			foreach (var person in managementData.CommonData.Persons)
				personEnhancedListBox.AddItem(new PersonListItem(person), false);

			personEnhancedListBox.EndUpdate();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The selection is read in the click handler, before the dialog closes with the OK
			// result.
			person = GetSelectedPerson();
		}

		private Person GetSelectedPerson()
		{
			return (personEnhancedListBox.SelectedListItem as PersonListItem)?.Person;
		}
	}
}
