/*
 * Shows the project's requirement elements in an editable grid. Requirement elements are UML
 * classes that carry the Requirement stereotype, and each row stores its element in Tag. BindData
 * rebuilds the whole grid from the project every time the form is activated or after any add,
 * paste or delete. Cell edits, deletions, additions and diagram inserts are sent to the project as
 * commands rather than written to the model directly. Row heights survive a rebuild because they
 * are stored on each element as a hidden "TableRowHeight" tagged value, written on resize and read
 * back in BindData. The "insert to diagram" flow hands the selected element from the context menu
 * to the diagram menu through the diagram menu's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.DiagramMenu;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Drawing;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs;
using ElleRen.Dialogs.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Printing.Tables;
using ElleRen.Core.DiagramItems.UmlObjects;
using DiagramEventArgs = ElleRen.Controls.DiagramMenu.DiagramEventArgs;

namespace ElleRen.Forms.ElementGrids
{
    public partial class RequirementsForm : MainFormChild, ElleRen.Controls.TabSwitch.IThumbnailForm
	{
		/// <summary>
		/// Static, so one thumbnail image is shared by every instance of this form; GetThumbnail
		/// creates it on first use.
		/// </summary>
		private static System.Drawing.Image myIcon;
		private BetterToolbar mainToolbar;
		private Item addRequirementButton;
		private Item refreshButton;
		private Item exportButton;
		private Item printButton;
		private Item pasteRequirementButton;
		private TextBoxItem filterTextBox;
		private Item findLabel;
		private SpecializedLocalizer localizer;
		/// <summary>
		/// All four columns are recreated on every InitializeGrid call; their Index values identify
		/// the edited column in Grid_CellEdited and their cells are read in ApplyNameFilter.
		/// </summary>
		private GarreTix.Controls.FastGrid.GridColumn idColumn;
		private GarreTix.Controls.FastGrid.GridColumn nameColumn;
		private GarreTix.Controls.FastGrid.GridColumn requirementIDColumn;
		private GarreTix.Controls.FastGrid.GridColumn textColumn;
		private BetterContextMenu contextMenu;
		private Item propertiesMenuItem;
		private Item insertToDiagramMenuItem;
		private Item deleteMenuItem;

        /// <summary>
        /// Gets the name of the localization category used for form localization.
        /// </summary>
		public		override	string			LocalizedFormName
		{
			get
			{
				return	"RequirementsForm";
			}
		}

		/// <summary>
		/// Hidden from designer serialization, so the designer never writes the project reference
		/// into InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project		Project
		{
			get
			{
				return	this.project;
			}
			set
			{
				this.project = value;
			}
		}
		private Project		project;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequirementsForm"/> class.
        /// </summary>
		public RequirementsForm(MainForm mainForm, Project project) : base(mainForm)
		{
			// Must run first: it creates the grid and diagram menu and wires their events, which
			// the later setup and handlers rely on.
			this.InitializeComponent();
			this.project = project;
			this.InitializeToolbar();
			this.InitializeContextMenu();
		}

		private void	InitializeToolbar()
		{
			// The toolbar gets the form's localizer before any items are added to it.
			SpecializedLocalizer localizer  = GarreTix.Localization.Localizer.Instance.GetLocalizer(this);

			this.mainToolbar			= new BetterToolbar();
			this.mainToolbar.Renderer	= ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.mainToolbar.Localizer	= localizer;
			this.mainToolbar.AutoHeight	= true;
			this.mainToolbar.Dock		= DockStyle.Top;
			this.mainToolbar.Visible	= true;
			this.Controls.Add(this.mainToolbar);

			this.addRequirementButton	= this.mainToolbar.AddButton("AddRequirement", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), this.AddRequirementButton_Click, true);
			this.mainToolbar.AddSeparator();
			this.refreshButton			= this.mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.Properties.Resources.RefreshWide), this.RefreshButton_Click, false);
			this.mainToolbar.AddSeparator();
			this.exportButton			= this.mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), this.ExportButton_Click, true);
			this.printButton			= this.mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Properties.Resources.Print1), this.PrintButton_Click, true);
			this.mainToolbar.AddSeparator();
			this.pasteRequirementButton	= this.mainToolbar.AddButton("PasteRequirements", SvgIcon.FromBytes(Resources.Properties.Resources.Paste1), this.PasteRequirementsButton_Click, true);
			this.mainToolbar.AddSeparator();
			this.findLabel				= this.mainToolbar.AddIcon(SvgIcon.FromBytes(Resources.Properties.Resources.Search1));
			// The filter box is 120 wide, and every text change refilters the rows at once.
			this.filterTextBox			= this.mainToolbar.AddTextBox(this.FilterTextBox_TextChanged, 120);
		}

		private void PasteRequirementsButton_Click(object sender, ItemEventArgs e)
		{
			this.PasteRequirements();
		}

		private void	InitializeContextMenu()
		{
			SpecializedLocalizer localizer  = GarreTix.Localization.Localizer.Instance.GetLocalizer(this);

			this.contextMenu			= new BetterContextMenu();	
			this.contextMenu.Renderer	= ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.contextMenu.Localizer	= localizer;

			this.propertiesMenuItem		= this.contextMenu.AddItem("Properties", this.PropertiesMenuItem_Click);
			this.contextMenu.AddItem(new SeparatorItem());
			// This item has no click handler; its GroupOpening handler loads the diagram menu with
			// the open diagrams and the selected element before the group opens.
			this.insertToDiagramMenuItem	= this.contextMenu.AddItem("InsertToDiagram");
			this.insertToDiagramMenuItem.GroupOpening += this.InsertToDiagramMenuItem_DropDownOpening;
			this.deleteMenuItem			= this.contextMenu.AddItem("Delete", this.DeleteMenuItem_Click);
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// Uses GetType() rather than a fixed type, so the icon is looked up in the resources
			// of the runtime type.
			ComponentResourceManager resources = new ComponentResourceManager( this.GetType() );
			this.Icon	= ( ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) ) );
		}

		protected override void OnActivated( EventArgs e )
		{
			base.OnActivated( e );
			// Runs on every activation. When the feature is unavailable, the form is disabled and
			// Close is queued with BeginInvoke so it runs after the activation handling returns,
			// not inside it.
			if( !ApplicationInfo.IsAvailableFeature( ApplicationFeature.Requirements ) )
			{
				this.Enabled	= false;
				this.BeginInvoke( new MethodInvoker( this.CloseIt ) );
			}
			else
			{
				// Rebuilding on each activation picks up changes made in other windows while this
				// form was in the background.
				this.BindData();
			}
		}

		private void CloseIt()
		{
			this.Close();
		}

		private void InitializeGrid()
		{
			SpecializedLocalizer localizer	= GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");

			// The default row height of 50 replaces the designer's 25, so each data row is tall
			// enough for multi-line text.
			this.grid.FixedColumns	= 1;
			this.grid.FixedRows		= 1;
			this.grid.DefaultRowHeight = 50;

			this.grid.Clear();

			// Row 0 is the header row, fixed at 20 pixels and not resizable; ApplyNameFilter
			// starts at row 1 to skip it.
			GridRow	headerRow	= this.grid.AddRow(false);
			headerRow.BasicHeight	= 20;
			headerRow.IsResizable	= false;
			// Column order must match the value order passed to AddRow in BindData: blank, Uid,
			// Name, RequirementId, Text.
			this.grid.AddColumn("", "", 20);
			this.idColumn			= new GarreTix.Controls.FastGrid.GridColumn(this.grid.Data, "ID", "ID", false);
			this.grid.AddColumn(this.idColumn);
			this.nameColumn			= this.grid.AddColumn("Name", localizer.Get("Name"));
			this.nameColumn.IsEditable	= true;
			this.requirementIDColumn = this.grid.AddColumn("RequirementID", localizer.Get("ID"));
			this.requirementIDColumn.IsEditable	= true;
			this.textColumn		= this.grid.AddColumn("Text", localizer.Get("Text"));
			this.textColumn.BasicWidth	= 350;
			this.textColumn.EditorType	= ValueEditorType.Memo;
			this.textColumn.IsEditable	= true;
		}

		private void BindData()
		{
			// SaveView and RestoreView surround the rebuild so the grid's view state carries over
			// the Clear in InitializeGrid.
			this.grid.SaveView();
			this.grid.BeginUpdate();
			this.InitializeGrid();

			GridStyle	obsoleteStyle	= new GridStyle();
			// Alpha 40 on red gives a pale tint, used for requirements that appear on no diagram.
			obsoleteStyle.BackgroundColor	= Color.FromArgb(40, Color.Red);

			// Despite its name, this list holds every UML class that has the "Requirement"
			// stereotype.
			List<UmlClass>	filters		= this.project.GetElements(true, true, true).OfType<UmlClass>().Where(x => x.ContainsStereotype((Stereotype)"Requirement")).ToList();
			foreach( UmlClass	filter in filters)
			{
                RequirementStereotype	requirementStereotype	= filter.StereotypeInstances.OfType<RequirementStereotype>().FirstOrDefault();
				// A class without a RequirementStereotype instance gets a null ID and an empty
				// text cell.
				GridRow	row			= this.grid.AddRow("", filter.Uid, filter.Name, requirementStereotype?.RequirementId, requirementStereotype?.Text ?? "");
				row.Tag				= filter;
				var    standardRowHeightProperty = filter.Base.GetTaggedValue("TableRowHeight");
				if( standardRowHeightProperty != null )
				{
					// An unparseable stored height falls back to 20.
					var headerRowHeight = Parsers.ParseIntInvariant(standardRowHeightProperty.Value?.ToString(), 20);
					row.BasicHeight = headerRowHeight;
				}
				if( filter.IsUsedOnDiagram == false )
				{
					row.Style	= obsoleteStyle;
				}
			}
			this.grid.EndUpdate();
			this.grid.RestoreView();
		}

        private void ExportButton_Click(object sender, EventArgs e)
		{
			this.grid.Save();
		}

		private void FilterTextBox_TextChanged(object sender, EventArgs e)
		{
			this.ApplyNameFilter(this.filterTextBox.Text);
		}

        public override SpecializedLocalizer ApplyLocalization()
        {
            this.localizer = base.ApplyLocalization();
            return this.localizer;
        }

		private void ApplyNameFilter(string nameFilter)
		{
			// The match is case-insensitive. It is a substring test on name, requirement ID or
			// text, so filter "LOG" matches the name "Login", and an empty filter shows every row.
			nameFilter	= nameFilter.ToLower();
			for(int i = 1; i < this.grid.Data.Rows.Count; i++)
			{
				var nameCell	= this.grid.Data.GetCell(this.nameColumn, i);
				string name		= nameCell.Value.ToString().ToLower();
				var idCell		= this.grid.Data.GetCell(this.requirementIDColumn, i);
				// The ID cell can hold null (see BindData), so it is read with null propagation
				// and defaults to "".
				string id		= idCell.Value?.ToString().ToLower() ?? "";
				var textCell	= this.grid.Data.GetCell(this.textColumn, i);
				string text		= textCell.Value.ToString().ToLower();
				
				if( name.Contains(nameFilter) || id.Contains(nameFilter) || text.Contains(nameFilter) )
				{
					this.grid.Data.Rows[i].Visible	= true;
				}
				else
				{
					this.grid.Data.Rows[i].Visible	= false;
				}
			}

			// Recomputes the grid layout after the row visibility changes.
			this.grid.Data.UpdateLayout();
		}

		private void Grid_CellEdited(object sender, CellEditedEventArgs e)
		{
			// Takes the element from the current row, relying on the edited cell being in that
			// row.
			var element	= this.grid.CurrentRow.Tag as UmlClass;
			if( element != null )
			{
				if( e.ColumnIndex == this.nameColumn.Index )
				{
					// A null new value becomes an empty string. Edits to any column other than
					// name, ID or text are ignored.
					var command	= new RenameModelElementCommand(element, (e.NewValue ?? "").ToString());
					this.project.Execute(command);
				}
				else if( e.ColumnIndex == this.requirementIDColumn.Index )
				{
					// ID and text edits are dropped for a class with no RequirementStereotype
					// instance. The field names "requirementId" and "text" are passed as strings
					// to the command.
					var reqStereotype	= element.GetStereotypeInstance<RequirementStereotype>();
					if( reqStereotype != null )
					{
						var command	= new SetRequirementFieldCommand(reqStereotype, "requirementId", (e.NewValue ?? "").ToString());
						this.project.Execute(command);
					}
				}
				else if( e.ColumnIndex == this.textColumn.Index )
				{
					var reqStereotype	= element.GetStereotypeInstance<RequirementStereotype>();
					if( reqStereotype != null )
					{
						var command	= new SetRequirementFieldCommand(reqStereotype, "text", (e.NewValue ?? "").ToString());
						this.project.Execute(command);
					}
				}
			}
		}

		private void RefreshButton_Click(object sender, EventArgs e)
		{
			this.BindData();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// The print dialog is shown modally over the parent form and disposed when it closes.
			using(TablePrintForm printDialog = new TablePrintForm(this.grid))
			{
				printDialog.ShowDialog(this.ParentForm);
			}
		}

        public System.Drawing.Image GetThumbnail()
        {
            // The first caller's control is passed to GetLargeIcon; later calls on any instance
            // return the cached image.
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Requirements1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

		private void AddRequirementButton_Click(object sender, EventArgs e)
		{
			this.AddRequirement();
		}

		private void AddRequirement()
		{
			// The default name is generated for a class with the requirement stereotype, before
			// the element is added through a command.
			UmlClass umlClass	= new UmlClass(this.Project, this.Project.GetDefaultName(typeof(UmlClass), (Stereotype)"requirement"));
			umlClass.AddStereotype((Stereotype)"requirement");
			AddModelElementsCommand command	= new AddModelElementsCommand(this.project, new List<IModelElement> { umlClass });
			this.project.Execute(command);
			
			using(ItemPropertiesForm propertiesForm = new ItemPropertiesForm(this.Project, umlClass))
			{
				propertiesForm.Owner = this.ParentForm;
				// Modal; BindData runs only after the dialog closes, so the grid shows the values
				// just entered.
				propertiesForm.ShowDialog(this);
				this.BindData();
			}
		}

		private void PasteRequirements()
		{
			RichTextBox	dataObjectTextBox = new RichTextBox();
			// RTF is tried first and the RichTextBox converts it to plain text; if that yields
			// nothing, plain Unicode clipboard text is used instead.
			dataObjectTextBox.Rtf = Clipboard.GetText(TextDataFormat.Rtf);
			dataObjectTextBox.SelectAll();
			dataObjectTextBox.SelectionAlignment = HorizontalAlignment.Left;
			if( dataObjectTextBox.Text.Length == 0 )
			{
				dataObjectTextBox.Text = Clipboard.GetText(TextDataFormat.UnicodeText);
				dataObjectTextBox.SelectAll();
				dataObjectTextBox.SelectionAlignment = HorizontalAlignment.Left;
			}
			if( dataObjectTextBox.Text.Length > 0 )
			{
				List<IModelElement>	requirements	= new List<IModelElement>();
                // Splits the text into rows of cells; each row becomes one new requirement.
                List<List<string>> cellGrid = StringUtils.SplitTable(dataObjectTextBox.Text);

				int importCount	= 0;
				foreach(var cellList in cellGrid)
				{
					string	id			= "";
					string  name		= "";
					string	text		= "";

					// Take and Skip give null for a missing cell instead of throwing, so short
					// rows are safe here.
					string	id1			= cellList.Take(1).FirstOrDefault()?.Trim();
					string	id2			= cellList.Skip(1).Take(1).FirstOrDefault()?.Trim();
					string	id3			= cellList.Skip(2).Take(1).FirstOrDefault()?.Trim();
					// A row with cells ["R-1", "Login", "Users can log in"] gives ID "R-1", name
					// "Login" and that text. With two cells the name stays "", and with one cell
					// only the text is set. Cells past the third are ignored.
					if( cellList.Count == 1 )
					{
						// Just text
						text		= id1;
					}
					else if( cellList.Count == 2 )
					{
						// Id and text
						id			= id1;
						text		= id2;
					}
					else if( cellList.Count > 2 )
					{
						// Id, name and text
						id			= id1;
						name		= id2;
						text		= id3;
					}

					UmlClass	umlClass	= new UmlClass(this.Project, this.Project.GetDefaultName(typeof(UmlClass), (Stereotype)"requirement"));
					RequirementStereotype	requirementStereotype	= new RequirementStereotype();
					requirementStereotype.RequirementId	= id;
					requirementStereotype.Text	= text;
					// The assignment replaces the generated default name, even when the name is
					// "".
					umlClass.Name			= name;
					umlClass.AddStereotype(requirementStereotype);
					requirements.Add(umlClass);

					++importCount;
				}

				AddModelElementsCommand command	= new AddModelElementsCommand(this.project, requirements);
				// Every pasted row is added by one command, run with command.Execute() rather than
				// through Project.Execute as elsewhere in this form.
				command.Execute();

				this.BindData();
			}
			
			// The text box was only used to convert clipboard content, so it is disposed once the
			// paste is done.
			dataObjectTextBox.Dispose();
		}

		private void PropertiesMenuItem_Click(object sender, EventArgs e)
		{
			using(ItemPropertiesForm propertiesForm = new ItemPropertiesForm(this.Project, this.GetSelectedRequirement()))
			{
				propertiesForm.ShowDialog(this);
			}
		}

		private ModelElement GetSelectedRequirement()
		{
			// Uses the current row's Tag; a row whose Tag is not a ModelElement, such as the
			// header, yields null.
			ModelElement	selectedRequirement	= this.grid.CurrentRow.Tag as ModelElement;
			return	selectedRequirement;
		}

		private void DeleteMenuItem_Click(object sender, EventArgs e)
		{
			ModelElement	requirement	= this.GetSelectedRequirement();
			DeleteFromProjectCommand command	= new DeleteFromProjectCommand(
				new ModelElement[] { requirement }, this.Project, false);
			this.Project.Execute(command);
			this.BindData();
		}

		private void Grid_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Right )
			{
				// The menu opens on a right click anywhere in the grid; its actions apply to the
				// current row, not to the row under the pointer.
				this.contextMenu.ShowMenu(this.grid);
			}
		}

		private void DiagramMenu_DiagramSelected(object sender, DiagramEventArgs e)
		{
			if( e.Diagram != null )
			{
				// Tag holds the list set in InsertToDiagramMenuItem_DropDownOpening. Nothing is
				// done if the Tag is not that list or no diagram was chosen.
				List<IModelElement>	elements	= this.diagramMenu.Tag as List<IModelElement>;
				if( elements != null )
				{
					List<Command>	commands	= new List<Command>();
					foreach(ModelElement element in elements)
					{
						List<Command>	addCommands	= ElementCreationHelper.CreateAddCommands(e.Diagram, element, DiagramControl.ApplicationToolSettings.Default);
						commands.AddRange(addCommands);
					}
					// The add commands for every element are combined and executed as one named
					// command.
					CombinedCommand		command		= new CombinedCommand(
						"AddElementToDiagram",
						commands);
					this.Project.Execute(command);
				}
			}
		}
		private void InsertToDiagramMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			this.diagramMenu.NavigateToClickedDiagram	= false;
			this.diagramMenu.ShowMoreButton				= true;
			this.diagramMenu.MainForm					= this.MainForm;
			// Only the diagrams the main form has open are offered.
			this.diagramMenu.Diagrams					= this.MainForm.GetOpenDiagrams();
			this.diagramMenu.Tag						= new List<IModelElement> { this.GetSelectedRequirement() };
		}

		private void Grid_RowResized(object sender, RowEventArgs e)
		{
			// Update dimensions in project
			if( e.Row.Tag is ModelElement element )
			{
				// Any earlier height value is removed first, so each element holds at most one
				// "TableRowHeight" entry. It is stored hidden and read back by BindData.
				var	heightProperty	= element.Base.GetTaggedValue("TableRowHeight");
				if( heightProperty != null )
				{
					element.Base.RemoveTaggedValue(heightProperty);
				}
				heightProperty	= new TaggedValue("TableRowHeight", TaggedValueType.Integer, e.Row.BasicHeight);
				heightProperty.IsHidden	= true;
				element.AddTaggedValue(heightProperty);
			}
		}

		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V in the grid pastes requirements. Setting Handled stops the grid from also
			// handling the key.
			if( e.KeyCode == Keys.V && e.Control == true )
			{
				this.PasteRequirements();
				e.Handled	= true;
			}
		}

      
    }
}
