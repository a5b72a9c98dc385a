using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

#pragma warning disable 1591
namespace ElleRen.Commands
{
    /// <summary>
    /// Represents delete diagram command.
    /// </summary>
    /// <example>
    /// The following example shows how you can include <see cref="DeleteDiagramCommand"/> in the your command manager.
    ///<code lang="cs" title="Add DeleteDiagramCommand to command manager">
    ///List&lt;IDiagramItem> items = DiagramInformation.SelectedDiagramItems.Items; //get selected items    
    ///List&lt;Diagram> diagrams = new List&lt;Diagram>();                           //select diagrams             
    ///foreach (IDiagramItem item in items) {                                     //add diagram to selected collection          
    ///    if (item is Diagram)                                                    //if selected item is diagram
    ///        diagrams.Add((Diagram)item);                                        //add it to selected diagram collection
    ///}        
    ///DeleteDiagramCommand ddc = new DeleteDiagramCommand(diagrams, Project.Instance); //create command
    ///CommandManager.AddCommand(ddc);                                               //execute and add to buffer
    ///</code>
    ///</example>
///<criterionref id="CRL-DUM-UW"/>
    public class DeleteDiagramCommand : GroupCommand<Diagram>, IProjectItemLifeCycleCommand
    {
        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        private Dictionary<Diagram, List<AbstractDiagramItem>> associations = new Dictionary<Diagram, List<AbstractDiagramItem>>();
        public DeleteDiagramCommand(List<Diagram> items, Project project) : base(items) 
        {
            this.project = project;
        }
        /// <summary>
        /// For each diagram this removes it from the project and detaches every item associated
        /// with it, recording the pairs so undo can reattach them.
        /// </summary>
        public override Command Execute()
        {
            foreach (Diagram diagram in Items.Items)
            {
                // Add throws if the same diagram is executed twice without an undo in between,
                // because undo is the only place the recorded pairs are cleared.
                associations.Add(diagram, new List<AbstractDiagramItem>());
                project.RemoveDiagram(diagram);
                // A copy is iterated because removing the association changes
                // diagram.AssociatedWith during the loop.
                List<AbstractDiagramItem> itemsCopy = new List<AbstractDiagramItem>(diagram.AssociatedWith);
                foreach (var abstractItem in itemsCopy)
                {
                    abstractItem.RemoveAssociatedDiagram(diagram);
                    associations[diagram].Add(abstractItem);
                }
            }
            return this;
        }

        /// <summary>
        /// Diagrams are restored to the project before the associations are reattached. The
        /// recorded pairs are then cleared so a later redo can record them again.
        /// </summary>
        public override void Undo()
        {
            foreach (Diagram diagram in Items.Items)
            {
                project.AddDiagram(diagram.Model, diagram);
            }
            foreach (var item in associations)
            {
                Diagram diagram = item.Key;
                foreach (var abstractItem in item.Value)
                {
                    abstractItem.AddAssociatedDiagram(diagram);
                }
            }
            associations.Clear();
        }

        public override void Redo() {
            Execute();
        }
    }
}
#pragma warning restore 1591
