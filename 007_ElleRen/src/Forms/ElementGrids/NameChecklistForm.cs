/*
 * Subclasses pass the available names to the constructor and then set CheckedNames, which rebuilds
 * the list box. Names typed in by hand are checked at once. The checked items are read back as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Lets the user check names out of a list (the columns an element grid shows); a name that
	/// is not listed yet can be typed and added.
	/// </summary>
	public abstract class NameChecklistForm : DialogForm
	{
		private readonly List<string> availableNames;
		private CheckedListBox namesListBox;
		private ThemedTextBox newNameTextBox;
		private Button addButton;
		private Button okButton;
		private Button cancelButton;

		protected NameChecklistForm(IEnumerable<string> availableNames)
		{
			this.availableNames = availableNames.ToList();
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			// Starts with every available name listed and none checked.
			CheckedNames = new List<string>();
		}

		/// <summary>
		/// The checked names; setting it lists the available names and these, and checks these.
		/// </summary>
		protected List<string> CheckedNames
		{
			get { return namesListBox.CheckedItems.Cast<string>().ToList(); }
			set
			{
				namesListBox.Items.Clear();
				// Union drops duplicates. For example, available {B, A} with value {C} lists A, B,
				// C and checks only C.
				foreach (string name in availableNames.Union(value ?? new List<string>()).OrderBy(x => x))
					namesListBox.Items.Add(name, value != null && value.Contains(name));
			}
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			string name = newNameTextBox.Text.Trim();
			// Blank text is ignored, and a name already listed is neither added again nor checked;
			// the box is cleared either way.
			if (name.Length > 0 && !namesListBox.Items.Contains(name))
				namesListBox.Items.Add(name, true);
			newNameTextBox.Text = "";
		}

		private void InitializeComponent()
		{
			namesListBox = new CheckedListBox { Name = "namesListBox", CheckOnClick = true, IntegralHeight = false, Location = new Point(12, 12), Size = new Size(260, 220) };
			namesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			newNameTextBox = new ThemedTextBox { Name = "newNameTextBox", Location = new Point(12, 241), Size = new Size(179, 23) };
			addButton = new Button { Name = "addButton", Text = "##Add", Location = new Point(197, 240), Size = new Size(75, 25) };
			addButton.Click += AddButton_Click;
			okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK, Location = new Point(116, 272), Size = new Size(75, 25) };
			cancelButton = new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 272), Size = new Size(75, 25) };
			newNameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			addButton.Anchor = okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			SuspendLayout();
			CancelButton = cancelButton;
			ClientSize = new Size(284, 309);
			Controls.AddRange(new Control[] { namesListBox, newNameTextBox, addButton, okButton, cancelButton });
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
