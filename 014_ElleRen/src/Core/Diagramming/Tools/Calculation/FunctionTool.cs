/*
 * Canvas tool that places function nodes in calculation diagrams. CreateNewEntity makes a
 * CdFunction under the project's default name for that type and builds its typed diagram element
 * from an empty rectangle. It then stores FunctionToolParameters.FunctionName as the element's
 * Definition and applies the default size.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Calculation
{
    public class FunctionTool : EntityTool<ConcreteCdFunction>
    {
        /// <summary>
        /// The cast succeeds because the constructor only accepts FunctionToolParameters and passes
        /// it to the base.
        /// </summary>
        public new FunctionToolParameters Parameters
        {
            get { return (FunctionToolParameters)base.Parameters; }
        }

        public FunctionTool(CanvasProcessor canvas, ToolDefinition definition, FunctionToolParameters parameters) :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCdFunction> CreateNewEntity()
        {
            CdFunction newElement = new CdFunction(Canvas.Project,
                                    Canvas.Project.GetDefaultName(typeof(CdFunction)));
            ConcreteCdFunction concreteElement = (ConcreteCdFunction)newElement.CreateTypedDiagramElement(RectangleF.Empty);

            // FunctionName has no default, so parameters made with the parameterless constructor
            // pass null here.
            newElement.Definition = Parameters.FunctionName;

            concreteElement.SetDefaultSize();

            return new CreationResult<ConcreteCdFunction>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCdFunction);
        }

        public override Type GetElementType()
        {
            return typeof(CdFunction);
        }
    }

    [Serializable]
    public class FunctionToolParameters : ToolParameters
    {
        /// <summary>
        /// Becomes the Definition of every function this tool creates.
        /// </summary>
        public string FunctionName { get; set; }

        public FunctionToolParameters()
        { }

        public FunctionToolParameters(string functionName)
        {
            FunctionName = functionName;
        }
    }
}
