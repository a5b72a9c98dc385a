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
        public ConstraintPropertyParameterTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public ConstraintPropertyParameterTool(CanvasProcessor canvas, Stereotype stereotype)
            : base(canvas)
        {
            // This stereotype is used for the default name and is added to each new element.
            this.stereotype = stereotype;
        }

        public override ConcreteSysMLConstraintPropertyParameter CreateNewEntity()
        {
            // The element is created with an empty bounds and sized by SetDefaultSize below. The
            // model object gets a default name from the project for this type and stereotype.
            ConcreteSysMLConstraintPropertyParameter newNote = new SysMLConstraintPropertyParameter(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintPropertyParameter), stereotype)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // The stereotype is applied only if one was given, so the parameterless constructor
            // gives plain parameters.
            if (Stereotype != null)
                newNote.AddStereotype(Stereotype);

            newNote.SetDefaultSize();

            return newNote;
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
