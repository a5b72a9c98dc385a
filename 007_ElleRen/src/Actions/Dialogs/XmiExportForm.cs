using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;

namespace ElleRen
{
	/// <summary>
	/// Lists the project's model elements, all checked at first; SelectedElements holds the ones
	/// left checked, which the XMI export writes.
	/// </summary>
	public class XmiExportForm : DialogForm
	{
		private CheckedListBox elementsCheckedListBox;

		public override string LocalizedFormName => "XmiExportForm";

		public IEnumerable<ModelElement> SelectedElements => elementsCheckedListBox.CheckedItems.Cast<ElementItem>().Select(x => x.Element).ToList();

		public XmiExportForm(Project project)
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			foreach (var element in project.GetAllModelElementsInProject().OfType<ModelElement>().OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase))
				elementsCheckedListBox.Items.Add(new ElementItem(element), true);
		}

		private void SetAllChecked(bool value)
		{
			for (int i = 0; i < elementsCheckedListBox.Items.Count; i++)
				elementsCheckedListBox.SetItemChecked(i, value);
		}

		private sealed class ElementItem
		{
			public ElementItem(ModelElement element) { Element = element; }

			public ModelElement Element { get; }

			public override string ToString() => Element.Name + " (" + Element.GetType().Name + ")";
		}

		private void InitializeComponent()
		{
			elementsCheckedListBox = new CheckedListBox { Name = "elementsCheckedListBox", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
			Controls.Add(elementsCheckedListBox);
			var selectionButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			var selectAllButton = new Button { Name = "selectAllButton", Text = "##SelectAll", AutoSize = true };
			selectAllButton.Click += (s, e) => SetAllChecked(true);
			var selectNoneButton = new Button { Name = "selectNoneButton", Text = "##SelectNone", AutoSize = true };
			selectNoneButton.Click += (s, e) => SetAllChecked(false);
			selectionButtons.Controls.AddRange(new Control[] { selectAllButton, selectNoneButton });
			Controls.Add(selectionButtons);
			AddDialogButtons(new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK },
				new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			ClientSize = new Size(424, 361);
			Name = "XmiExportForm";
			Text = "##ExportToXmi";
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
