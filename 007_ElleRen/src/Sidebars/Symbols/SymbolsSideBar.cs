/*
 * Puts a font picker and a toolbar above a SymbolListControl and sends the selected glyph into the
 * drawing or the shape library. Installed GDI+ families fill the combo box on load, and each font
 * change gives the list a new 20-point font and reloads it. The Insert button and the list's
 * request event both call InsertSymbol, which runs the DropSymbol command. Project changes reload
 * the list.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Dialogs.GraphicsEditor;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Versioning;

namespace ElleRen.Sidebars.Symbols
{
	public class SymbolsSidebar : BaseSidebar, ILocalizable
	{
		private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
		private Item insertButton;
		private Item addToShapeLibraryButton;
		private SymbolListControl symbolsListControl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label fontLabel;
		private ThemedComboBox fontComboBox;
		private System.ComponentModel.IContainer components = null;

		public SymbolsSidebar()
		{
			InitializeComponent();

			ApplyLocalization();

			// Disabling the sidebar also disables its child controls, including the toolbar built
			// next.
			Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.DropSymbolFromTextPath);

			InitializeToolbar();
		}

		private void InitializeToolbar()
		{
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);

			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			// Added after the designer's controls, so docking puts the toolbar at the very top,
			// above the font panel.
			Controls.Add(mainToolbar);

			insertButton = mainToolbar.AddButton("Insert", null, new ItemEventHandler(insertButton_Click), true);
			// No icon is passed, so the button shows text only.
			insertButton.ShowIcon = false;
			mainToolbar.AddSeparator();

			addToShapeLibraryButton = mainToolbar.AddButton("AddToShapeLibrary", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Add1), new ItemEventHandler(addToShapeLibraryButton_Click), true);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			LoadFonts();

			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Custom_DrillHoleDiagram))
			{
				// Hidden rather than disabled; the click handler checks the same feature again.
				addToShapeLibraryButton.Available = false;
			}
		}

		private void LoadFonts()
		{
			InstalledFontCollection fountCollection = new InstalledFontCollection();

			// Get the array of FontFamily objects.
			var ff = fountCollection.Families;

			var ffi = ff.Select(x => new ObjectComboItem(x.Name, x))
				.ToArray();

			fontComboBox.BeginUpdate();
			fontComboBox.Clear();
			fontComboBox.AddItems(ffi);
			fontComboBox.EndUpdate();

			// Setting Text raises TextChanged, whose handler loads the symbols. Without Wingdings
			// the first family is chosen instead, or null when none is installed.
			if (ffi.Any(x => ((FontFamily)x.ObjectItem).Name == "Wingdings"))
				fontComboBox.Text = "Wingdings";
			else
				fontComboBox.SelectedValue = ffi.FirstOrDefault();
		}

		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "SymbolsSideBar"; }
		}

		#endregion ILocalizable Members

		#region Events

		private void patternListBox_DoubleClick(object sender, EventArgs e)
		{
			InsertSymbol();
		}

		/// <summary>
		/// Picks the font the same way as SymbolListControl.GetShape and passes the character, the
		/// font and an empty point to the command; does nothing without a selection.
		/// </summary>
		private void InsertSymbol()
		{
			var symbol = symbolsListControl.SelectedSymbol;
			if (symbol != null)
			{
				System.Drawing.Font font;
				if (symbol.Font != null)
					font = symbol.Font;
				else
					font = new System.Drawing.Font(symbol.FamilyName, 20);

				MainForm.ApplicationProcessor.Execute(CommandCatalog.DropSymbol, new CommandArgument(symbol.Character), new CommandArgument(font), new CommandArgument(PointF.Empty));
			}
		}

		protected override void OnProjectChanged(ProjectChangeEventArgs e)
		{
			base.OnProjectChanged(e);

			// Reloads with the current SymbolsFont, swallowing any failure.
			symbolsListControl.UpdateContent();
		}

		#endregion

		private void symbolsListControl_DesignPatternApplyRequested(object sender, EventArgs e)
		{
			InsertSymbol();
		}

		private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			symbolsListControl.SymbolsFont = new System.Drawing.Font(fontComboBox.Text, 20);
			symbolsListControl.LoadSymbols();
		}

		private void fontComboBox_TextUpdate(object sender, EventArgs e)
		{
		}

		private void fontComboBox_TextChanged(object sender, EventArgs e)
		{
			// Runs on every text change, including typing and the Text set in LoadFonts;
			// exceptions from building the font or reloading are swallowed.
			try
			{
				symbolsListControl.SymbolsFont = new System.Drawing.Font(fontComboBox.Text, 20);
				symbolsListControl.LoadSymbols();
			}
			catch { }
		}

		private void insertButton_Click(object sender, EventArgs e)
		{
			InsertSymbol();
		}

		private void addToShapeLibraryButton_Click(object sender, EventArgs e)
		{
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Custom_DrillHoleDiagram))
			{
				// GetShape gives null when there is no selection or the outline is empty, and that
				// null is passed to the library unchanged.
				var gr = symbolsListControl.GetShape();
				Library.AddToLibrary(gr);
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolsSidebar));
			symbolsListControl = new SymbolListControl();
			panel1 = new System.Windows.Forms.Panel();
			fontLabel = new System.Windows.Forms.Label();
			fontComboBox = new ThemedComboBox();
			panel1.SuspendLayout();
			SuspendLayout();
			symbolsListControl.BackColor = SystemColors.Window;
			symbolsListControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			symbolsListControl.Dock = System.Windows.Forms.DockStyle.Fill;
			symbolsListControl.Location = new System.Drawing.Point(0, 51);
			symbolsListControl.Name = "symbolsListControl";
			symbolsListControl.Size = new System.Drawing.Size(403, 280);
			symbolsListControl.SymbolsFont = null;
			symbolsListControl.TabIndex = 4;
			symbolsListControl.ThumbnailSize = new System.Drawing.Size(40, 40);
			symbolsListControl.DesignPatternApplyRequested += symbolsListControl_DesignPatternApplyRequested;
			panel1.Controls.Add(fontLabel);
			panel1.Controls.Add(fontComboBox);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 25);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(403, 26);
			panel1.TabIndex = 5;
			panel1.MinimumSize = new System.Drawing.Size(200, 0);
			fontLabel.AutoSize = true;
			fontLabel.Location = new System.Drawing.Point(3, 6);
			fontLabel.Name = "fontLabel";
			fontLabel.Size = new System.Drawing.Size(42, 13);
			fontLabel.TabIndex = 1;
			fontLabel.Text = "##Font";
			fontComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			fontComboBox.Location = new System.Drawing.Point(73, 3);
			fontComboBox.Name = "fontComboBox";
			fontComboBox.Size = new System.Drawing.Size(327, 21);
			fontComboBox.TabIndex = 0;
			fontComboBox.SelectedIndexChanged += fontComboBox_SelectedIndexChanged;
			fontComboBox.TextUpdate += fontComboBox_TextUpdate;
			fontComboBox.TextChanged += fontComboBox_TextChanged;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(symbolsListControl);
			Controls.Add(panel1);
			Name = "SymbolsSideBar";
			Size = new System.Drawing.Size(403, 331);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Component Designer generated code
	}
}
