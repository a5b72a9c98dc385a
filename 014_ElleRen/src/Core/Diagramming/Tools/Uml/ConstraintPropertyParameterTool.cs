using System;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.DiagramItems.SysML;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    /// <summary>
    /// Tool that places constraint property parameter elements on a canvas.
    /// </summary>
    public class ConstraintPropertyParameterTool : EntityTool<ConcreteSysMLConstraintPropertyParameter>
    {
        /// <summary>
        /// The stereotype of the parameters, if any, is used for the default name and is added to
        /// each new element.
        /// </summary>
        public ConstraintPropertyParameterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLConstraintPropertyParameter> CreateNewEntity()
        {
            // The element is created with an empty bounds and sized by SetDefaultSize below. The
            // model object gets a default name from the project for this type and stereotype.
            ConcreteSysMLConstraintPropertyParameter newNote = new SysMLConstraintPropertyParameter(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintPropertyParameter), Stereotype)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // The stereotype is applied only if one was given, so a tool without one gives plain
            // parameters.
            if (Stereotype != null)
                newNote.AddStereotype(Stereotype);

            newNote.SetDefaultSize();

            return new CreationResult<ConcreteSysMLConstraintPropertyParameter>(newNote);
        }

        /// <summary>
        /// This is the model type; GetConcreteElementType returns the diagram presentation type.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLConstraintPropertyParameter);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConstraintPropertyParameter);
        }
    }
}
