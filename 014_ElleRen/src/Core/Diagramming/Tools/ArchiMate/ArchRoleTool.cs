/*
 * Creates ArchiMate role elements on a canvas, with "business" as the fallback stereotype. Each
 * call to CreateNewEntity yields one new model element, with a default name supplied by the
 * project, and its diagram element.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchRoleTool : EntityTool<ConcreteArchRole>
    {
        public ArchRoleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // A stereotype with a non-empty name in the parameters stops the "business" default
            // from being added.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchRole> CreateNewEntity()
        {
            var newElement = new ArchRole(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchRole), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchRole>(concrete);
        }

        /// <summary>
        /// The two type getters must match the types built in CreateNewEntity: the diagram type
        /// here and the model type below.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRole);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRole);
        }
    }
}
