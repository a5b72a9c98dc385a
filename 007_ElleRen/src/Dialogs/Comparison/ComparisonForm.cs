/*
 * Shows a side-by-side comparison of two projects and lets the user copy items between them or, in
 * resolve mode, pick "mine" or "theirs" for each item. Once loading completes, Initialize chooses
 * the toolbar for the MergeStyle, builds the grid, loads both projects through a ProjectComparer,
 * and binds the resulting ComparedItem tree into comparisonGrid and per-type counts into
 * summaryFastGrid. Copy, remove and resolution actions change the loaded projects and the
 * ComparedItem tree in place. UpdateTree then rebuilds every row from the kept comparisonResult.
 * Selecting a row previews either both diagram thumbnails or both formatted texts. Save writes
 * both projects back to their files, while Resolve writes only the left one and closes with OK.
 */
using System;
using System.Collections.Generic;
using ElleRen.Forms;
using System.Windows.Forms;
using ElleRen.Core.Comparison;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.TabSwitch;
using System.Drawing;
using GarreTix.Localization;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Model;
using Resource = ElleRen.Resources.Properties.Resources;
using ElleRen.Svg;
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exporting.Images;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ElleRen.Dialogs.Comparison
{
	/// <summary>
	/// Summary description for ComparisonForm.
	/// </summary>
	public class ComparisonForm : MainFormChild, ILocalizable, IThumbnailForm
	{
		#region Local Fields
		/// <summary>
		/// Toolbar shown in Compare mode; it is created in the constructor, and Initialize hides it
		/// in Resolve mode.
		/// </summary>
		BetterToolbar		mainToolbar;
		Item				saveButton;
		Item				copyToRightButton;
		Item				copyToLeftButton;
		Item				expandTreeButton;
		Item				collapseTreeButton;
		
		/// <summary>
		/// Toolbar shown in Resolve mode; Initialize hides it in Compare mode, so only one of the
		/// two toolbars is visible at a time.
		/// </summary>
		BetterToolbar		svnMergeToolbar;
		Item				resolveButton;
		Item				useMineButton;
		Item				useTheirsButton;
		


		// user options:
		private ComparisonSettings		settings;

		// for localization
		SpecializedLocalizer		localizer;

		// reference to the currently open project
		Project						openProject;

		// grid styles
		GridStyle					missingLeftStyle = null;
		/// <summary>
		/// Row styles created in InitializeGrid and assigned in AddRowFor according to each item's
		/// Result and ConflictSolved; they stay null until InitializeGrid has run.
		/// </summary>
		GridStyle					missingRightStyle = null;
		GridStyle					differentStyle = null;
		GridStyle					identicalStyle = null;
		GridStyle					solvedAddedStyle = null;
		GridStyle					solvedDeletedStyle = null;

		/// <summary>
		/// Display texts per result type and per resolution, refilled on every ApplyLocalization
		/// call and read by GetResultName.
		/// </summary>
		Dictionary<ComparisonResultType, string> localizedResultTypes = new Dictionary<ComparisonResultType, string>();
		Dictionary<ConflictResolution, string> localizedConflictResolutionTypes = new Dictionary<ConflictResolution, string>();

		/// <summary>
		/// Columns created in InitializeGrid; BindSummary later sets their headers from the
		/// localizer.
		/// </summary>
		GridColumn				nameColumn, leftColumn, rightColumn, comparisonResultColumn;
		/// <summary>
		/// Holds the two loaded projects; every move, remove, save and preview action reads
		/// LeftProject and RightProject from it, so it must be set by Compare before any of them
		/// runs.
		/// </summary>
		ProjectComparer			comparer;
		/// <summary>
		/// Root of the comparison tree, kept so that UpdateTree and UpdateAllResolutions can rebind
		/// or walk it after edits; null when either project failed to load.
		/// </summary>
		ComparisonResult		comparisonResult;

		/// <summary>
		/// Replaced by the shared project tree image list in InitializeIcons, which must run before
		/// AddRowFor asks it for row icons.
		/// </summary>
		AnyImageList			iconList = new AnyImageList();

		/// <summary>
		/// Static, so the large thumbnail icon is built once and then shared by every instance of
		/// the form.
		/// </summary>
		static System.Drawing.Image	myIcon;


        #endregion

        #region ctor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ComparisonForm(MainForm mainForm, Project project, ComparisonSettings settings)
			: base(mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The settings and project are stored before the toolbars are built, but they are
			// first read in Initialize, after loading completes.
			this.settings = settings;
			this.openProject = project;
            InitializeToolbar();
		}
		#endregion

		/// <summary>
		/// Defers the whole comparison until loading has completed.
		/// </summary>
		protected override void OnLoadCompleted(EventArgs e)
		{
			base.OnLoadCompleted(e);

			this.Initialize ();
		}


        #region toolbar
        /// <summary>
        /// Builds both toolbars up front and docks both at the top of the comparison tab;
        /// Initialize later makes exactly one of them visible.
        /// </summary>
        private void InitializeToolbar()
        {
            // This local localizer is used only for the toolbar labels; the localizer field used
            // by BindSummary is set separately, in ApplyLocalization.
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;

            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            this.comparisonTabPage.Controls.Add(mainToolbar);

            saveButton = mainToolbar.AddButton("Save", SvgIcon.FromBytes(Resource.Save1), new ItemEventHandler(saveButton_Click), false);
            mainToolbar.AddSeparator();
            copyToRightButton = mainToolbar.AddButton("CopyToRight", SvgIcon.FromBytes(Resource.Right1), new ItemEventHandler(copyToRightButton_Click), true);
            copyToLeftButton = mainToolbar.AddButton("CopyToLeft", SvgIcon.FromBytes(Resource.Left1), new ItemEventHandler(copyToLeftButton_Click), true);
            mainToolbar.AddSeparator();
            expandTreeButton = mainToolbar.AddButton("ExpandAll", SvgIcon.FromBytes(Resource.ExpandTree), new ItemEventHandler(expandTreeButton_Click), false);
            collapseTreeButton = mainToolbar.AddButton("CollapseAll", SvgIcon.FromBytes(Resource.CollapseTree), new ItemEventHandler(collapseTreeButton_Click), false);

            svnMergeToolbar = new BetterToolbar();
            svnMergeToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            svnMergeToolbar.Localizer = localizer;
            svnMergeToolbar.AutoHeight = true;

            svnMergeToolbar.Dock = DockStyle.Top;
            svnMergeToolbar.Visible = true;
            this.comparisonTabPage.Controls.Add(svnMergeToolbar);

            // Resolve saves the left project and closes the form; UseMine and UseTheirs change the
            // selected item's resolution.
            resolveButton = svnMergeToolbar.AddButton("Resolve", SvgIcon.FromBytes(Resource.Save1), new ItemEventHandler(resolveButton_Click), true);
            svnMergeToolbar.AddSeparator();
            useMineButton = svnMergeToolbar.AddButton("UseMine", new ItemEventHandler(useMineButton_Click));
            useTheirsButton = svnMergeToolbar.AddButton("UseTheirs", new ItemEventHandler(useTheirsButton_Click));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Reloads the form icon from the form's own resources each time the form loads.
            this.Icon = (Icon)new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon");
        }
        #endregion

        #region виртуальные
        /// <summary>
        /// Re-checks the CompareProjects feature on every activation and disables the form if it is
        /// unavailable.
        /// </summary>
        protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);

            // don't cache the state, always get it here, because if somebody has activated or is using the trial period, we need to reflect that
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CompareProjects))
            {
                this.Enabled = false;
                // The close is posted with BeginInvoke, so it runs after activation handling has
                // returned rather than inside it.
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate (e);
		}
		#endregion

		private void CloseIt ()
		{
			Close ();
		}

		/// <summary>
		/// Order matters here: icons and grid columns must exist before Compare and BindResult add
		/// rows that use them.
		/// </summary>
		private void Initialize ()
		{
            if (settings.MergeStyle == MergeStyle.Compare)
			{
                svnMergeToolbar.Visible = false;
                mainToolbar.Visible = true;
            }
			else if (settings.MergeStyle == MergeStyle.Resolve)
			{
                // In Resolve mode the left side is labelled as "mine" and the right as "theirs",
                // and the left captions are made bold.
                leftGroupBox.Text = "##Mine";
                rightGroupBox.Text = "##Theirs";
                leftPreviewGroupBox.Text = "##Mine";
                rightPreviewGroupBox.Text = "##Theirs";
                svnMergeToolbar.Visible = true;
                mainToolbar.Visible = false;
                leftGroupBox.Font = new System.Drawing.Font(leftGroupBox.Font, FontStyle.Bold);
                leftPreviewGroupBox.Font = new System.Drawing.Font(rightGroupBox.Font, FontStyle.Bold);
            }

			InitializeIcons ();

			InitializeGrid ();

			// Compare returns null when either project cannot be loaded; BindResult then leaves
			// only the fixed rows.
			comparisonResult = Compare ();
			BindResult (comparisonResult);
		}

		/// <summary>
		/// Rebuilds the grid from scratch. The empty 20-pixel column and the first row match
		/// FixedColumns = 1 and FixedRows = 1 set in InitializeComponent, so they serve as the
		/// fixed header column and row.
		/// </summary>
		private void InitializeGrid ()
		{
			comparisonGrid.Clear ();
			comparisonGrid.AddColumn("", "", 20);

			comparisonGrid.AddNewRow ();

			// Rows only in the left project are red, rows only in the right project are green,
			// changed rows are yellow, and equal rows are white.
			missingRightStyle = new GridStyle ();
			missingRightStyle.BackgroundColor = Color.FromArgb(255, 200, 200);
			missingRightStyle.ForeColor = Color.Black;

			missingLeftStyle = new GridStyle ();
			missingLeftStyle.BackgroundColor = System.Drawing.Color.LightGreen;
			missingLeftStyle.ForeColor = Color.Black;

			differentStyle = new GridStyle ();
			differentStyle.BackgroundColor = Color.FromArgb(255, 255, 100);
			differentStyle.ForeColor = Color.Black;

			identicalStyle = new GridStyle ();
			identicalStyle.BackgroundColor = Color.White;
			identicalStyle.ForeColor = Color.Black;

            // Solved rows are light blue; a solved OnlyRightAvailable row is also struck through
            // (see AddRowFor).
            solvedAddedStyle = new GridStyle ();
			solvedAddedStyle.BackgroundColor = Color.LightBlue;
			solvedAddedStyle.ForeColor = Color.Black;

            solvedDeletedStyle = new GridStyle ();
			solvedDeletedStyle.BackgroundColor = Color.LightBlue;
			solvedDeletedStyle.Font = new System.Drawing.Font (comparisonGrid.Font, FontStyle.Strikeout);
			solvedDeletedStyle.ForeColor = Color.Black;

			nameColumn = comparisonGrid.AddColumn ("Name", "Name");
			nameColumn.ShowTree = true;
			
			leftColumn = comparisonGrid.AddColumn ("Left", "Left");
			rightColumn = comparisonGrid.AddColumn ("Right", "Right");
			comparisonResultColumn = comparisonGrid.AddColumn ("ComparisonResult", "ComparisonResult");
		}

		private void InitializeIcons ()
		{
			this.iconList = ElleRen.Core.Icons.ProjectTreeIcons.ImageList;
		}

		/// <summary>
		/// Loads both sides, taking either the open project or a file from the settings path. A
		/// load failure shows a ProjectFileNotFound message with that path and returns null before
		/// any comparison runs.
		/// </summary>
		private ComparisonResult Compare ()
		{
			comparer = new ProjectComparer();
			comparer.Method = settings.Method;

			try
			{
				if (settings.UseOpenProjectForLeft)
					comparer.LeftProject = openProject;
				else
				{
					// After a file is loaded, UnlockFile is called on it at once.
					comparer.LeftProject = ProjectHelper.LoadProject (settings.LeftProjectPath, false, false, false, true, true);
					comparer.LeftProject.UnlockFile ();
				}
			}
			catch (Exception)
			{
				Localizer.Instance.ShowLocalizedMessageBox ("ProjectFileNotFound", settings.LeftProjectPath,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}

			try
			{
				if (settings.UserOpenProjectForRight)
					comparer.RightProject = openProject;
				else
				{
					comparer.RightProject = ProjectHelper.LoadProject (settings.RightProjectPath, false, false, false, true, true);
					comparer.RightProject.UnlockFile ();
				}
			}
			catch (Exception)
			{
				Localizer.Instance.ShowLocalizedMessageBox ("ProjectFileNotFound", settings.RightProjectPath,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}

			// The path boxes are filled only after both loads succeed; a null Filename leaves the
			// box empty.
			ComparisonResult result = comparer.Compare ();

			leftPathTextBox.Text = comparer.LeftProject.Filename?.ToString();
			rightPathTextBox.Text = comparer.RightProject.Filename?.ToString();

			return result;
		}

		/// <summary>
		/// Adds one row per top-level detail, recursing through AddRowFor. It then auto-sizes the
		/// columns and caps each one at 500 pixels, so a long content string cannot widen a column
		/// past that.
		/// </summary>
		private void BindResult (ComparisonResult result)
		{
			comparisonGrid.BeginUpdate();

            // Only non-fixed rows are cleared, so the header row from InitializeGrid survives
            // every rebind.
            comparisonGrid.ClearNonFixedRows();

			// A null result ends the update early, so BindSummary is skipped and the summary grid
			// keeps whatever it showed before.
			if (result == null)
			{
				comparisonGrid.EndUpdate();
				return;
			}

			foreach (ComparedItem item in result.Details)
			{
				AddRowFor (item, 0);
			}

			// For example, an auto-sized width of 820 becomes 500, while a width of 140 is left as
			// is.
			comparisonGrid.AutoSizeColumns();

			foreach(GridColumn col in comparisonGrid.Data.Columns)
			{
				if (col.BasicWidth > 500)
				{
					col.BasicWidth = 500;
				}
			}
			comparisonGrid.EndUpdate();

			// The summary is rebuilt on every BindResult, so the counts follow each copy, remove
			// or resolution change.
			BindSummary (result);
		}

		/// <summary>
		/// Uses the localizer field, so ApplyLocalization must have run before the first bind. It
		/// builds four summary rows, each counting the Identical, Different, OnlyLeft and OnlyRight
		/// items of one ComparedItemType through result.GetItemsCount.
		/// </summary>
		private void BindSummary (ComparisonResult result)
		{
			// first bind the summary grid
			nameColumn.Header = localizer.Get ("Name", true);
			comparisonResultColumn.Header = localizer.Get ("ComparisonResult", true);

			// this depends on the top-level MergeStyle type
            if (settings.MergeStyle == MergeStyle.Resolve)
			{
				leftColumn.Header = localizer.Get ("Mine", true);
				rightColumn.Header = localizer.Get ("Theirs", true);
			}
			else
			{
				leftColumn.Header = localizer.Get ("Left", true);
				rightColumn.Header = localizer.Get ("Right", true);
			}

			// Unlike comparisonGrid, this grid is cleared completely, and its columns and first
			// row are recreated on every bind.
			summaryFastGrid.BeginUpdate ();
			summaryFastGrid.Clear ();
			summaryFastGrid.AddRow (false);
			// column 0: textual titles
			// column 1: identical
			// column 2: different
			// column 3: not in left project, but available in the right project
			// column 4: not in right project, but available in the left project
			summaryFastGrid.AddColumn ("", "");
			summaryFastGrid.AddColumn ("Identical", localizer.Get ("Identical", true));
			summaryFastGrid.AddColumn ("Different", localizer.Get ("Different", true));
			summaryFastGrid.AddColumn ("OnlyLeft", localizer.Get ("OnlyLeft", true));
			summaryFastGrid.AddColumn ("OnlyRight", localizer.Get ("OnlyRight", true));

			int identical, different, onlyLeft, onlyRight;

			// totals for projects
			identical = result.GetItemsCount (ComparedItemType.Project, ComparisonResultType.Identical);
			different = result.GetItemsCount (ComparedItemType.Project, ComparisonResultType.Different);
			onlyLeft = result.GetItemsCount (ComparedItemType.Project, ComparisonResultType.OnlyLeftAvailable);
			onlyRight = result.GetItemsCount (ComparedItemType.Project, ComparisonResultType.OnlyRightAvailable);
			// The "Total" row uses the Project item type; the following rows use ModelElement,
			// Diagram and ConcreteDiagramElement.
			summaryFastGrid.AddRow( new object[] { localizer.Get ("Total", true), identical, different, onlyLeft, onlyRight});

			// totals for models
			identical = result.GetItemsCount (ComparedItemType.ModelElement, ComparisonResultType.Identical);
			different = result.GetItemsCount (ComparedItemType.ModelElement, ComparisonResultType.Different);
			onlyLeft = result.GetItemsCount (ComparedItemType.ModelElement, ComparisonResultType.OnlyLeftAvailable);
			onlyRight = result.GetItemsCount (ComparedItemType.ModelElement, ComparisonResultType.OnlyRightAvailable);
			summaryFastGrid.AddRow (new object[] { localizer.Get ("Models", true), identical, different, onlyLeft, onlyRight});

			// totals for diagrams
			identical = result.GetItemsCount (ComparedItemType.Diagram, ComparisonResultType.Identical);
			different = result.GetItemsCount (ComparedItemType.Diagram, ComparisonResultType.Different);
			onlyLeft = result.GetItemsCount (ComparedItemType.Diagram, ComparisonResultType.OnlyLeftAvailable);
			onlyRight = result.GetItemsCount (ComparedItemType.Diagram, ComparisonResultType.OnlyRightAvailable);
			summaryFastGrid.AddRow (new object[] { localizer.Get ("Diagrams", true), identical, different, onlyLeft, onlyRight});

			// totals for diagram elements
			identical = result.GetItemsCount (ComparedItemType.ConcreteDiagramElement, ComparisonResultType.Identical);
			different = result.GetItemsCount (ComparedItemType.ConcreteDiagramElement, ComparisonResultType.Different);
			onlyLeft = result.GetItemsCount (ComparedItemType.ConcreteDiagramElement, ComparisonResultType.OnlyLeftAvailable);
			onlyRight = result.GetItemsCount (ComparedItemType.ConcreteDiagramElement, ComparisonResultType.OnlyRightAvailable);
			summaryFastGrid.AddRow (new object[] { localizer.Get ("Elements", true), identical, different, onlyLeft, onlyRight});	
	
			summaryFastGrid.EndUpdate ();
		}

		

		/// <summary>
		/// Adds the row for an item before its children, so each parent precedes its subtree in
		/// grid order. It returns the row so the caller can set the parent link after the recursive
		/// call.
		/// </summary>
		private GridRow AddRowFor (ComparedItem item, int level)
		{
			GridRow row = new GridRow (comparisonGrid.Data);

			// An item with no property key and no property type name gets an icon and a name only;
			// property items also show the left Content and right OtherContent values.
			if (item.PropertyKey == PropertyKey.None && string.IsNullOrEmpty (item.PropertyTypeName))
			{
				row.SetCell (nameColumn, new TextWithIcon (item.Name, iconList.GetImage (item.GetIconKey(), summaryFastGrid.DefaultRowHeight, this.DeviceDpi, null)));
				row.SetCell (comparisonResultColumn, GetResultName (item));
			}
			else
			{
				if (string.IsNullOrEmpty (item.PropertyTypeName))
				{
					// For example, an item named "Class1" with property key Name and no type name
					// shows as "Class1 (Name)".
					row.SetCell (nameColumn, item.Name + " (" + item.PropertyKey.ToString () + ")");
				}
				else
				{
					row.SetCell (nameColumn, item.Name + " (" + item.PropertyTypeName + ")");
				}
				row.SetCell (leftColumn, item.Content);
				row.SetCell (rightColumn, item.OtherContent);
				row.SetCell (comparisonResultColumn, GetResultName (item));
			}

			row.Tag = item;

			// Solved conflicts take priority over the raw Result: a solved OnlyRightAvailable row
			// is struck through, and any other solved row uses the plain light-blue style.
			if (item.ConflictSolved)
			{
				if (item.Result == ComparisonResultType.OnlyRightAvailable)
				{
					row.Style = solvedDeletedStyle;
				}
				else
				{
					row.Style = solvedAddedStyle;
				}
			}
			else
			{
				if (item.Result == ComparisonResultType.OnlyLeftAvailable)
					row.Style = missingLeftStyle;
				else if (item.Result == ComparisonResultType.OnlyRightAvailable)
					row.Style = missingRightStyle;
				else if (item.Result == ComparisonResultType.Identical)
					row.Style = identicalStyle;
				else if (item.Result == ComparisonResultType.Different)
					row.Style = differentStyle;
			}
			

			row.TreeData = new TreeData ();
			row.TreeData.HasChildren = item.Details.Count > 0;
			row.TreeData.Level = level;

			// Levels 0 and 1 start expanded, level 2 starts collapsed but visible, and level 3 and
			// deeper start hidden; for example, a child of a level-2 row is not shown until its
			// parent is expanded.
			if (row.TreeData.Level >= 2)
				row.TreeData.IsCollapsed = true;
			if (row.TreeData.Level > 2)
				row.TreeData.Visible = false;
			
			// The second argument is passed as false for every row added here.
			comparisonGrid.AddRow (row, false);

			foreach (ComparedItem child in item.Details)
			{
				GridRow childRow = AddRowFor (child, level + 1);
				childRow.TreeData.Parent = row;
			}

			return row;
		}

		// shows the two preview thumbnails for the two. projects
		private void ShowPreviewForDiagram (Diagram diagram)
		{
			Diagram leftDiag = comparer.LeftProject.GetDiagramById (diagram.Uid);
			Diagram rightDiag = comparer.RightProject.GetDiagramById (diagram.Uid);

			// The previous thumbnail is disposed before it is replaced, so repeated selection does
			// not keep old bitmaps alive.
			if (leftPreviewPictureBox.Image != null)
				leftPreviewPictureBox.Image.Dispose();
			leftPreviewPictureBox.Image = BitmapDiagramExporter.GetThumbnail (leftDiag, leftPreviewPictureBox.Size, this.DeviceDpi, RelationshipRenderingOrder.Deepest, null);

			if (rightPreviewPictureBox.Image != null)
				rightPreviewPictureBox.Image.Dispose();
			rightPreviewPictureBox.Image = BitmapDiagramExporter.GetThumbnail (rightDiag, rightPreviewPictureBox.Size, this.DeviceDpi, RelationshipRenderingOrder.Deepest, null);

			// hide the formatted text boxes (if visible) and show the preview ones:
			leftFormattedTextBox.Visible = false;
			rightFormattedTextBox.Visible = false;
			leftPreviewPictureBox.Visible = true;
			rightPreviewPictureBox.Visible = true;
		}

		// user pressed the "Copy to Right" button
		// this copies the left version of the item to the right project
		private void copyToRightButton_Click(object sender, EventArgs e)
		{
			ComparedItem selectedComparedItem = comparisonGrid.CurrentRow.Tag as ComparedItem;

			if (selectedComparedItem != null)
			{
				if (selectedComparedItem.Result == ComparisonResultType.Different)
				{
					// copy the item from left to right
					MoveToRight (selectedComparedItem, comparisonGrid.CurrentRow);
				}
				else if (selectedComparedItem.Result == ComparisonResultType.OnlyLeftAvailable)
				{
					// copy the item from left to right
					MoveToRight (selectedComparedItem, comparisonGrid.CurrentRow);
				}
			}
		}

		/// <summary>
		/// Passes item.Content as the moved value; MoveItem compares it with OtherContent to decide
		/// which side to overwrite afterwards.
		/// </summary>
		private void MoveToRight (ComparedItem item, GridRow row)
		{
			MoveItem (item, item.Content, row, comparer.LeftProject, comparer.RightProject);
		}

		

		/// <summary>
		/// Writes the new result into the row's item and into the items of the sub rows returned by
		/// GetAllSubRows, so a copied diagram also marks its nested items.
		/// </summary>
		private void UpdateComparisonResult (GridRow row, ComparisonResultType comparisonResultType)
		{
			ComparedItem rowComparedItem = row.Tag as ComparedItem;
			if (rowComparedItem != null)
			{
				rowComparedItem.Result = comparisonResultType;
                List<GridRow> allSubRows = row.GetAllSubRows ();

                foreach (GridRow gr in allSubRows)
                {
                    ComparedItem grComparedItem = gr.Tag as ComparedItem;
                    if (grComparedItem != null)
                    {
                        grComparedItem.Result = comparisonResultType;
                    }
                }
			}
		}

        /// <summary>
        /// BindResult rebuilds every row with level-based collapse defaults, so the user's expand
        /// and collapse state is saved beforehand and restored afterwards.
        /// </summary>
        private void UpdateTree ()
		{
			bool[] treeCollapse = comparisonGrid.SaveTreeCollapsing ();
			BindResult (comparisonResult);
            comparisonGrid.RestoreTreeCollapsing (treeCollapse);

			leftPreviewPictureBox.Invalidate ();
			rightPreviewPictureBox.Invalidate ();
		}

		private void MoveToLeft (ComparedItem item, GridRow row)
		{
			MoveItem (item, item.OtherContent, row, comparer.RightProject, comparer.LeftProject);
		}

		/// <summary>
		/// Branches on the moved value's type: a whole diagram, a concrete diagram element, a
		/// BaseField that is also an INamedField, or otherwise a plain property set through
		/// reflection. Each branch removes the target's entry with the same id before adding the
		/// source's entry, so there are no duplicates.
		/// </summary>
		private void MoveItem (ComparedItem item, object movedContent, GridRow row, Project fromProject, Project toProject)
		{
			bool moveResult = false;

			Diagram diagram = movedContent as Diagram;
			if (diagram != null)
			{
				Diagram fromDiagram = fromProject.GetDiagramById (diagram.Uid);
				// The target folder is found by the source folder's Uid, so that folder must exist
				// in the target project.
				Folder fromFolder = fromDiagram.Folder;

				Folder toFolder = toProject.GetFolderById (fromFolder.Uid);

                toFolder.RemoveDiagramByID (fromDiagram.Uid);
				toFolder.AddDiagram (fromDiagram);

				moveResult = true;
			}
			else
			{
				IConcreteDiagramElement element = movedContent as IConcreteDiagramElement;
				if (element != null)
				{
					// The element is located in both projects through its parent diagram's Uid,
					// and it is replaced by its Iid in the target diagram.
					string diagramId = element.ParentDiagram.Uid;
					Diagram fromDiagram = fromProject.GetDiagramById (diagramId);
					IConcreteDiagramElement fromElement = fromDiagram.GetFirstElement (element.Uid);

					Diagram toDiagram = toProject.GetDiagramById (diagramId);
					toDiagram.RemoveItemByIID (fromElement.Iid);
					toDiagram.AddElement (fromElement);

					moveResult = true;
				}
				else
				{
					ElleRen.Core.DiagramItems.Fields.BaseField namedFieldOwnerOperation = movedContent as ElleRen.Core.DiagramItems.Fields.BaseField;
					if (namedFieldOwnerOperation != null && movedContent is ElleRen.Core.DiagramItems.INamedField)
					{
						// Named fields are swapped on the owner model element found by the same
						// Uid in both projects.
						string ownerModelId = namedFieldOwnerOperation.OwnerElement.Uid;
						IModelElement fromElement = fromProject.GetModelElementById (ownerModelId, false);
						
						IModelElement toElement = toProject.GetModelElementById (ownerModelId, false);
						
						toElement.RemoveNamedFieldById (namedFieldOwnerOperation.Uid);
						toElement.AddNamedFields (new List<ElleRen.Core.DiagramItems.INamedField> () {(ElleRen.Core.DiagramItems.INamedField)movedContent});

						moveResult = true;

					}
					else
					{
						// just try to set the new value
						object parentObject = item.Parent?.Content;
						if (parentObject != null)
						{
							moveResult = SetProperty (parentObject, item.PropertyTypeName, movedContent);
						}
					}
				}
			}

			// On success both sides of the item are made equal. Moving to the left copies
			// OtherContent into Content, and moving to the right copies Content into OtherContent.
			// The row and its sub rows are then marked Identical, and the grid is rebuilt.
			if (moveResult)
			{
				if (movedContent == item.OtherContent)
					item.Content = item.OtherContent;
				else
					item.OtherContent = item.Content;
				UpdateComparisonResult (row, ComparisonResultType.Identical);
				UpdateTree ();
			}

		}

		/// <summary>
		/// Deletes the left-side entry: a diagram from its folder, an element from its diagram by
		/// Iid, or a property value by setting it to null on the parent content.
		/// </summary>
		private void RemoveFromLeft (ComparedItem item, GridRow row)
		{
			Diagram diagram = item.Content as Diagram;
			if (diagram != null)
			{
				Folder folder = comparer.LeftProject.GetFolderById (diagram.Folder.Uid);
				folder.RemoveDiagramByID (diagram.Uid);
			}
			else
			{
				IConcreteDiagramElement element = item.Content as IConcreteDiagramElement;
				if (element != null)
				{
					string diagramId = element.ParentDiagram.Uid;
					Diagram fromDiagram = comparer.LeftProject.GetDiagramById (diagramId);
					fromDiagram.RemoveItemByIID (element.Iid);
				}
				else
				{
					// just try to set the new value
					ComparedItem parent = item.Parent;
					if (parent?.Content != null)
					{
						SetProperty (parent.Content, item.PropertyTypeName, null);
					}
				}
			}

			// The row is marked Identical once the left side no longer has the item that the right
			// side lacks.
			UpdateComparisonResult (row, ComparisonResultType.Identical);
			UpdateTree ();
		}

		/// <summary>
		/// Sets a public property by name through reflection. A writable property is assigned
		/// directly. A read-only IEnumerable property is updated by invoking the method named in
		/// its ComparableAttribute.SetMethod. The result is false when no property matches or when
		/// setting throws.
		/// </summary>
		private bool SetProperty (object parentObject, string propertyName, object value)
		{
			var property = parentObject.GetType ().GetProperty (propertyName);
			if (property == null)
				return false;

			try
			{
				if (property.CanWrite)
				{
					property.SetValue (parentObject, value);
				}
				else
				if (typeof (System.Collections.IEnumerable).IsAssignableFrom (property.PropertyType))
				{
                    var comparableAttribute = property.GetCustomAttributes (typeof (ComparableAttribute), true).FirstOrDefault () as ComparableAttribute;
					if (comparableAttribute != null)
					{
						if (comparableAttribute.SetMethod != null)
						{
							var method = parentObject.GetType ().GetMethod (comparableAttribute.SetMethod);
							method.Invoke (parentObject, new object[] { value });
						}
					}
				}

				// Also returns true for a read-only property without a ComparableAttribute set
				// method, even though nothing is assigned in that case.
				return true;
			}
			catch
			{
				return false;
			}
		}

		// user pressed the "Copy to Left" button
		// this copies the right version of the item to the left project
		private void copyToLeftButton_Click(object sender, EventArgs e)
		{
			ComparedItem selectedComparedItem = comparisonGrid.CurrentRow.Tag as ComparedItem;
			if (selectedComparedItem != null)
			{
				if (selectedComparedItem.Result == ComparisonResultType.Different)
				{
					// copy the item from right to left
					MoveToLeft (selectedComparedItem, comparisonGrid.CurrentRow);
				}
				else if (selectedComparedItem.Result == ComparisonResultType.OnlyRightAvailable)
				{
					// copy the item from right to left
					MoveToLeft (selectedComparedItem, comparisonGrid.CurrentRow);
				}
			}
		}

		/// <summary>
		/// Writes both projects to their own files with the current image and embedding settings,
		/// then unlocks each file.
		/// </summary>
		private void saveButton_Click(object sender, EventArgs e)
		{
			SimXmlWriter ioWriter = new SimXmlWriter(comparer.LeftProject,ElleRen.Properties.Settings.Default.ImageSaveType);
			ioWriter.EmbedCustomDiagrams = ElleRen.Properties.Settings.Default.EmbedCustomDiagrams;
			ioWriter.Save (comparer.LeftProject.Filename);

            comparer.LeftProject.UnlockFile();

			SimXmlWriter ioWriter2 = new SimXmlWriter(comparer.RightProject,ElleRen.Properties.Settings.Default.ImageSaveType);
			ioWriter2.EmbedCustomDiagrams = ElleRen.Properties.Settings.Default.EmbedCustomDiagrams;
			ioWriter2.Save (comparer.RightProject.Filename);

            comparer.RightProject.UnlockFile();
        }

		/// <summary>
		/// Combines the localized result name with the resolution name. For example, Different with
		/// Theirs gives "&lt;DifferentResult&gt; - &lt;TheirResolution&gt;". NoneResolution adds no
		/// suffix.
		/// </summary>
		private string GetResultName (ComparedItem item)
		{
			ComparisonResultType iComparisonResult = item.Result;
			ConflictResolution iConflictResolution = item.ConflictResolution;

			StringBuilder result = new StringBuilder ();

			string resultTypeName;
			if (localizedResultTypes.TryGetValue (iComparisonResult, out resultTypeName))
				result.Append (resultTypeName);
			else
				result.Append (iComparisonResult.ToString ());
			
			if (iConflictResolution != ConflictResolution.NoneResolution)
			{
				result.Append (" - ");
				result.Append (localizedConflictResolutionTypes[iConflictResolution]);
			}

			return result.ToString ();
		}


		#region ILocalizable Members

		/// <summary>
		/// Refills both lookup dictionaries after the base class has produced the localizer; Clear
		/// runs first, so repeated calls do not fail on duplicate keys.
		/// </summary>
		public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
		{
			this.localizer =  base.ApplyLocalization();

			// fill the lists with localized strings
			localizedResultTypes.Clear ();
			localizedResultTypes.Add (ComparisonResultType.Identical, localizer.Get ("IdenticalResult", true));
			localizedResultTypes.Add (ComparisonResultType.Different, localizer.Get ("DifferentResult", true));
			localizedResultTypes.Add (ComparisonResultType.OnlyLeftAvailable, localizer.Get ("OnlyLeftResult", true));
			localizedResultTypes.Add (ComparisonResultType.OnlyRightAvailable, localizer.Get ("OnlyRightResult", true));
			localizedResultTypes.Add (ComparisonResultType.Unknown, localizer.Get ("UnknownResult", true));

			localizedConflictResolutionTypes.Clear ();
			localizedConflictResolutionTypes.Add (ConflictResolution.CustomResolution, localizer.Get ("CustomResolution", true));
			localizedConflictResolutionTypes.Add (ConflictResolution.Mine, localizer.Get ("MineResolution", true));
			localizedConflictResolutionTypes.Add (ConflictResolution.Theirs, localizer.Get ("TheirResolution", true));
			localizedConflictResolutionTypes.Add (ConflictResolution.NoneResolution, localizer.Get ("NoneResolution", true));
			
			
			return localizer;
		}

		public override string LocalizedFormName
		{
			get { return "Comparison"; }
		}

		#endregion

		#region SVN Merge

		// user wants to apply the settings to the left project
		private void resolveButton_Click(object sender, EventArgs e)
		{
			// Only the left ("mine") project is saved here, and the form closes with
			// DialogResult.OK.
			SimXmlWriter ioWriter = new SimXmlWriter(comparer.LeftProject, ElleRen.Properties.Settings.Default.ImageSaveType);
			ioWriter.Save (comparer.LeftProject.Filename);
            comparer.LeftProject.UnlockFile();

			this.DialogResult = DialogResult.OK;
			Close ();
		}

		// user wants to use the left project's version of the element as default when merging
		private void useMineButton_Click(object sender, EventArgs e)
		{
			// Mine keeps the left content unchanged; only the resolution flags of the item and its
			// subtree change before the totals are recomputed.
			ComparedItem item = comparisonGrid.CurrentRow.Tag as ComparedItem;
			if (item != null)
			{
				SetResolution (item, ConflictResolution.Mine);

				UpdateAllResolutions ();
				UpdateTree ();
			}
		}

		/// <summary>
		/// Recomputes the resolutions of all nested items, starting from the root details of
		/// comparisonResult.
		/// </summary>
		private void UpdateAllResolutions ()
		{
			ConflictResolution resultResolution = UpdateResolutions (comparisonResult.Details);
		}

		// update recursively the conflict resolution for all comparison items
		// the method returns the resolution chosen for a collection of items
		// if the resolution is not consistent for all items, the method returns custom resolution
		
		private ConflictResolution UpdateResolutions (IEnumerable<ComparedItem> details)
		{
			// Children are processed first, so a parent's resolution comes from its children's
			// final values. Recursion happens only when Count > 0, so no empty collection is
			// passed down.
			foreach (ComparedItem item in details)
			{
				if (item.Details.Count > 0)
					item.ConflictResolution = UpdateResolutions (item.Details);
			}

			// For example, children that are all solved with Mine give Mine; solved children
			// mixing Mine and Theirs give CustomResolution; any unsolved child gives
			// NoneResolution.
			bool allReslolvedConfilct = details.All<ComparedItem> (x => x.ConflictSolved);
			if (!allReslolvedConfilct)
				return ConflictResolution.NoneResolution;

			bool allMine = details.All<ComparedItem> (x => x.ConflictResolution == ConflictResolution.Mine);
			if (allMine)
				return ConflictResolution.Mine;

			bool allTheir = details.All<ComparedItem> (x => x.ConflictResolution == ConflictResolution.Theirs);
			if (allTheir)
				return ConflictResolution.Theirs;

			return ConflictResolution.CustomResolution;
		}

		// set the new conflict resolution for an item & all its children
		private void SetResolution (ComparedItem item, ConflictResolution resolution)
		{
			// Applies the resolution to the item and to every descendant in its ComparedItem tree.
			item.ConflictResolution = resolution;
			var details = item.Details;
			foreach (ComparedItem child in details)
			{
				SetResolution (child, resolution);
			}
		}

		// user wants to use the right project's version of the element as default when merging
		private void useTheirsButton_Click(object sender, EventArgs e)
		{
			// Theirs copies the right version into the left project, or deletes a left-only item,
			// before marking the subtree Theirs. Those steps already rebind the grid, and
			// UpdateTree runs again after the resolutions change.
			ComparedItem selectedComparedItem = comparisonGrid.CurrentRow.Tag as ComparedItem;
			if (selectedComparedItem != null)
			{
				if (selectedComparedItem.Result == ComparisonResultType.Different)
				{
					// copy the item from right to left
					MoveToLeft (selectedComparedItem, comparisonGrid.CurrentRow);
				}
				else if (selectedComparedItem.Result == ComparisonResultType.OnlyRightAvailable)
				{
					// copy the item from right to left
					MoveToLeft (selectedComparedItem, comparisonGrid.CurrentRow);
				}
				else if (selectedComparedItem.Result == ComparisonResultType.OnlyLeftAvailable)
				{
					// delete the item on the left, because it does not exist on the right
					RemoveFromLeft (selectedComparedItem, comparisonGrid.CurrentRow);
				}

				SetResolution (selectedComparedItem, ConflictResolution.Theirs);
				UpdateAllResolutions ();
				UpdateTree ();
			}
		}

		/// <summary>
		/// Built on the first call and cached in the static field for later calls and other
		/// instances.
		/// </summary>
		public Image GetThumbnail()
		{
			if (myIcon == null)
                myIcon = SvgIcon.FromBytes(Resource.Comparison1).GetLargeIcon (this);

			return myIcon;
		
		}

		public bool MaintainAspectRatio()
		{
			return true;
		}

		#endregion

		private void expandTreeButton_Click(object sender, EventArgs e)
		{
			comparisonGrid.ExpandAll ();
		}

		private void collapseTreeButton_Click(object sender, EventArgs e)
		{
			comparisonGrid.CollapseAll ();
		}

		/// <summary>
		/// A diagram previews itself, while a diagram element previews its parent diagram.
		/// Formatted text is shown when either side holds it; the other side may then be null.
		/// </summary>
		private void comparisonGrid_CurrentRowChanged(object sender, EventArgs e)
		{
			if (comparisonGrid.CurrentRow != null)
			{
				ComparedItem item = comparisonGrid.CurrentRow.Tag as ComparedItem;

				if (item != null)
				{
					object content = item.Content;
					object otherContent = item.OtherContent;

					Diagram diagram = content as Diagram;
					if (diagram != null)
					{
						ShowPreviewForDiagram (diagram);
					}
					else
					{
						IConcreteDiagramElement element = content as IConcreteDiagramElement;
						if (element != null)
						{
							ShowPreviewForDiagram (element.ParentDiagram);
						}
						else if (content is FormattedText || otherContent is FormattedText)
						{
							ShowFormattedTexts (content as FormattedText, otherContent as FormattedText);
						}
					}
				}


			}
		}

		/// <summary>
		/// Switches the preview area from the thumbnails to the two read-only formatted text boxes.
		/// </summary>
		private void ShowFormattedTexts( FormattedText formattedText, FormattedText otherFormattedText )
		{
			leftFormattedTextBox.Content = formattedText;
			rightFormattedTextBox.Content = otherFormattedText;

			leftFormattedTextBox.Visible = true;
			rightFormattedTextBox.Visible = true;
			leftPreviewPictureBox.Visible = false;
			rightPreviewPictureBox.Visible = false;
		}

		#region Windows Form Designer generated code
		private GarreTix.Controls.FastGrid.FastGrid summaryFastGrid;
		private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer splitContainer2;
		private System.Windows.Forms.GroupBox leftPreviewGroupBox;
		private System.Windows.Forms.GroupBox rightPreviewGroupBox;
		private System.Windows.Forms.PictureBox leftPreviewPictureBox;
		private System.Windows.Forms.PictureBox rightPreviewPictureBox;
		private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer treeAndPreviewsSplitContainer;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage comparisonTabPage;
		private System.Windows.Forms.TabPage summaryTabPage;
		private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer mainSplitContainer;
		private System.Windows.Forms.GroupBox leftGroupBox;
		private System.Windows.Forms.Panel leftPathPanel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox leftPathTextBox;
		private System.Windows.Forms.Label leftPathLabel;
		private System.Windows.Forms.GroupBox rightGroupBox;
		private System.Windows.Forms.Panel rightPathPanel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox rightPathTextBox;
		private System.Windows.Forms.Label rigthPathLabel;
		private GarreTix.Controls.FastGrid.FastGrid comparisonGrid;
		private GarreTix.Controls.FormattedTextBox.FormattedTextBox leftFormattedTextBox;
		private GarreTix.Controls.FormattedTextBox.FormattedTextBox rightFormattedTextBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out the path boxes above a tab control. The comparison tab holds the grid over the
		/// left and right preview panes, and the summary tab holds the count grid. Grid selection
		/// changes are wired to comparisonGrid_CurrentRowChanged.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonForm));
            treeAndPreviewsSplitContainer = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            comparisonGrid = new GarreTix.Controls.FastGrid.FastGrid();
            splitContainer2 = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            leftPreviewGroupBox = new System.Windows.Forms.GroupBox();
            leftFormattedTextBox = new GarreTix.Controls.FormattedTextBox.FormattedTextBox();
            leftPreviewPictureBox = new System.Windows.Forms.PictureBox();
            rightPreviewGroupBox = new System.Windows.Forms.GroupBox();
            rightFormattedTextBox = new GarreTix.Controls.FormattedTextBox.FormattedTextBox();
            rightPreviewPictureBox = new System.Windows.Forms.PictureBox();
            summaryFastGrid = new GarreTix.Controls.FastGrid.FastGrid();
            tabControl = new System.Windows.Forms.TabControl();
            comparisonTabPage = new System.Windows.Forms.TabPage();
            summaryTabPage = new System.Windows.Forms.TabPage();
            mainSplitContainer = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            leftGroupBox = new System.Windows.Forms.GroupBox();
            leftPathPanel = new System.Windows.Forms.Panel();
            leftPathTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            leftPathLabel = new System.Windows.Forms.Label();
            rightGroupBox = new System.Windows.Forms.GroupBox();
            rightPathPanel = new System.Windows.Forms.Panel();
            rightPathTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            rigthPathLabel = new System.Windows.Forms.Label();
            treeAndPreviewsSplitContainer.Panel1.SuspendLayout();
            treeAndPreviewsSplitContainer.Panel2.SuspendLayout();
            treeAndPreviewsSplitContainer.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            leftPreviewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)leftPreviewPictureBox).BeginInit();
            rightPreviewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPreviewPictureBox).BeginInit();
            tabControl.SuspendLayout();
            comparisonTabPage.SuspendLayout();
            summaryTabPage.SuspendLayout();
            mainSplitContainer.Panel1.SuspendLayout();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            leftGroupBox.SuspendLayout();
            leftPathPanel.SuspendLayout();
            rightGroupBox.SuspendLayout();
            rightPathPanel.SuspendLayout();
            SuspendLayout();
            // 
            // treeAndPreviewsSplitContainer
            // 
            treeAndPreviewsSplitContainer.Dock = DockStyle.Fill;
            treeAndPreviewsSplitContainer.Location = new System.Drawing.Point(3, 3);
            treeAndPreviewsSplitContainer.Name = "treeAndPreviewsSplitContainer";
            treeAndPreviewsSplitContainer.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Vertical;
            // 
            // treeAndPreviewsSplitContainer.Panel1
            // 
            treeAndPreviewsSplitContainer.Panel1.Controls.Add(comparisonGrid);
            treeAndPreviewsSplitContainer.Panel1.Dock = DockStyle.Top;
            treeAndPreviewsSplitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
            treeAndPreviewsSplitContainer.Panel1.Name = "Panel1";
            treeAndPreviewsSplitContainer.Panel1.Size = new System.Drawing.Size(724, 259);
            treeAndPreviewsSplitContainer.Panel1.TabIndex = 2;
            treeAndPreviewsSplitContainer.Panel1Collapsed = false;
            treeAndPreviewsSplitContainer.Panel1Fixed = true;
            treeAndPreviewsSplitContainer.Panel1MinSize = 50;
            // 
            // treeAndPreviewsSplitContainer.Panel2
            // 
            treeAndPreviewsSplitContainer.Panel2.Controls.Add(splitContainer2);
            treeAndPreviewsSplitContainer.Panel2.Dock = DockStyle.Fill;
            treeAndPreviewsSplitContainer.Panel2.Location = new System.Drawing.Point(0, 264);
            treeAndPreviewsSplitContainer.Panel2.Name = "Panel2";
            treeAndPreviewsSplitContainer.Panel2.Size = new System.Drawing.Size(724, 228);
            treeAndPreviewsSplitContainer.Panel2.TabIndex = 0;
            treeAndPreviewsSplitContainer.Panel2Collapsed = false;
            treeAndPreviewsSplitContainer.Panel2Fixed = false;
            treeAndPreviewsSplitContainer.Panel2MinSize = 50;
            treeAndPreviewsSplitContainer.Size = new System.Drawing.Size(724, 492);
            treeAndPreviewsSplitContainer.SplitterDistance = 259;
            treeAndPreviewsSplitContainer.TabIndex = 10;
            // 
            // comparisonGrid
            // 
            comparisonGrid.AllowAddNewRow = false;
            comparisonGrid.AllowColumnDrag = false;
            comparisonGrid.AllowDeleteRow = false;
            comparisonGrid.AllowEditing = true;
            comparisonGrid.AllowMultiSelect = false;
            comparisonGrid.AllowPasteRows = true;
            comparisonGrid.AllowRowDrag = false;
            comparisonGrid.AllowRowResizing = false;
            comparisonGrid.AllowSort = true;
            comparisonGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            comparisonGrid.AutoScrollAreaSize = 20;
            comparisonGrid.BackColor = System.Drawing.SystemColors.Window;
            comparisonGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            comparisonGrid.CheckOnlyOnExactClick = false;
            comparisonGrid.ColumnAutoSize = false;
            comparisonGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            comparisonGrid.DefaultRowHeight = 25;
            comparisonGrid.Dock = DockStyle.Fill;
            comparisonGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnEnter;
            comparisonGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            comparisonGrid.ExtendLastColumn = false;
            comparisonGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            comparisonGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            comparisonGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            comparisonGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            comparisonGrid.FixedColumns = 1;
            comparisonGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            comparisonGrid.FixedRows = 1;
            comparisonGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            comparisonGrid.IconColor = System.Drawing.SystemColors.WindowText;
            comparisonGrid.Location = new System.Drawing.Point(0, 0);
            comparisonGrid.Name = "comparisonGrid";
            comparisonGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            comparisonGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            comparisonGrid.OffsetOnlyTreeColumn = false;
            comparisonGrid.SelectedArrowColor = System.Drawing.Color.Black;
            comparisonGrid.ShowColumnLines = true;
            comparisonGrid.ShowRowLines = true;
            comparisonGrid.Size = new System.Drawing.Size(724, 259);
            comparisonGrid.SymbolColor = System.Drawing.Color.Black;
            comparisonGrid.TabIndex = 4;
            comparisonGrid.VerticalTextInColumns = false;
            comparisonGrid.CurrentRowChanged += comparisonGrid_CurrentRowChanged;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(leftPreviewGroupBox);
            splitContainer2.Panel1.Dock = DockStyle.Left;
            splitContainer2.Panel1.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Panel1.Name = "Panel1";
            splitContainer2.Panel1.Size = new System.Drawing.Size(334, 228);
            splitContainer2.Panel1.TabIndex = 2;
            splitContainer2.Panel1Collapsed = false;
            splitContainer2.Panel1Fixed = false;
            splitContainer2.Panel1MinSize = 50;
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(rightPreviewGroupBox);
            splitContainer2.Panel2.Dock = DockStyle.Fill;
            splitContainer2.Panel2.Location = new System.Drawing.Point(339, 0);
            splitContainer2.Panel2.Name = "Panel2";
            splitContainer2.Panel2.Size = new System.Drawing.Size(385, 228);
            splitContainer2.Panel2.TabIndex = 0;
            splitContainer2.Panel2Collapsed = false;
            splitContainer2.Panel2Fixed = false;
            splitContainer2.Panel2MinSize = 50;
            splitContainer2.Size = new System.Drawing.Size(724, 228);
            splitContainer2.SplitterDistance = 334;
            splitContainer2.TabIndex = 9;
            // 
            // leftPreviewGroupBox
            // 
            leftPreviewGroupBox.Controls.Add(leftFormattedTextBox);
            leftPreviewGroupBox.Controls.Add(leftPreviewPictureBox);
            leftPreviewGroupBox.Dock = DockStyle.Fill;
            leftPreviewGroupBox.Location = new System.Drawing.Point(0, 0);
            leftPreviewGroupBox.Name = "leftPreviewGroupBox";
            leftPreviewGroupBox.Size = new System.Drawing.Size(334, 228);
            leftPreviewGroupBox.TabIndex = 1;
            leftPreviewGroupBox.TabStop = false;
            leftPreviewGroupBox.Text = "##Left";
            // 
            // leftFormattedTextBox
            // 
            leftFormattedTextBox.AllowDrop = true;
            leftFormattedTextBox.AllowMultiplePages = true;
            leftFormattedTextBox.AssociatedProcessor = null;
            leftFormattedTextBox.BackColor = System.Drawing.SystemColors.Window;
            leftFormattedTextBox.Cursor = Cursors.IBeam;
            leftFormattedTextBox.Dock = DockStyle.Fill;
            leftFormattedTextBox.FormatKeysEnabled = false;
            leftFormattedTextBox.IsActive = false;
            leftFormattedTextBox.IsTemplateEditMode = false;
            leftFormattedTextBox.Location = new System.Drawing.Point(3, 19);
            leftFormattedTextBox.Name = "leftFormattedTextBox";
            leftFormattedTextBox.ReadOnly = true;
            leftFormattedTextBox.Size = new System.Drawing.Size(328, 206);
            leftFormattedTextBox.TabIndex = 1;
            leftFormattedTextBox.TextAreaBounds = new Rectangle(3, 19, 328, 206);
            leftFormattedTextBox.Unit = System.Drawing.GraphicsUnit.Pixel;
            leftFormattedTextBox.ViewMode = GarreTix.Controls.FormattedTextBox.ViewMode.WYSIWYG;
            leftFormattedTextBox.Visible = false;
            leftFormattedTextBox.WasChanged = false;
            leftFormattedTextBox.Zoom = 1F;
            // 
            // leftPreviewPictureBox
            // 
            leftPreviewPictureBox.BackColor = Color.White;
            leftPreviewPictureBox.Dock = DockStyle.Fill;
            leftPreviewPictureBox.Location = new System.Drawing.Point(3, 19);
            leftPreviewPictureBox.Name = "leftPreviewPictureBox";
            leftPreviewPictureBox.Size = new System.Drawing.Size(328, 206);
            leftPreviewPictureBox.TabIndex = 0;
            leftPreviewPictureBox.TabStop = false;
            // 
            // rightPreviewGroupBox
            // 
            rightPreviewGroupBox.Controls.Add(rightFormattedTextBox);
            rightPreviewGroupBox.Controls.Add(rightPreviewPictureBox);
            rightPreviewGroupBox.Dock = DockStyle.Fill;
            rightPreviewGroupBox.Location = new System.Drawing.Point(0, 0);
            rightPreviewGroupBox.Name = "rightPreviewGroupBox";
            rightPreviewGroupBox.Size = new System.Drawing.Size(385, 228);
            rightPreviewGroupBox.TabIndex = 4;
            rightPreviewGroupBox.TabStop = false;
            rightPreviewGroupBox.Text = "##Right";
            // 
            // rightFormattedTextBox
            // 
            rightFormattedTextBox.AllowDrop = true;
            rightFormattedTextBox.AllowMultiplePages = true;
            rightFormattedTextBox.AssociatedProcessor = null;
            rightFormattedTextBox.BackColor = System.Drawing.SystemColors.Window;
            rightFormattedTextBox.Cursor = Cursors.IBeam;
            rightFormattedTextBox.Dock = DockStyle.Fill;
            rightFormattedTextBox.FormatKeysEnabled = false;
            rightFormattedTextBox.IsActive = false;
            rightFormattedTextBox.IsTemplateEditMode = false;
            rightFormattedTextBox.Location = new System.Drawing.Point(3, 19);
            rightFormattedTextBox.Name = "rightFormattedTextBox";
            rightFormattedTextBox.ReadOnly = true;
            rightFormattedTextBox.Size = new System.Drawing.Size(379, 206);
            rightFormattedTextBox.TabIndex = 2;
            rightFormattedTextBox.TextAreaBounds = new Rectangle(3, 19, 379, 206);
            rightFormattedTextBox.Unit = System.Drawing.GraphicsUnit.Pixel;
            rightFormattedTextBox.ViewMode = GarreTix.Controls.FormattedTextBox.ViewMode.WYSIWYG;
            rightFormattedTextBox.Visible = false;
            rightFormattedTextBox.WasChanged = false;
            rightFormattedTextBox.Zoom = 1F;
            // 
            // rightPreviewPictureBox
            // 
            rightPreviewPictureBox.BackColor = Color.White;
            rightPreviewPictureBox.Dock = DockStyle.Fill;
            rightPreviewPictureBox.Location = new System.Drawing.Point(3, 19);
            rightPreviewPictureBox.Name = "rightPreviewPictureBox";
            rightPreviewPictureBox.Size = new System.Drawing.Size(379, 206);
            rightPreviewPictureBox.TabIndex = 1;
            rightPreviewPictureBox.TabStop = false;
            // 
            // summaryFastGrid
            // 
            summaryFastGrid.AllowAddNewRow = false;
            summaryFastGrid.AllowColumnDrag = false;
            summaryFastGrid.AllowDeleteRow = false;
            summaryFastGrid.AllowEditing = true;
            summaryFastGrid.AllowMultiSelect = false;
            summaryFastGrid.AllowPasteRows = true;
            summaryFastGrid.AllowRowDrag = false;
            summaryFastGrid.AllowRowResizing = false;
            summaryFastGrid.AllowSort = true;
            summaryFastGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            summaryFastGrid.AutoScrollAreaSize = 20;
            summaryFastGrid.BackColor = System.Drawing.SystemColors.Window;
            summaryFastGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            summaryFastGrid.CheckOnlyOnExactClick = false;
            summaryFastGrid.ColumnAutoSize = false;
            summaryFastGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            summaryFastGrid.DefaultRowHeight = 25;
            summaryFastGrid.Dock = DockStyle.Fill;
            summaryFastGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnEnter;
            summaryFastGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            summaryFastGrid.ExtendLastColumn = false;
            summaryFastGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            summaryFastGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            summaryFastGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            summaryFastGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            summaryFastGrid.FixedColumns = 1;
            summaryFastGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            summaryFastGrid.FixedRows = 1;
            summaryFastGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            summaryFastGrid.IconColor = System.Drawing.SystemColors.WindowText;
            summaryFastGrid.Location = new System.Drawing.Point(3, 3);
            summaryFastGrid.Name = "summaryFastGrid";
            summaryFastGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            summaryFastGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            summaryFastGrid.OffsetOnlyTreeColumn = false;
            summaryFastGrid.SelectedArrowColor = System.Drawing.Color.Black;
            summaryFastGrid.ShowColumnLines = true;
            summaryFastGrid.ShowRowLines = true;
            summaryFastGrid.Size = new System.Drawing.Size(688, 492);
            summaryFastGrid.SymbolColor = System.Drawing.Color.Black;
            summaryFastGrid.TabIndex = 0;
            summaryFastGrid.VerticalTextInColumns = false;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(comparisonTabPage);
            tabControl.Controls.Add(summaryTabPage);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(4, 48);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(738, 526);
            tabControl.TabIndex = 2;
            // 
            // comparisonTabPage
            // 
            comparisonTabPage.Controls.Add(treeAndPreviewsSplitContainer);
            comparisonTabPage.Location = new System.Drawing.Point(4, 24);
            comparisonTabPage.Name = "comparisonTabPage";
            comparisonTabPage.Padding = new Padding(3);
            comparisonTabPage.Size = new System.Drawing.Size(730, 498);
            comparisonTabPage.TabIndex = 0;
            comparisonTabPage.Text = "##Comparison";
            comparisonTabPage.UseVisualStyleBackColor = true;
            // 
            // summaryTabPage
            // 
            summaryTabPage.Controls.Add(summaryFastGrid);
            summaryTabPage.Location = new System.Drawing.Point(4, 24);
            summaryTabPage.Name = "summaryTabPage";
            summaryTabPage.Padding = new Padding(3);
            summaryTabPage.Size = new System.Drawing.Size(694, 498);
            summaryTabPage.TabIndex = 1;
            summaryTabPage.Text = "##Summary";
            summaryTabPage.UseVisualStyleBackColor = true;
            // 
            // mainSplitContainer
            // 
            mainSplitContainer.Dock = DockStyle.Top;
            mainSplitContainer.Location = new System.Drawing.Point(4, 4);
            mainSplitContainer.Name = "mainSplitContainer";
            mainSplitContainer.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            mainSplitContainer.Panel1.Controls.Add(leftGroupBox);
            mainSplitContainer.Panel1.Dock = DockStyle.Left;
            mainSplitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
            mainSplitContainer.Panel1.Name = "Panel1";
            mainSplitContainer.Panel1.Size = new System.Drawing.Size(341, 54);
            mainSplitContainer.Panel1.TabIndex = 2;
            mainSplitContainer.Panel1Collapsed = false;
            mainSplitContainer.Panel1Fixed = false;
            mainSplitContainer.Panel1MinSize = 50;
            // 
            // mainSplitContainer.Panel2
            // 
            mainSplitContainer.Panel2.Controls.Add(rightGroupBox);
            mainSplitContainer.Panel2.Dock = DockStyle.Fill;
            mainSplitContainer.Panel2.Location = new System.Drawing.Point(346, 0);
            mainSplitContainer.Panel2.Name = "Panel2";
            mainSplitContainer.Panel2.Size = new System.Drawing.Size(392, 44);
            mainSplitContainer.Panel2.TabIndex = 0;
            mainSplitContainer.Panel2Collapsed = false;
            mainSplitContainer.Panel2Fixed = false;
            mainSplitContainer.Panel2MinSize = 50;
            mainSplitContainer.Size = new System.Drawing.Size(738, 54);
            mainSplitContainer.SplitterDistance = 341;
            mainSplitContainer.TabIndex = 5;
            // 
            // leftGroupBox
            // 
            leftGroupBox.Controls.Add(leftPathPanel);
            leftGroupBox.Dock = DockStyle.Fill;
            leftGroupBox.Location = new System.Drawing.Point(0, 0);
            leftGroupBox.Name = "leftGroupBox";
            leftGroupBox.Size = new System.Drawing.Size(341, 44);
            leftGroupBox.TabIndex = 1;
            leftGroupBox.TabStop = false;
            leftGroupBox.Text = "##Left";
            // 
            // leftPathPanel
            // 
            leftPathPanel.Controls.Add(leftPathTextBox);
            leftPathPanel.Controls.Add(leftPathLabel);
            leftPathPanel.Dock = DockStyle.Top;
            leftPathPanel.Location = new System.Drawing.Point(3, 19);
            leftPathPanel.Name = "leftPathPanel";
            leftPathPanel.Size = new System.Drawing.Size(335, 25);
            leftPathPanel.TabIndex = 1;
            // 
            // leftPathTextBox
            // 
            leftPathTextBox.AcceptsReturn = false;
            leftPathTextBox.AcceptsTab = false;
            leftPathTextBox.AutoCompleteMode = AutoCompleteMode.None;
            leftPathTextBox.AutoCompleteSource = AutoCompleteSource.None;
            leftPathTextBox.AutoHeight = true;
            leftPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            leftPathTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            leftPathTextBox.CharacterCasing = CharacterCasing.Normal;
            leftPathTextBox.Dock = DockStyle.Fill;
            leftPathTextBox.Location = new System.Drawing.Point(48, 0);
            leftPathTextBox.MaxLength = 32767;
            leftPathTextBox.Modified = false;
            leftPathTextBox.Multiline = false;
            leftPathTextBox.Name = "leftPathTextBox";
            leftPathTextBox.PasswordChar = '\0';
            leftPathTextBox.ReadOnly = true;
            leftPathTextBox.ScrollBars = ScrollBars.None;
            leftPathTextBox.SelectedText = "";
            leftPathTextBox.SelectionLength = 0;
            leftPathTextBox.SelectionStart = 0;
            leftPathTextBox.ShowBorder = true;
            leftPathTextBox.Size = new System.Drawing.Size(287, 22);
            leftPathTextBox.TabIndex = 1;
            leftPathTextBox.TextAlign = HorizontalAlignment.Left;
            leftPathTextBox.UseDefaultTheme = true;
            leftPathTextBox.UseSystemPasswordChar = false;
            leftPathTextBox.UseSystemTheme = true;
            leftPathTextBox.WaterMarkText = "";
            leftPathTextBox.WordWrap = true;
            // 
            // leftPathLabel
            // 
            leftPathLabel.AutoSize = true;
            leftPathLabel.Dock = DockStyle.Left;
            leftPathLabel.Location = new System.Drawing.Point(0, 0);
            leftPathLabel.Name = "leftPathLabel";
            leftPathLabel.Padding = new Padding(0, 3, 3, 3);
            leftPathLabel.Size = new System.Drawing.Size(48, 21);
            leftPathLabel.TabIndex = 0;
            leftPathLabel.Text = "##Path";
            // 
            // rightGroupBox
            // 
            rightGroupBox.Controls.Add(rightPathPanel);
            rightGroupBox.Dock = DockStyle.Fill;
            rightGroupBox.Location = new System.Drawing.Point(0, 0);
            rightGroupBox.Name = "rightGroupBox";
            rightGroupBox.Size = new System.Drawing.Size(392, 44);
            rightGroupBox.TabIndex = 4;
            rightGroupBox.TabStop = false;
            rightGroupBox.Text = "##Right";
            // 
            // rightPathPanel
            // 
            rightPathPanel.Controls.Add(rightPathTextBox);
            rightPathPanel.Controls.Add(rigthPathLabel);
            rightPathPanel.Dock = DockStyle.Top;
            rightPathPanel.Location = new System.Drawing.Point(3, 19);
            rightPathPanel.Name = "rightPathPanel";
            rightPathPanel.Size = new System.Drawing.Size(386, 25);
            rightPathPanel.TabIndex = 4;
            // 
            // rightPathTextBox
            // 
            rightPathTextBox.AcceptsReturn = false;
            rightPathTextBox.AcceptsTab = false;
            rightPathTextBox.AutoCompleteMode = AutoCompleteMode.None;
            rightPathTextBox.AutoCompleteSource = AutoCompleteSource.None;
            rightPathTextBox.AutoHeight = true;
            rightPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            rightPathTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            rightPathTextBox.CharacterCasing = CharacterCasing.Normal;
            rightPathTextBox.Dock = DockStyle.Fill;
            rightPathTextBox.Location = new System.Drawing.Point(48, 0);
            rightPathTextBox.MaxLength = 32767;
            rightPathTextBox.Modified = false;
            rightPathTextBox.Multiline = false;
            rightPathTextBox.Name = "rightPathTextBox";
            rightPathTextBox.PasswordChar = '\0';
            rightPathTextBox.ReadOnly = true;
            rightPathTextBox.ScrollBars = ScrollBars.None;
            rightPathTextBox.SelectedText = "";
            rightPathTextBox.SelectionLength = 0;
            rightPathTextBox.SelectionStart = 0;
            rightPathTextBox.ShowBorder = true;
            rightPathTextBox.Size = new System.Drawing.Size(338, 22);
            rightPathTextBox.TabIndex = 1;
            rightPathTextBox.TextAlign = HorizontalAlignment.Left;
            rightPathTextBox.UseDefaultTheme = true;
            rightPathTextBox.UseSystemPasswordChar = false;
            rightPathTextBox.UseSystemTheme = true;
            rightPathTextBox.WaterMarkText = "";
            rightPathTextBox.WordWrap = true;
            // 
            // rigthPathLabel
            // 
            rigthPathLabel.AutoSize = true;
            rigthPathLabel.Dock = DockStyle.Left;
            rigthPathLabel.Location = new System.Drawing.Point(0, 0);
            rigthPathLabel.Name = "rigthPathLabel";
            rigthPathLabel.Padding = new Padding(0, 3, 3, 3);
            rigthPathLabel.Size = new System.Drawing.Size(48, 21);
            rigthPathLabel.TabIndex = 0;
            rigthPathLabel.Text = "##Path";
            // 
            // ComparisonForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(tabControl);
            Controls.Add(mainSplitContainer);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "ComparisonForm";
            Padding = new Padding(4);
            Size = new System.Drawing.Size(746, 578);
            StartPosition = FormStartPosition.CenterScreen;
            treeAndPreviewsSplitContainer.Panel1.ResumeLayout(false);
            treeAndPreviewsSplitContainer.Panel2.ResumeLayout(false);
            treeAndPreviewsSplitContainer.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            leftPreviewGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)leftPreviewPictureBox).EndInit();
            rightPreviewGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPreviewPictureBox).EndInit();
            tabControl.ResumeLayout(false);
            comparisonTabPage.ResumeLayout(false);
            summaryTabPage.ResumeLayout(false);
            mainSplitContainer.Panel1.ResumeLayout(false);
            mainSplitContainer.Panel2.ResumeLayout(false);
            mainSplitContainer.ResumeLayout(false);
            leftGroupBox.ResumeLayout(false);
            leftPathPanel.ResumeLayout(false);
            leftPathPanel.PerformLayout();
            rightGroupBox.ResumeLayout(false);
            rightPathPanel.ResumeLayout(false);
            rightPathPanel.PerformLayout();
            ResumeLayout(false);
        }
		#endregion
	}
}
