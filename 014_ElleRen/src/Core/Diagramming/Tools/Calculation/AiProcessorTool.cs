/*
 * Canvas tool that creates AI processor nodes for calculation diagrams. CreateNewEntity builds a
 * CdAiProcessor under the project's default name for that type, gets its typed diagram element,
 * copies prompt, temperature and model from AiProcessorToolParameters onto the model element, and
 * applies the default size. The two type getters report the model and diagram types that
 * CreateNewEntity builds.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Calculation
{
    public class AiProcessorTool : EntityTool<ConcreteCdAiProcessor>
    {
        /// <summary>
        /// The cast succeeds because the constructor only accepts AiProcessorToolParameters and
        /// passes it to the base; declaring this property with new leaves the base property
        /// untyped.
        /// </summary>
        public new AiProcessorToolParameters Parameters
        {
            get { return (AiProcessorToolParameters)base.Parameters; }
        }

        public AiProcessorTool(CanvasProcessor canvas, ToolDefinition definition, AiProcessorToolParameters parameters) :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCdAiProcessor> CreateNewEntity()
        {
            CdAiProcessor newElement = new CdAiProcessor(Canvas.Project,
                                    Canvas.Project.GetDefaultName(typeof(CdAiProcessor)));
            // The element starts from an empty rectangle and gets its real size from
            // SetDefaultSize below.
            ConcreteCdAiProcessor concreteElement = (ConcreteCdAiProcessor)newElement.CreateTypedDiagramElement(RectangleF.Empty);

            // Values are read from the parameters when the entity is created, so each new
            // processor starts with the settings the parameters hold at that moment.
            newElement.Prompt = Parameters.Prompt;
            newElement.Temperature = Parameters.Temperature;
            newElement.Model = Parameters.Model;

            concreteElement.SetDefaultSize();

            return new CreationResult<ConcreteCdAiProcessor>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCdAiProcessor);
        }

        public override Type GetElementType()
        {
            return typeof(CdAiProcessor);
        }
    }

    [Serializable]
    public class AiProcessorToolParameters : ToolParameters
    {
        /// <summary>
        /// The initializers run in both constructors, so these defaults remain only when the
        /// parameterless constructor is used; the other constructor overwrites all three.
        /// </summary>
        public new string Prompt { get; set; } = "Analyze the input and provide a summary. Input: {{ALL}}";
        public double Temperature { get; set; } = 0.7;
        public string Model { get; set; } = "gpt-4.1-nano";

        public AiProcessorToolParameters()
        { }

        public AiProcessorToolParameters(ToolDefinition definition, string prompt, string model, double temperature)
        {
            Prompt = prompt;
            Model = model;
            Temperature = temperature;
        }
    }
}
