using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a child node to a mind map node (or to the map's start), of the parent's size and
    /// joined to it by an edge, lays the map out again and lets the editor start naming the node.
    /// </summary>
    public class AddMindMapNodeCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        private readonly ConcreteEntity parent;

        public ConcreteEntity Parent => parent;

        public AddMindMapNodeCommand(ConcreteEntity parent, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(diagram, diagramControl)
        {
            this.parent = parent;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            MindMapNode node = new MindMapNode(Diagram.Project, Diagram.Project.GetDefaultName(typeof(MindMapNode)));
            node.Owner = parent.Container?.ModelElement;
            // The node starts to the right of its parent; the map's layout then moves it.
            RectangleF bounds = new RectangleF(parent.Bounds.Right + 50, parent.Bounds.Y, parent.Bounds.Width, parent.Bounds.Height);
            ConcreteMindMapNode concreteNode = (ConcreteMindMapNode)node.CreateDiagramElement(bounds);
            concreteNode.Container = parent.Container;
            AddCreatedElement(concreteNode);

            MindMapEdge edge = new MindMapEdge(Diagram.Project, "");
            edge.FromItem = parent.ModelElement;
            edge.ToItem = node;
            ConcreteMindMapEdge concreteEdge = edge.CreateTypedDiagramElement(RectangleF.Empty);
            concreteEdge.FromItem = parent;
            concreteEdge.ToItem = concreteNode;
            concreteEdge.InitializePointsOfRelationLine();
            concreteEdge.Container = parent.Container;
            AddCreatedElement(concreteEdge);

            Diagram.PerformAutoLayout(concreteNode);
            DiagramControl?.NotifyNewItemCreated(concreteNode);
            return concreteNode;
        }
    }
}
