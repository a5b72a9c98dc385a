using GarreTix.Common.Commands;
using GarreTix.Common.Lists;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Sidebars.DataSources
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class DataSourceSidebar : BaseSidebar, ILocalizable
    {
        public string LocalizedFormName
        {
            get
            {
                return "DataSourcesSideBar";
            }
        }

        /// <summary>
        /// ExecutedCommands version the tree was last built from. -1 marks it stale, so the next
        /// BindData rebuilds.
        /// </summary>
        private long lastProjectVersion = -1;

        private AnyImageList imageList = new AnyImageList();

        private BetterToolbar mainToolbar;

        private GarreTix.Controls.BetterToolbars.Model.Item addDataSourceButton;

        private GarreTix.Controls.BetterToolbars.Model.Item addDataBindingButton;

        private GarreTix.Controls.BetterToolbars.Model.Item editDataBindingButton;

        private GarreTix.Controls.BetterToolbars.Model.Item removeDataBindingButton;

        private GarreTix.Controls.BetterToolbars.Model.Item processDataBindingButton;

        private GarreTix.Controls.BetterToolbars.Model.Item processAllDataBindingsButton;

        private BetterContextMenu contextMenu;

        private GarreTix.Controls.BetterToolbars.Model.Item navigateMenuItem;

        private GarreTix.Controls.BetterToolbars.Model.Item editMenuItem;

        private GarreTix.Controls.BetterToolbars.Model.Item deleteMenuItem;

        private GarreTix.Controls.StyledPanel.SelectablePanel dataBindingsPanel;

        public DataSourceSidebar()
        {
            this.InitializeComponent();
            this.ApplyLocalization();

            InitializeToolbar();
            InitializeContextMenu();

            dataSourceTree.ImageList = imageList;
            // These image keys must match the ImageKey strings that BindData assigns to nodes.
            imageList.AddImage("DataSource", SvgIcon.FromBytes(Resources.DataSourcesSidebar));
            imageList.AddImage("DataBinding", SvgIcon.FromBytes(Resources.DiagramElement));
        }

        private void InitializeToolbar()
        {
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;

            // WinForms docks controls from the back of the z-order forward. The Fill panel is
            // brought to the front after the toolbar so the Top toolbar pushes it down instead of
            // overlapping it.
            Controls.Add(mainToolbar);
            mainToolbar.BringToFront();
            dataBindingsPanel.BringToFront();

            // Only AddDataSource works with nothing selected. The other buttons stay disabled
            // until DataSourceTree_AfterSelect sees a selection.
            addDataSourceButton = mainToolbar.AddButton("AddDataSource", SvgIcon.FromBytes(Resources.Add1), AddDataSourceButton_Click);
            addDataBindingButton = mainToolbar.AddButton("AddDataBinding", SvgIcon.FromBytes(Resources.Add1), AddDataBindingButton_Click);
            addDataBindingButton.Enabled = false;
            editDataBindingButton = mainToolbar.AddButton("Edit", SvgIcon.FromBytes(Resources.Edit1), EditDataBindingButton_Click, false);
            editDataBindingButton.Enabled = false;
            removeDataBindingButton = mainToolbar.AddButton("Remove", SvgIcon.FromBytes(Resources.Delete1), RemoveDataBindingButton_Click, false);
            removeDataBindingButton.Enabled = false;
            mainToolbar.AddSeparator();
            processDataBindingButton = mainToolbar.AddButton("Process", SvgIcon.FromBytes(Resources.Run), ProcessDataBindingButton_Click);
            processDataBindingButton.Enabled = false;
            processAllDataBindingsButton = mainToolbar.AddButton("ProcessAll", SvgIcon.FromBytes(Resources.RunAll), ProcessAllDataBindingButton_Click);
            processAllDataBindingsButton.Enabled = false;
        }

        private void AddDataSourceButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            // Null when nothing is selected. With a binding selected, this is the binding's own
            // data source.
            var parentDataSource = GetSelectedDataSource();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.AddDataSource, new CommandArgument(parentDataSource?.Uid));
            // Costs little when the dialog changed nothing, since BindData returns early while the
            // command version is unchanged.
            BindData();
        }

        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

            navigateMenuItem = contextMenu.AddItem("NavigateTarget", NavigateMenuItem_Click);

            contextMenu.AddItem(new GarreTix.Controls.BetterToolbars.Model.SeparatorItem());

            editMenuItem = contextMenu.AddItem("EditContext", SvgIcon.FromBytes(Resources.Edit1), EditMenuItem_Click);
            deleteMenuItem = contextMenu.AddItem("DeleteContext", SvgIcon.FromBytes(Resources.Delete1), DeleteMenuItem_Click);
        }

        private void DeleteMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            if (GetSelectedDataSource() != null)
            {
                RemoveDataSource();
            }
            else
            {
                RemoveDataBinding();
            }
        }


        private void RemoveDataSource()
        {
            var dataSource = GetSelectedDataSource();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.RemoveDataSource, new CommandArgument(dataSource?.Uid));
            BindData();
        }

        private void EditMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            // The binding is tested first because GetSelectedDataSource also returns the parent of
            // a selected binding. In the other order a selected binding would open the data source
            // editor.
            if (GetSelectedDataBinding() != null)
            {         
                EditDataBinding();
            }
            else
            {
                EditDataSource();
            }        
        }

        private void NavigateMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            NavigateTargetElement();
        }

        private void NavigateTargetElement()
        {
            DataBinding dataBinding = GetSelectedDataBinding();
            if (dataBinding != null)
            {
                Project?.ApplicationProcessor?.NavigateAny(dataBinding.Target);
            }
        }

        private void EditDataBindingButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            // Same order as EditMenuItem_Click, for the same reason.
            if (GetSelectedDataBinding() != null)
            {
                EditDataBinding();
            }
            else
            {
                EditDataSource();
            }
        }

        private void EditDataBinding()
        {
            var dataBinding = GetSelectedDataBinding();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.EditDataBinding, new CommandArgument(dataBinding?.Uid));
        }

        private void ProcessAllDataBindingButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.ProcessAllDataBindings);
        }

        private void ProcessDataBindingButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            var dataBinding = GetSelectedDataBinding();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.ProcessDataBinding, new CommandArgument(dataBinding?.Uid));
        }

        private void RemoveDataBindingButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            RemoveDataBinding();
        }

        private void RemoveDataBinding()
        {
            var dataBinding = GetSelectedDataBinding();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.RemoveDataBinding, new CommandArgument(dataBinding?.Uid));
            BindData();
        }

        private void AddDataBindingButton_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            var dataSource = GetSelectedDataSource();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.AddDataBinding, new CommandArgument(dataSource?.Uid));
            BindData();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer result = Localizer.Instance.GetControlLocalizer(this);
            result.AutoLocalizeControl(this);
            return result;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            // A new project may carry the same command version as the old one, so the stored
            // version is reset to force a full rebuild.
            lastProjectVersion = -1;
            BindData();
            if (Project != null)
                Project.CommandExecuted += Project_CommandExecuted;
        }

        private void Project_CommandExecuted(object sender, CommandEventArgs e)
        {
            // A hidden sidebar skips the rebuild. OnVisibleChanged calls BindData when it is
            // shown, and the version check then picks up whatever changed in the meantime.
            if (IsDisplayed == false)
                return;

            // Only IDataSourceTreeCommand commands change what this tree shows; other commands
            // don't trigger a rebuild.
            if (e.Command is IDataSourceTreeCommand)
               BindData();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            BindData();
        }

        /// <summary>
        /// Rebuilds the whole tree from the project. Handlers call this freely because it returns
        /// at once unless ExecutedCommands.Version differs from the version last drawn.
        /// </summary>
        private void BindData()
        {
            if (Project == null)
            {
                dataSourceTree.Clear();
                return;
            }

            if (Project?.ExecutedCommands.Version == lastProjectVersion)
                return;

            lastProjectVersion = Project.ExecutedCommands.Version;

            SpecializedLocalizer typesLocalizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "Types");

            //Save the state
            var savedState = dataSourceTree.SaveState();

            // Clear must come after SaveState, since it discards the nodes whose state was just
            // recorded.
            dataSourceTree.Clear();
         
            if (Project != null)
            {
                // Groups bindings per data source and keeps their project order. Example: b1→A,
                // b2→B, b3→A gives A: [b1, b3] and B: [b2]. A binding whose data source isn't in
                // Project.DataSources gets no node.
                Dictionary<DataSource, List<DataBinding>> dataBindingsGrouped = Project.DataBindings.GroupBy(x => x.DataSource)
                    .ToDictionary(x => x.Key, y => y.ToList());

                foreach (var dataSource in Project.DataSources)
                {
                    // The label is the name plus the localized type, as "Name (Type)". Tag keeps
                    // the model object for the GetSelected methods.
                    var dsNode = dataSourceTree.AddNode(new FastTreeNode(dataSource.Name + " (" + typesLocalizer.Get(dataSource.TypeName, true) + ")") { Tag = dataSource });
                    dsNode.ImageKey = "DataSource";
                    // Nodes start expanded, but the RestoreState call below can still reapply the
                    // saved expansion.
                    dsNode.IsExpanded = true;

                    if (dataBindingsGrouped.TryGetValue(dataSource, out List<DataBinding> dataBindings))
                    {
                        foreach (var dataBinding in dataBindings)
                        {
                            var dbNode = dsNode.AddNode(new FastTreeNode(dataBinding.Name) { Tag = dataBinding });
                            dbNode.ImageKey = "DataBinding";
                        }
                    }
                }
            }

            // Content is updated before RestoreState so the saved state is applied to the rebuilt
            // nodes.
            dataSourceTree.UpdateContent();

            //Restore the state
            dataSourceTree.RestoreState(savedState, false);
        }

        /// <summary>
        /// Only SelectedNode is read, although the tree allows multiple selection. Returns null
        /// when nothing or a data source node is selected.
        /// </summary>
        private DataBinding? GetSelectedDataBinding()
        {
            return dataSourceTree.SelectedNode?.Tag as DataBinding;
        }

        private DataSource? GetSelectedDataSource()
        {
            // With a binding selected, its data source is returned, so this is non-null for either
            // node kind.
            if (dataSourceTree.SelectedNode?.Tag is not DataSource result)
            {
                result = GetSelectedDataBinding()?.DataSource;
            }

            return result;
        }

        private void EditDataSource()
        {
            var dataSource = GetSelectedDataSource();
            Project.ApplicationProcessor.Execute(DialogCommandCatalog.EditDataSource, new CommandArgument(dataSource?.Uid));
            BindData();
        }



