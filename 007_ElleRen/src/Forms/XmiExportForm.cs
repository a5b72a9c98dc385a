/*
 * Lists every ModelElement of the project in a checked list, sorted by element type name and then
 * by element name, all checked at first. The list shows each item as "name (type)" through its
 * Format event. Two buttons check or clear every item, and SelectedElements reads the checked ones
 * after the dialog closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen
{
	/// <summary>
	/// Chooses the model elements of an XMI export (all of them checked at first); after OK,
	/// SelectedElements holds the checked ones.
	/// </summary>
	public class XmiExportForm : Forms.PickerDialogForm
	{
		private readonly CheckedListBox elementList;

		public override string LocalizedFormName => "XmiExportForm";

		public XmiExportForm(Project project)
			: this(project, new CheckedListBox { IntegralHeight = false, CheckOnClick = true, FormattingEnabled = true })
		{
		}

		/// <summary>
		/// The public constructor creates the list so that it can be handed to the base dialog and
		/// also kept in the field.
		/// </summary>
		private XmiExportForm(Project project, CheckedListBox elementList)
			: base("Export to XMI", elementList, new Size(420, 460))
		{
			this.elementList = elementList;
			// The item itself stays a ModelElement; only its shown text changes, so an element
			// Order of type Class shows as "Order (Class)".
			elementList.Format += (s, e) => e.Value = Describe((ModelElement)e.ListItem);
			foreach (ModelElement element in project.GetAllModelElementsInProject().OfType<ModelElement>()
				.OrderBy(x => MetaModel.Instance.GetElementType(x).Name).ThenBy(x => x.Name))
				elementList.Items.Add(element, true);

			var allButton = new Button { Name = "SelectAll", Text = "Select all" };
			var noneButton = new Button { Name = "SelectNone", Text = "Select none" };
			// The buttons sit 34 pixels above the bottom of the client area that the base size
			// set, and they are anchored to the bottom so they stay there when the dialog is
			// resized.
			allButton.SetBounds(8, ClientSize.Height - 34, 90, 26);
			noneButton.SetBounds(104, ClientSize.Height - 34, 90, 26);
			allButton.Anchor = noneButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			allButton.Click += (s, e) => CheckAll(true);
			noneButton.Click += (s, e) => CheckAll(false);
			Controls.AddRange(new Control[] { allButton, noneButton });
		}

		public List<ModelElement> SelectedElements => elementList.CheckedItems.Cast<ModelElement>().ToList();

		private static string Describe(ModelElement element)
		{
			return element.Name + " (" + MetaModel.Instance.GetElementType(element).Name + ")";
		}

		private void CheckAll(bool check)
		{
			for (int i = 0; i < elementList.Items.Count; i++)
				elementList.SetItemChecked(i, check);
		}
	}
}
