/*
 * Provides the canvas tool that places IDEF3 referents. CreateNewEntity creates a default-named
 * Idef3Referent, builds and default-sizes its diagram element, then sets the referent kind from
 * Idef3ReferentToolParameters.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Idef3;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ReferentTool : EntityTool<ConcreteIdef3Referent>
    {
        public Idef3ReferentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteIdef3Referent> CreateNewEntity()
        {
            ConcreteIdef3Referent entity = new Idef3Referent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Idef3Referent), null)).CreateTypedDiagramElement(RectangleF.Empty);
            entity.SetDefaultSize();

            // The constructor accepts any ToolParameters, so this check decides the outcome: only
            // an Idef3ReferentToolParameters sets Kind, while any other or a null parameter object
            // leaves the initial kind.
            if (Parameters is Idef3ReferentToolParameters parameters)
            {
                entity.ModelElement.Kind = parameters.ReferentKind;
            }

            return new CreationResult<ConcreteIdef3Referent>(entity);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef3Referent);
        }

        public override Type GetElementType()
        {
            return typeof(Idef3Referent);
        }
    }
}
