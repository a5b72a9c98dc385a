/*
 * Drawing tool that places a generic block on the canvas. CreateNewEntity builds a UniversalBlock
 * with a default name and size. Both AdjustCreation and PenUp pass the new model element to the
 * canvas's RequestNewElementType. When the diagram is a QuickDiagram, the returned type is stored
 * as its LastUsedBoxType.
 */
using System;
using System.Drawing;
using ElleRen.Core.Conversion;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Converting;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
	public class SpecificBlockTool : EntityTool<IConcreteDiagramElement>
    {
		public SpecificBlockTool(CanvasProcessor canvas, ToolDefinition definition, SpecificBlockToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

		public override Type GetElementType()
        {
            return typeof(UniversalBlock);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUniversalBlock);
        }
		public override CreationResult<IConcreteDiagramElement> CreateNewEntity()
		{
			// The name comes from the project's default naming for UniversalBlock with an empty
			// stereotype, and the model element itself produces the concrete diagram element.
			ConcreteUniversalBlock newDiagramElement = new UniversalBlock(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UniversalBlock), (Stereotype) "")).CreateTypedDiagramElement();
			newDiagramElement.SetDefaultSize();

			return new CreationResult<IConcreteDiagramElement>(newDiagramElement);
		}

		public override void PenUp(PenEventArgs e)
        {
			base.PenUp(e);
			// This runs after base.PenUp, so CreatedItem is read as the base left it; a null item
			// or model element skips the type request.
			IModelElement el = this.CreatedItem?.ModelElement;
			if(el != null)
            {
				if(ElementConvertor.CanBeConvertedAtOnce([el]))
                {
					var normType = this.Canvas.RequestNewElementType([el], true);
					if (Canvas.Diagram is QuickDiagram qdiag)
						qdiag.LastUsedBoxType = normType;
				}
            }
		}

        protected override void AdjustCreation(CreationResult<IConcreteDiagramElement> creation, PointF location, IConcreteDiagramElement overItem)
        {
            // Unlike PenUp, this makes no CanBeConvertedAtOnce check, and the type request comes
            // before base.AdjustCreation.
            var normType = this.Canvas.RequestNewElementType([creation.CreatedElement.ModelElement], true);
            if (Canvas.Diagram is QuickDiagram qdiag)
                qdiag.LastUsedBoxType = normType;
            base.AdjustCreation(creation, location, overItem);
        }
    }
}
