/*
 * Hosts the project tree in a sidebar, together with a context menu and toolbar items for its
 * view, filter, sort and density settings. The constructor runs designer setup, builds a default
 * node icon, and then sets up the context menu, general initialization, localization and button
 * state, in that order. View settings are kept in private fields. Changing the density re-applies
 * it to the tree and refreshes the toolbar. The context folder can only be changed from inside the
 * class, and each real change is announced through ContextFolderChanged.
 */
using GarreTix;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Controls;
using ElleRen.Core;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources;
using ElleRen.Sidebars.Base;
using ElleRen.Sidebars.Properties;
using ElleRen.Svg;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Sidebars.ProjectTree
{
    public partial class ProjectTreeSidebar : BaseSidebar, ILocalizable
    {
        #region Properties

        /// <summary>
        /// The value is serialized by the designer, but the setter only stores it, so assigning it
        /// here does not reorder the tree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeOrderType ProjectTreeOrder
        {
            get { return projectTreeOrder; }
            set { projectTreeOrder = value; }
        }

        /// <summary>
        /// This is a constant true override of the base sidebar member, so this sidebar always
        /// reports that it needs a project.
        /// </summary>
        public override bool NeedsProject
        {
            get { return true; }
        }

        /// <summary>
        /// The value is hidden from designer serialization, and the setter only stores it: nothing
        /// in this property rebuilds the tree for the new view type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProjectTreeViewType ViewType
        {
            get
            {
                return viewType;
            }
            set
            {
                viewType = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GarreTix.Controls.FastTree.TreeDensity TreeDensity
        {
            get
            {
                return treeDensity;
            }
            set
            {
                // The guard skips the work when the same value is assigned again. For example,
                // assigning Normal while the field still holds its Normal default runs neither
                // ApplyTreeDensity nor UpdateSettingsInToolbar.
                if (treeDensity != value)
                {
                    treeDensity = value;
                    // The density is applied to the tree before the toolbar's settings are
                    // updated, and this pair runs only when the value actually changes.
                    ApplyTreeDensity();
                    UpdateSettingsInToolbar();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Folder ContextFolder
        {
            get { return contextFolder; }
            // Only this class can set the context folder. The event fires only when the new value
            // differs by !=, so assigning the same folder twice raises it once. Clearing it to
            // null from a folder raises the event with a null folder in the arguments.
            private set
            {
                if (contextFolder != value)
                {
                    contextFolder = value;
                    OnContextFolderChanged(new Core.Projecting.FolderEventArgs(contextFolder));
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Assigned once in the constructor from an embedded SVG resource.
        /// </summary>
        private AnyImage defaultNodeIcon;

        private const string ProjectTreeDensitySettingName = "ProjectTreeDensity";
        private bool normalTreeNodeHeightInitialized;

        /// <summary>
        /// The defaults give a fresh sidebar custom ordering, a hierarchical view and normal
        /// density.
        /// </summary>
        private ProjectTreeOrderType projectTreeOrder = ProjectTreeOrderType.CustomOrder;
        private ProjectTreeViewType viewType = ProjectTreeViewType.Hierarchical;
        private GarreTix.Controls.FastTree.TreeDensity treeDensity = GarreTix.Controls.FastTree.TreeDensity.Normal;
        /// <summary>
        /// This is the starting value of the normal node height. It is only replaced where that
        /// height is set elsewhere in the class.
        /// </summary>
        private int normalTreeNodeHeight = 22;
        private BetterContextMenu treeContextMenu;

        /// <summary>
        /// These items belong to the tree's context menu, treeContextMenu.
        /// </summary>
        private Item startPresentationMenuItem;
        private Item afterPresentationMenuItem;

        private Item addFolderMenuItem;
        private Item addSlideMenuItem;
        private Item emptySlideMenuItem;
        private Item separatorAfterEmptySlideMenuItem;
        private Item addDiagramMenuItem;
        private Item addOtherMenuItem;
        private Item addDocumentMenuItem;
        private Item addResourceItemMenuItem;
        private Item addPresentationMenuItem;
        private Item addMappingDefinitionMenuItem;
        private Item addGlossaryMenuItem;
        private Item addNestedDiagramMenuItem;
        private Item associateNewDiagramMenuItem;
        private Item associateExistingDiagramMenuItem;
        private Item moveToFolderMenuItem;
        private Item renameMenuItem;
        private Item copyMenuItem;
        private Item pasteMenuItem;
        private Item duplicateIndependentModelMenuItem;
        private Item deleteMenuItem;
        private Item deleteFromProjectMenuItem;
        private Item propertiesMenuItem;
        private Item beforePropertiesSeparatorMenuItem;

        /// <summary>
        /// Items for the view toolbar: refresh, expand and collapse, view type, filter, sort,
        /// density and selection.
        /// </summary>
        private BetterToolbar projectViewToolbar;
        private Item refreshProjectTreeButton;
        private Item expandAllButton;
        private Item collapseAllButton;
        private Item viewTypeDropDown;
        private Item hierarchicalViewType;
        private Item hierarchicalModelViewType;
        private Item versionedHierarchicalViewType;
        private Item allEntitiesViewType;
        private Item diagramTypesViewType;
        private Item filterButton;
        private Item showEntitiesMenuItem;
        private Item showRelationsMenuItem;
        private Item showFieldsMenuItem;
        private Item showGroupsMenuItem;
        private Item showCommentsMenuItem;
        private Item treeSortButton;
        private Item customSortMenuItem;
        private Item sortByNameMenuItem;
        private Item sortByCreationDateMenuItem;
        private Item sortByTypeMenuItem;
        private Item treeDensityMenuItem;
        private Item compactTreeDensityMenuItem;
        private Item normalTreeDensityMenuItem;
        private Item spaciousTreeDensityMenuItem;
        private Item selectDiagramButton;
        private Item selectActiveFolderButton;

        /// <summary>
        /// Items for the project toolbar, which create diagrams, folders, resources, documents and
        /// glossaries.
        /// </summary>
        private BetterToolbar projectToolbar;
        private Item newDiagramButton;
        private Item newFolderButton;
        private Item addResourceButton;
        private Item addDocumentButton;
        private Item addGlossaryButton;
        private Item mostUsedDiagramsSeparator;

        /// <summary>
        /// The unified toolbar has a counterpart for every item of the view and project toolbars,
        /// plus one settings drop-down. A change to one of those items may need the same change to
        /// its unified twin.
        /// </summary>
        private BetterToolbar unifiedToolbar;
        private Item unifiedNewDiagramButton;
        private Item unifiedNewFolderButton;
        private Item unifiedAddResourceButton;
        private Item unifiedAddDocumentButton;
        private Item unifiedAddGlossaryButton;
        private Item unifiedMostUsedDiagramsSeparator;
        private Item unifiedSettingDropDown;
        private Item unifiedRefreshProjectTreeButton;
        private Item unifiedExpandAllButton;
        private Item unifiedCollapseAllButton;
        private Item unifiedViewTypeDropDown;
        private Item unifiedHierarchicalViewType;
        private Item unifiedHierarchicalModelViewType;
        private Item unifiedVersionedHierarchicalViewType;
        private Item unifiedAllEntitiesViewType;
        private Item unifiedDiagramTypesViewType;
        private Item unifiedFilterButton;
        private Item unifiedShowEntitiesMenuItem;
        private Item unifiedShowRelationsMenuItem;
        private Item unifiedShowFieldsMenuItem;
        private Item unifiedShowGroupsMenuItem;
        private Item unifiedShowCommentsMenuItem;
        private Item unifiedTreeSortButton;
        private Item unifiedCustomSortMenuItem;
        private Item unifiedSortByNameMenuItem;
        private Item unifiedSortByCreationDateMenuItem;
        private Item unifiedSortByTypeMenuItem;
        private Item unifiedTreeDensityMenuItem;
        private Item unifiedCompactTreeDensityMenuItem;
        private Item unifiedNormalTreeDensityMenuItem;
        private Item unifiedSpaciousTreeDensityMenuItem;
        private Item unifiedSelectDiagramButton;
        private Item unifiedSelectActiveFolderButton;

        private IEnumerable<IConcreteDiagramElement> lastSelectedElements;
        private IEnumerable<IModelElement> lastSelectedModelElements;
        /// <summary>
        /// All five category filters start as true, so a new sidebar begins with nothing filtered
        /// out.
        /// </summary>
        private bool showEntities = true;
        private bool showRelations = true;
        private bool showGroups = true;
        private bool showComments = true;
        private bool showFields = true;
        /// <summary>
        /// Defaults to true, which starts the sidebar in unified toolbar mode.
        /// </summary>
        private bool useUnifiedToolbar = true;
        private Folder contextFolder;
        /// <summary>
        /// Both start as null until a tree node becomes the context node.
        /// </summary>
        private object contextNodeItem = null;
        private FastTreeNode contextNode = null;
        private GarreTix.Controls.FastTree.FastTree projectTree;
        /// <summary>
        /// A container for designer-created components, which starts as null.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Methods
        /// <summary>
        /// The order matters: InitializeComponent runs first, so the designer-created members exist
        /// before the later setup steps use them, and UpdateButtons runs last, after the menu,
        /// initialization and localization.
        /// </summary>
        public ProjectTreeSidebar()
        {
            InitializeComponent();

            // The icon is built from the embedded resource bytes before InitializeContextMenu and
            // Initialize run.
            defaultNodeIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.DiagramElement);

            InitializeContextMenu();

            Initialize();

            ApplyLocalization();

            UpdateButtons();
        }

        /// <summary>
        /// Raised through OnContextFolderChanged whenever the ContextFolder setter stores a
        /// different folder.
        /// </summary>
        public event FolderEventHandler ContextFolderChanged;
        protected virtual void OnContextFolderChanged(Core.Projecting.FolderEventArgs e)
        {
            // When nothing is subscribed the event is null, and the method returns without doing
            // anything.
            if (ContextFolderChanged != null)
            {
                ContextFolderChanged(this, e);
            }
        }
        #endregion
    }
}