#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
        }
#endif

        private void DataSourceTree_NodeClick(object sender, NodeClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                contextMenu.ShowMenu(dataSourceTree);
            }
        }

        private void DataSourceTree_NodeDoubleClick(object sender, NodeClickEventArgs e)
        { 
            EditItem(e.Node.Tag);
        }

        /// <summary>
        /// Tags of any other type are ignored. Unlike the toolbar add and remove paths, this method
        /// doesn't call BindData.
        /// </summary>
        private void EditItem(object item)
        {
            if (item is DataBinding dataBinding)
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.EditDataBinding, new CommandArgument(dataBinding?.Uid));
            else if (item is DataSource dataSource)
                Project.ApplicationProcessor.Execute(DialogCommandCatalog.EditDataSource, new CommandArgument(dataSource?.Uid));
        }

        private void DataSourceTree_AfterSelect(object sender, NodeEventArgs e)
        {
            addDataBindingButton.Enabled = GetSelectedDataSource() != null;

            // True for a data source node or a binding node, since GetSelectedDataSource also maps
            // a binding to its data source.
            bool anyBindingSelected = GetSelectedDataSource() != null || GetSelectedDataBinding() != null;

            editDataBindingButton.Enabled = anyBindingSelected;
            removeDataBindingButton.Enabled = anyBindingSelected;
            processDataBindingButton.Enabled = anyBindingSelected;
            processAllDataBindingsButton.Enabled = anyBindingSelected;

            // Repaints the toolbar so the changed Enabled states are drawn.
            mainToolbar.Invalidate();
        }
    }
}
