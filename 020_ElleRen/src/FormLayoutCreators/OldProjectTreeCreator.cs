using System;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.FormLayoutCreators.Strategies;

namespace ElleRen.FormLayoutCreators
{
	/// <summary>
	/// Creates the Treeview for the ProjectTree which
	/// displays the complete Object - Tree including
	/// Diagrams As TreeNodes.
	/// </summary>
	public class OldProjectTreeCreator
	{
		#region Properties
		public TreeView TreeView
		{
			get;
			private set;
		}

		private ProjectTreeViewType type;

		public ProjectTreeViewType Type
		{
			get { return type; }
			set { type = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ProjectTreeCreator class.
		/// </summary>
		/// <param name="treeView">Treeview.</param>
		public OldProjectTreeCreator(TreeView treeView)
		{
			TreeView = treeView;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Fills the TreeView with the nodes of a given project.
		/// </summary>
		public void FillTreeView(Project project)
		{
			// Layout is suspended while nodes change and resumed after either path, so the tree
			// redraws once.
			TreeView.SuspendLayout();
			IProjectTreeStrategy tmpStrategy = null;
			switch (type)
			{
				case ProjectTreeViewType.Hierarchical:
					tmpStrategy = new OldHierarchicalProjectTreeStrategy(TreeView);
					break;
				case ProjectTreeViewType.AllEntities:
					tmpStrategy = new OldAllEntitiesProjectTreeStrategy(TreeView);
					break;
				case ProjectTreeViewType.DiagramTypes:
					tmpStrategy = new OldDiagramTypeProjectTreeStrategy(TreeView);
					break;
			}

			// check strategy
			if (tmpStrategy.GetType().FullName.Equals(TreeView.Tag))
			{
				tmpStrategy.UpdateTreeView(project);
			}
			else
			{
				// Record the strategy before filling so the next call with the same view takes the
				// update path.
				TreeView.Tag = tmpStrategy.GetType().FullName;
				tmpStrategy.FillTreeView(project);
			}
			TreeView.ResumeLayout();
		}
		#endregion
	}
}
