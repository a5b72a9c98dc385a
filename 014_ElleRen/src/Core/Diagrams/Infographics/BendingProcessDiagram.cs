/*
 * Defines the "bending-process" diagram type. On creation it seeds one Process container holding
 * five blocks, joined into a chain by block connectors and arranged in a vertical table whose flow
 * direction alternates. The owner-taking constructors take the diagram name from the project's
 * default naming. GetAdditionalCreationCommand builds every model and concrete element first, then
 * wraps them in a single combined create command against this diagram.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Infographics
{
    [Serializable]
    public class BendingProcessDiagram : BaseInfographicDiagram
    {
        /// <summary>
        /// Leaves Name unset, unlike the owner-taking constructors.
        /// </summary>
        protected BendingProcessDiagram()
        {
        }
        public override string TypeName
        {
            get { return "bending-process"; }
        }

        public BendingProcessDiagram(IDiagramOwner owner) : base(owner)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public BendingProcessDiagram(IDiagramOwner owner, string id) : base(owner, id)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// New relationships drawn on this diagram default to the universal connector.
        /// </summary>
        protected override Type GetDefaultRelationshipSystemType()
        {
            return typeof(ElleRen.Core.DiagramItems.Drawing.UniversalConnector);
        }

        public override Command GetAdditionalCreationCommand()
        {
            // The list receives the container first, then each block, each followed by the
            // connector from the block before it. With five blocks that is 1 + 5 + 4 = 10
            // elements.
            var elements = new List<IConcreteDiagramElement>();
            var blockCount = 5;

            var cycleCore = new Process(Project, Project.GetDefaultName(typeof(Process)));
            // Set on the container's model as its default connector kind for block links.
            cycleCore.DefaultConnectorKind = ElleRen.Core.DiagramItems.Drawing.BlockConnectorKind.Arrow;
            // Places the container at (100, 100), 600 wide and 400 high.
            var concreteCycle = cycleCore.CreateTypedDiagramElement(new System.Drawing.RectangleF(100, 100, 600, 400));
            elements.Add(concreteCycle);

            ConcreteBlock firstBlock = null;
            ConcreteBlock previousBlock = null;

            for (var i = 1; i <= blockCount; i++)
            {
                // The blocks are named "Block1" to "Block5". The model owner is set here, and the
                // concrete container is set separately below, because both layers need it.
                var blockCore = new Block(Project, "Block" + i.ToString())
                {
                    StyleClass = "@Owner",
                    Owner = cycleCore
                };
                var concreteBlock = blockCore.CreateTypedDiagramElement();

                concreteBlock.Container = concreteCycle;
                elements.Add(concreteBlock);

                if (firstBlock == null)
                {
                    firstBlock = concreteBlock;
                }

                // Skipped on the first pass. For i = 2 it links Block1 to Block2, and so on up to
                // Block4 to Block5.
                if (previousBlock != null)
                {
                    elements.Add(CreateBlockConnector(concreteCycle, previousBlock, concreteBlock));
                }

                previousBlock = concreteBlock;
            }

            // Assigned after all blocks exist. It uses a vertical table with 80-unit horizontal
            // and vertical offsets and alternating flow direction.
            concreteCycle.ContainerLayout = new TableLayout(concreteCycle.BaseElement)
            {
                AlternateFlowDirection = true,
                VerticalOffset = 80,
                HorizontalOffset = 80,
                IsVertical = true
            };

            // Each element in the list, in list order, becomes a CreateCommand with diagram-level
            // visibility, grouped under one combined command.
            return CombinedCommand.Create("CreateDiagramElements", x => new CreateCommand(x, this, ElementProjectVisibility.Diagram), elements);
        }

        public override ToolDefinition GetDefaultTool()
        {
            return InfographicToolCatalog.BlockTool;
        }
    }
}
