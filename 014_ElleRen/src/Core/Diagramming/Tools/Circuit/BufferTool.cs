using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a buffer. System is not imported, so Buffer here resolves to the circuit
    /// type and not System.Buffer.
    /// </summary>
    public class BufferTool : EntityTool<ConcreteBuffer>
    {
        public BufferTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// The element starts from an empty rectangle; SetDefaultSize runs before returning so it
        /// leaves with a size.
        /// </summary>
        public override CreationResult<ConcreteBuffer> CreateNewEntity()
        {
            ConcreteBuffer cbuffer = new Buffer(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Buffer), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cbuffer.SetDefaultSize();
            return new CreationResult<ConcreteBuffer>(cbuffer);
        }

        /// <summary>
        /// System.Type is spelled out because the System namespace is left unimported.
        /// </summary>
        public override System.Type GetConcreteElementType()
        {
            return typeof (ConcreteBuffer);
        }

        /// <summary>
        /// The circuit Buffer, used for the default name as well.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof (Buffer);
        }
    }
}
