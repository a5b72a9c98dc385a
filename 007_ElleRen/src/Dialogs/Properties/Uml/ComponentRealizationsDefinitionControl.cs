/*
 * Lets the user edit the classes a UML component realizes and the artifacts linked to it, using
 * two grids on a properties page. Loading fills each grid with one row per related element and
 * keeps the element in the row's Tag. The add buttons open a filtered element picker and append
 * the chosen element. GetSaveCommand reads the Tags back and builds one combined command. That
 * command adds a new realization link for each grid element the component is not yet related to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources.Properties;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using GarreTix.Controls.Utils;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Uml
{
	public partial class ComponentRealizationsDefinitionControl : PropertiesEditorPage, ILocalizable
	{	
		#region Private Members

		/// <summary>
		/// Kept as fields so ApplyLocalization can set the headers after the columns are created.
		/// </summary>
		private GridColumn realizationNameColumn;
		private GridColumn artifactNameColumn;
		
		#endregion

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentRealizationsDefinitionControl"/> class.
		/// </summary>
		public ComponentRealizationsDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must run after InitializeComponent, which creates the grids, and before
			// ApplyLocalization, which reads the column fields this call assigns.
			IntializeGrids();
			ApplyLocalization();
		}
		
		#endregion

		#region Control Event Handlers

	    /// <summary>
	    /// Raises the <see cref="E:Load"/> event.
	    /// </summary>
	    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	    protected override void OnLoad(EventArgs e)
	    {
	        base.OnLoad(e);
	        
	        // Button images are applied on load, after base.OnLoad, not in the constructor.
	        SetIcons();
		}

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(artifactMoveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(artifactMoveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);

            ControlUtils.SetButtonImage(realizationMoveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(realizationMoveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
        }

        private void IntializeGrids()
		{
			InitializeRealizationsGrid();
			
			InitializeArtifactsGrid();
		}
		
		/// <summary>
		/// Column 0 is the narrow fixed column at 20 pixels. ExtendLastColumn is set to true here,
		/// overriding the designer's false, so the single Name column fills the remaining width.
		/// The header passed to AddColumn is replaced during localization.
		/// </summary>
		private void InitializeRealizationsGrid()
		{
			// Set the number of Fixed Columns
			realizationsGrid.Data.FixedColumns = 1;
			
			// Clear all the non-fixed Rows
			realizationsGrid.ClearNonFixedRows();

            realizationsGrid.Data.Columns[0].BasicWidth = 20;

            realizationsGrid.ExtendLastColumn = true;

			// Add some columns
			realizationNameColumn = realizationsGrid.AddColumn("Name", "");
			
			realizationNameColumn.EditorType = ValueEditorType.TextBox;
		}
		
		/// <summary>
		/// Same layout as the realizations grid, applied to the artifacts grid.
		/// </summary>
		private void InitializeArtifactsGrid()
		{
			// Set the number of Fixed Columns
			artifactsGrid.Data.FixedColumns = 1;
			
			// Clear all the non-fixed Rows
			artifactsGrid.ClearNonFixedRows();

		    artifactsGrid.Data.Columns[0].BasicWidth = 20;

            artifactsGrid.ExtendLastColumn = true;

            // Add some columns
			artifactNameColumn = artifactsGrid.AddColumn("Name", "");
			
			artifactNameColumn.EditorType = ValueEditorType.TextBox;
		}
		
		#endregion

		#region Localization

		/// <summary>
		/// Localizes the designer-set control texts, then the two column headers. Returns the
		/// localizer so callers can look up further strings.
		/// </summary>
		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			artifactNameColumn.Header = localizer.Get("ArtifactNameColumn", true);
			realizationNameColumn.Header = localizer.Get("RealizationNameColumn", true);

			return localizer;
		}
		
		public string LocalizedFormName
		{
			get { return "ComponentRealizationsDefinition"; }
		}
		
		#endregion				

		#region Element Loaders
		
        // PropertiesEditorPage
        protected override bool LoadElement(ElleRen.Core.Projecting.IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }
        
        // PropertiesEditorPage
        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the page is loaded with anything other than a UmlComponent.
            UmlComponent component = (UmlComponent)item;

            // Only classes linked through a UmlRealization are listed. Artifacts below are fetched
            // without a relation-type filter.
            List<UmlClass> realizations = item.GetRelatedElements<UmlClass, UmlRealization>();
            BindRealizations(realizations);
            
            List<UmlArtifact> artifacts = item.GetRelatedElements<UmlArtifact>();
            BindArtifacts(artifacts);
            
            return true;
        }
        
		private void BindRealizations(List<UmlClass> realizations)
		{
			foreach (UmlClass realization in realizations)
				AddRealizationToGrid(realization);
		}
		
		/// <summary>
		/// A null realization, such as a picker selection that is not a UmlClass, is ignored. The
		/// Tag is what GetRealizations reads back when saving.
		/// </summary>
		private void AddRealizationToGrid(UmlClass realization)
		{
			if (realization == null)
				return;
			
			GridRow newRow = realizationsGrid.AddRow(null, realization);
			
			newRow.Tag = realization;
		}
		
		private void AddArtifactToGrid(UmlArtifact artifact)
		{
			if (artifact == null)
				return;
			
			GridRow newRow = artifactsGrid.AddRow(null, artifact);
			
			newRow.Tag = artifact;
		}
		
		private void BindArtifacts(List<UmlArtifact> artifacts)
		{
			foreach (UmlArtifact artifact in artifacts)
				AddArtifactToGrid(artifact);
		}
		
		#endregion
		
		#region GetSaveCommand implementation

		/// <summary>
		/// Saving through a diagram element produces no command from this page.
		/// </summary>
		public override Command GetSaveCommand(ref ElleRen.Core.Projecting.IConcreteDiagramElement item)
		{
		    return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
		    // Ensure that the type of the element is correct
			UmlComponent component = (UmlComponent)item;

			List<Command> commands = new List<Command>();

            // An element already related to the component is matched by reference and skipped.
            // Only new grid entries yield a command, and each one creates a fresh, unnamed
            // UmlRealization link.
            foreach (UmlClass realization in GetRealizations())
            {
                // Now check to see if there's a related element for this realization
                UmlClass currRealization = component.GetRelatedElements<UmlClass>().Where(x => x == realization).FirstOrDefault();

                if (currRealization == null)
                {
                    UmlRealization newRelation = new UmlRealization(this.Project, "");
                    commands.Add(new AddRelatedElementToModelCommand(component, newRelation, realization, true));
                }
            }

            // Artifacts are linked with a UmlRealization too, using the same existing-relation
            // check as the classes.
            foreach (UmlArtifact artifact in GetArtifacts())
            {
                // Now check to see if there's a related element for this artifact
                UmlArtifact currArtifact = component.GetRelatedElements<UmlArtifact>().Where(x => x == artifact).FirstOrDefault();

                if (currArtifact == null)
                {
                    UmlRealization newRelation = new UmlRealization(this.Project, "");
                    commands.Add(new AddRelatedElementToModelCommand(component, newRelation, artifact, true));
                }
            }

            // All additions are wrapped in one command, even when the list is empty.
            var retVal = new CombinedCommand("SetComponentRealizations", commands);
            return retVal;
		}	
		
        private IEnumerable<UmlClass> GetRealizations()
        {
            // Starts at 1 to skip row 0, the grid's single fixed header row. For example, two
            // added classes give Rows.Count of 3, and this yields the Tags of rows 1 and 2 in
            // their current display order.
            for (int i=1; i<realizationsGrid.Data.Rows.Count; i++)
            {
                yield return (realizationsGrid.Data.Rows[i].Tag as UmlClass);
            }
        }
        
        private IEnumerable<UmlArtifact> GetArtifacts()
        {
            for (int i=1; i<artifactsGrid.Data.Rows.Count; i++)
            {
                yield return (artifactsGrid.Data.Rows[i].Tag as UmlArtifact);
            }
        }
        
		#endregion

		#region Realization Events
		
		void addRealizationButton_Click(object sender, EventArgs e)
		{
            // The picker is disposed when the using block ends, whether or not a class was chosen.
            using (ElementPickerForm frm = new ElementPickerForm(this.Project, false))
            {
                frm.Filter = new ProjectItemFilter(x => x is UmlClass);
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The as-cast yields null if the selection is not a class, which
                    // AddRealizationToGrid then ignores.
                    UmlClass realization = (frm.SelectedModelElement as UmlClass);
                    AddRealizationToGrid(realization);
                }
            }
		}
		
		void removeRealizationButton_Click(object sender, EventArgs e)
		{
			// Removing a row only changes the grid. Saving compares the remaining rows with
			// existing relations and creates commands only for additions.
			realizationsGrid.RemoveSelectedRows();
		}
		
		#endregion
		
		#region Artifact Events
		
		void addArtifactButton_Click(object sender, EventArgs e)
		{
            using (ElementPickerForm frm = new ElementPickerForm(this.Project, false))
            {
                // Only artifacts can be picked here. The result goes through the same null check
                // as realizations.
                frm.Filter = new ProjectItemFilter(x => x is UmlArtifact);
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    UmlArtifact artifact = (frm.SelectedModelElement as UmlArtifact);
                    AddArtifactToGrid(artifact);
                }
            }
		}
		
		void removeArtifactButton_Click(object sender, EventArgs e)
		{
			artifactsGrid.RemoveSelectedRows();
		}
		
		#endregion

        /// <summary>
        /// Row order decides the order in which GetRealizations and GetArtifacts yield elements,
        /// and so the order of the save commands.
        /// </summary>
        private void realizationMoveDownButton_Click(object sender, EventArgs e)
        {
            realizationsGrid.MoveDownSelectedRows();
        }

        private void realizationMoveUpButton_Click(object sender, EventArgs e)
        {
            realizationsGrid.MoveUpSelectedRows();
        }

        private void artifactMoveDownButton_Click(object sender, EventArgs e)
        {
            artifactsGrid.MoveDownSelectedRows();
        }

        private void artifactMoveUpButton_Click(object sender, EventArgs e)
        {
            artifactsGrid.MoveUpSelectedRows();
        }
	}
}
