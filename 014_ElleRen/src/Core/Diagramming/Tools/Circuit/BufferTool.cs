using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System.Drawing;
using Buffer = ElleRen.Core.DiagramItems.Circuit.Buffer;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a buffer. The alias below makes Buffer the circuit type, not the
    /// System.Buffer that the implicit usings bring in.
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
