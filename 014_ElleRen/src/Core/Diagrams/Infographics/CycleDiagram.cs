/*
 * Defines the "basic-cycle" diagram type. On creation it seeds a Cycle container with elliptical
 * blocks and triangle connectors. Five blocks are chained and then closed into a ring by linking
 * the last block back to the first, and a circular layout places them around the container. The
 * owner-taking constructors take the name from the project's default naming.
 * GetDefaultRelationshipSystemType returns null, so this type names no default relationship type.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics
{
    [Serializable]
    public class CycleDiagram : BaseInfographicDiagram
    {
        /// <summary>
        /// Leaves Name unset, unlike the owner-taking constructors.
        /// </summary>
        protected CycleDiagram()
        {
        }
        public override string TypeName
        {
            get { return "basic-cycle"; }
        }

        public CycleDiagram(IDiagramOwner owner) : base(owner)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public CycleDiagram(IDiagramOwner owner, string id) : base(owner, id)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        protected override Type GetDefaultRelationshipSystemType()
        {
            return null;
        }

        public override Command GetAdditionalCreationCommand()
        {
            var elements = new List<IConcreteDiagramElement>();
            var blockCount = 5;

            var cycleCore = new Cycle(Project, Project.GetDefaultName(typeof(Cycle)));
            // The container's model supplies triangle connectors and ellipse block shapes as its
            // defaults.
            cycleCore.DefaultConnectorKind = BlockConnectorKind.Triangle;
            cycleCore.DefaultShapeType = DiagramItems.Infographic.ShapeType.Ellipse;
            // Places the container as a 300 by 300 square at (100, 100).
            var concreteCycle = cycleCore.CreateTypedDiagramElement(new System.Drawing.RectangleF(100, 100, 300, 300));
            elements.Add(concreteCycle);

            ConcreteBlock firstBlock = null;
            ConcreteBlock previousBlock = null;

            for (var i = 1; i <= blockCount; i++)
            {
                var blockCore = new Block(Project, "Block" + i.ToString())
                {
                    StyleClass = "@Owner",
                    Owner = cycleCore
                };
                var concreteBlock = blockCore.CreateTypedDiagramElement();

                concreteBlock.Container = concreteCycle;
                elements.Add(concreteBlock);

                // Remembered so the closing connector can point back to Block1.
                if (firstBlock == null)
                {
                    firstBlock = concreteBlock;
                }

                if (previousBlock != null)
                {
                    elements.Add(CreateBlockConnector(concreteCycle, previousBlock, concreteBlock));
                }

                previousBlock = concreteBlock;
            }

            // The loop has already linked Block1 to Block2 through Block4 to Block5; this closes
            // the ring with Block5 to Block1, giving five connectors. blockCount must be at least
            // 1, because both blocks are dereferenced here.
            elements.Add(CreateBlockConnector(concreteCycle, previousBlock, firstBlock));

            // Unlike the bending process, the blocks are arranged by a circular layout rather than
            // a table.
            concreteCycle.ContainerLayout = new CircularLayout(concreteCycle.BaseElement);

            return CombinedCommand.Create("CreateDiagramElements", x => new CreateCommand(x, this, ElementProjectVisibility.Diagram), elements);
        }

        public override ToolDefinition GetDefaultTool()
        {
            return InfographicToolCatalog.CycleContainerTool;
        }
    }
}
