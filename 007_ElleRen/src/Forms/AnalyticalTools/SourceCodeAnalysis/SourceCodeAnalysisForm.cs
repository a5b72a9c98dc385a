/*
 * Lets the user collect source files, folders and projects, then analyze them and show the results
 * as a tree grid and a tree map. Each pick from the language files panel becomes an item in the
 * shared session and a node in the files tree whose Tag is that same item. Remove uses the Tag to
 * take the item out of both. Process runs an analyzer over the whole session and rebuilds both
 * views from one result. The constructor must set up the grid columns, tree icons and tree map
 * colors before any result is bound.
 */
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.TreeMapControl;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.AnalyticalTools.SourceCodeAnalysis;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Dialogs.Importing.SourceCode;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.AnalyticalTools.SourceCodeAnalysis
{
    public partial class SourceCodeAnalysisForm : MainFormChild, IThumbnailForm
    {
        /// <summary>
        /// Holds the items the analyzer reads. The add and remove handlers keep it in step with the
        /// files tree.
        /// </summary>
        private SourceCodeAnalysisSession session;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private SplitContainer splitContainer;
        private FastGrid resultsGrid;

        private SourceCodeLanguageFilesPanel sourceCodeLanguageFilesPanel;
        private FastTree filesTree;
        private ToolStrip toolStrip;
        private ToolStripButton processToolStripButton;
        private TreeMapControl treeMapControl;
        private ToolStrip treeMapToolStrip;
        private ToolStripButton goUpToolStripButton;
        private Panel panel1;
        private Button removeButton;
        /// <summary>
        /// Limits how many units appear on each tree map level; the rest are merged into one
        /// "Other" item.
        /// </summary>
        private int maxItemsPerLevel = 10;

        public SourceCodeAnalysisForm(MainForm mainForm, SourceCodeAnalysisSession session)
            : base(mainForm)
        {
            // Must run first, because the later setup calls use controls it creates.
            InitializeComponent();
            this.session = session;
            InitializeGrid();
            InitializeItemTree();
            InitializeTreeMap();

            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            treeMapToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
        }

        /// <summary>
        /// Replaces the colors loaded from resources with ten fixed fill colors.
        /// </summary>
        private void InitializeTreeMap()
        {
            treeMapControl.FillColors.Clear();
            treeMapControl.FillColors.Add(Color.FromArgb(173, 188, 165));
            treeMapControl.FillColors.Add(Color.FromArgb(232, 185, 171));
            treeMapControl.FillColors.Add(Color.FromArgb(224, 152, 145));
            treeMapControl.FillColors.Add(Color.FromArgb(203, 118, 158));
            treeMapControl.FillColors.Add(Color.FromArgb(140, 95, 102));

            treeMapControl.FillColors.Add(Color.FromArgb(72, 44, 61));
            treeMapControl.FillColors.Add(Color.FromArgb(0, 48, 73));
            treeMapControl.FillColors.Add(Color.FromArgb(22, 25, 37));
            treeMapControl.FillColors.Add(Color.FromArgb(35, 57, 91));
            treeMapControl.FillColors.Add(Color.FromArgb(64, 110, 142));

            // Border colors are derived from the fill list as it stands, so this must come after
            // the fills are added.
            treeMapControl.GenerateDarkerBorderColors(0.1);
        }
        #region IThumbnailForm Members

        public Image GetThumbnail()
        {
            return null;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        #endregion

        private void InitializeItemTree()
        {
            // These image keys must match the ImageKey values set on nodes in the selection
            // handlers.
            filesTree.ImageList = new GarreTix.Common.Lists.EnhancedImageList();
            filesTree.ImageList.AddImage("file", SvgIcon.FromBytes(Resources.Properties.Resources.Documentation1).GetSmallIcon(this));
            filesTree.ImageList.AddImage("project", SvgIcon.FromBytes(Resources.Properties.Resources.Project2).GetSmallIcon(this));
            filesTree.ImageList.AddImage("folder", SvgIcon.FromBytes(Resources.Properties.Resources.Folder1).GetSmallIcon(this));
        }


        /// <summary>
        /// For each path, names the item after the last path segment and adds it to the session. It
        /// then adds a node tagged with the same object, so removeButton_Click can find it again.
        /// The tree is refreshed after every file.
        /// </summary>
        private void sourceCodeLanguageFilesPanel_SourceCodeFilesSelected(object sender, SourceCodeFilesEventArgs e)
        {
            foreach (var file in e.Files)
            {
                var analysisFile = new SourceCodeAnalysisFile();
                analysisFile.Name = Path.GetFileName(file);
                analysisFile.Path = file;
                analysisFile.Language = e.Language;
                session.AddSourceCodeItem(analysisFile);

                filesTree.AddNode(new FastTreeNode(analysisFile.Name)
                {
                    Tag = analysisFile,
                    ImageKey = "file"
                });
                filesTree.UpdateContent();
            }
        }

        private void sourceCodeLanguageFilesPanel_SourceCodeFoldersSelected(object sender, SourceCodeFoldersEventArgs e)
        {
            foreach (var folder in e.Folders)
            {
                var analysisFolder = new SourceCodeAnalysisFolder();
                // For a folder path that ends in a directory separator, Path.GetFileName returns
                // an empty name.
                analysisFolder.Name = Path.GetFileName(folder);
                analysisFolder.Path = folder;
                analysisFolder.Language = e.Language;
                session.AddSourceCodeItem(analysisFolder);

                filesTree.AddNode(new FastTreeNode(analysisFolder.Name)
                {
                    Tag = analysisFolder,
                    ImageKey = "folder"
                });
                filesTree.UpdateContent();
            }
        }

        private void sourceCodeLanguageFilesPanel_SourceCodeProjectsSelected(object sender, SourceCodeProjectsEventArgs e)
        {
            foreach (var file in e.ProjectFiles)
            {
                var analysisProject = new SourceCodeAnalysisProject();
                analysisProject.Name = Path.GetFileName(file);
                analysisProject.Path = file;
                analysisProject.Language = e.Language;
                session.AddSourceCodeItem(analysisProject);

                filesTree.AddNode(new FastTreeNode(analysisProject.Name)
                {
                    Tag = analysisProject,
                    ImageKey = "project"
                });
                filesTree.UpdateContent();
            }
        }



        /// <summary>
        /// Analyzes every item currently in the session on each click, so results always reflect
        /// the current list.
        /// </summary>
        private void processToolStripButton_Click(object sender, EventArgs e)
        {
            var analyzer = new SourceCodeAnalyzer(session);
            var result = analyzer.Analyze();
            BindResult(result);
            BindTreeMap(result);
        }

        private void BindTreeMap(AnalysisResult result)
        {
            List<TreeMapItem> map = CreateTreeMap(result);
            treeMapControl.SetItems(map);
        }

        private List<TreeMapItem> CreateTreeMap(AnalysisResult analysisResult)
        {
            List<TreeMapItem> result = new List<TreeMapItem>();

            result.AddRange(CreateTreeMap(analysisResult.Units));

            return result;
        }

        /// <summary>
        /// Works recursively. Units are ranked by SourceCodeLines, and only the top
        /// maxItemsPerLevel get their own item, each carrying its sub-units as children. For
        /// example, 13 units with the default of 10 give 10 items plus "Other" sized as the sum of
        /// the 3 smallest.
        /// </summary>
        private List<TreeMapItem> CreateTreeMap(List<AnalyzedUnit> units)
        {
            List<TreeMapItem> result = new List<TreeMapItem>();

            var topUnits = units.OrderByDescending(x => x.SourceCodeLines).Take(maxItemsPerLevel);

            foreach (var item in topUnits)
            {
                var tm = new TreeMapItem(item.Name, item.SourceCodeLines, item);
                result.Add(tm);

                if (item.SubUnits.Count > 0)
                {
                    tm.AddRange(CreateTreeMap(item.SubUnits));
                }
            }

            if (units.Count > maxItemsPerLevel)
            {
                // Uses the same ordering as the Take above, so Skip returns exactly the units left
                // out there.
                var others = units.OrderByDescending(x => x.SourceCodeLines).Skip(maxItemsPerLevel).ToList();
                var othersLines = others.Sum(x => x.SourceCodeLines);
                // This item's data is the list of merged units rather than one AnalyzedUnit, and
                // it gets no child items.
                result.Add(new TreeMapItem("Other", othersLines, others));
            }            

            return result;
        }

        /// <summary>
        /// Sets up a fixed header row and five columns. AddUnitToGrid supplies the first four of
        /// them in this order.
        /// </summary>
        private void InitializeGrid()
        {
            // Turns off the sorting enabled in the designer.
            resultsGrid.AllowSort = false;
            resultsGrid.Clear();
            resultsGrid.AddRow(false);
            resultsGrid.AddColumn("", "", 20);
            var nameColumn = resultsGrid.AddColumn("Name", "Name");
            // The Name column draws the tree indentation driven by each row's TreeData.
            nameColumn.ShowTree = true;
            resultsGrid.AddColumn("Lines", "Lines");
            resultsGrid.AddColumn("Comments", "Comments");
            resultsGrid.AddColumn("InheritanceDepth", "InheritanceDepth");
        }

        /// <summary>
        /// Wrapping the rebuild in BeginUpdate and EndUpdate batches the redraw. ClearNonFixedRows
        /// keeps the header but drops earlier results, so repeated processing replaces rows instead
        /// of appending.
        /// </summary>
        private void BindResult(AnalysisResult result)
        {
            resultsGrid.BeginUpdate();
            resultsGrid.ClearNonFixedRows();
            foreach (var unit in result.Units)
            {
                AddUnitToGrid(unit, 0);
            }
            resultsGrid.EndUpdate();
        }

        /// <summary>
        /// Adds rows depth-first, each parent directly followed by its descendants. For example,
        /// unit A with sub-unit B gives row A at level 0, then B at level 1.
        /// </summary>
        private void AddUnitToGrid(AnalyzedUnit unit, int level)
        {
            var row = resultsGrid.AddRow(new object[] {
                null,
                unit.Name,
                unit.SourceCodeLines,
                unit.CommentLines
            });

            row.TreeData = new TreeData();
            // Set from SubUnits, so a leaf shows no expand button.
            row.TreeData.HasChildren = unit.SubUnits.Count > 0;
            row.TreeData.Level = level;

            foreach (var subUnit in unit.SubUnits)
            {
                AddUnitToGrid(subUnit, level + 1);
            }
        }

        private void goUpToolStripButton_Click(object sender, EventArgs e)
        {
            // Moves the tree map view one level back toward the top.
            treeMapControl.GoUp();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            var node = filesTree.SelectedNode;

            // Does nothing when no node is selected or its Tag is not an analysis item.
            if (node?.Tag is SourceCodeAnalysisItem item)
            {
                session.RemoveSourceCodeItem(item);
                filesTree.RemoveNode(node);
                filesTree.UpdateContent();
            }
        }

    }
}
