/*
 * Supplies infographic diagrams with two helpers that link one concrete block to another inside a
 * concrete container. Each helper builds a model connector owned by the container's model element,
 * with its endpoints set to the blocks' model elements. It then creates the matching concrete
 * element and wires that element's container and endpoints to the concrete objects. The model and
 * diagram layers therefore describe the same link.
 */
using System;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics
{
    [Serializable]
    public abstract class BaseInfographicDiagram : Diagram
    {
        protected BaseInfographicDiagram() : base() { }

        protected BaseInfographicDiagram(IDiagramOwner owner) : base(owner) { }

        protected BaseInfographicDiagram(IDiagramOwner owner, string id) : base(owner, id) { }

        /// <summary>
        /// Produces an arrow-ended universal connector. The concrete element does not take its
        /// container or endpoints from the model connector, so both layers are assigned explicitly.
        /// </summary>
        protected ConcreteUniversalConnector CreateConnector(ConcreteDiagramElement concreteContainer, ConcreteBlock previousBlock, ConcreteBlock concreteBlock)
        {
            var container = concreteContainer.ModelElement;
            var item1 = concreteBlock.ModelElement;
            var coreConnector = new UniversalConnector(Project, "")
            {
                EndCapType = ConnectorCapType.Arrow,
                Owner = container,
                FromItem = previousBlock.ModelElement,
                ToItem = item1
            };

            var concreteConnector = coreConnector.CreateTypedDiagramElement();
            concreteConnector.Container = concreteContainer;
            concreteConnector.FromItem = previousBlock;
            concreteConnector.ToItem = concreteBlock;

            return concreteConnector;
        }

        protected ConcreteBlockConnector CreateBlockConnector(ConcreteDiagramElement concreteContainer, ConcreteBlock previousBlock, ConcreteBlock concreteBlock)
        {
            var container = concreteContainer.ModelElement;
            var item1 = concreteBlock.ModelElement;
            var coreConnector = new BlockConnector(Project, "")
            {
                StyleClass = "@OwnerAlternate",
                ConnectorKind = BlockConnectorKind.Default,
                Owner = container,
                FromItem = previousBlock.ModelElement,
                ToItem = item1
            };

            var concreteConnector = coreConnector.CreateTypedDiagramElement();
            concreteConnector.Container = concreteContainer;
            concreteConnector.FromItem = previousBlock;
            concreteConnector.ToItem = concreteBlock;

            return concreteConnector;
        }
    }
}
