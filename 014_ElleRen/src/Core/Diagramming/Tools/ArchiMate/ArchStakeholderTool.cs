/*
 * Creates ArchiMate stakeholder elements on a canvas, falling back to the "motivation" stereotype
 * when the parameters name none. CreateNewEntity produces the model element under a project
 * default name, then its zero-sized diagram element, which it sizes before adding stereotypes.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchStakeholderTool : EntityTool<ConcreteArchStakeholder>
    {
        public ArchStakeholderTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // The check reads parameters.Stereotype directly, so parameters may not be null.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("motivation");
            }
        }

        public override CreationResult<ConcreteArchStakeholder> CreateNewEntity()
        {
            var newElement = new ArchStakeholder(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchStakeholder), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchStakeholder>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchStakeholder);
        }

        /// <summary>
        /// Reports the model type, which must stay equal to the class constructed in
        /// CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchStakeholder);
        }
    }
}
