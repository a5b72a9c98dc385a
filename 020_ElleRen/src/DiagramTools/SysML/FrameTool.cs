/*
 * Creates SysML frame elements of a chosen frame type. CreateNewEntity builds a SysMLFrame with
 * the tool's current type and a default name, wraps it directly in a ConcreteSysMLFrame, and gives
 * it a default size.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.DiagramTools.SysML
{
    public class FrameTool : EntityTool<ConcreteSysMLFrame>
    {
        /// <summary>
        /// Read at each CreateNewEntity call, so changing Type affects only the frames created
        /// afterwards.
        /// </summary>
        private SysMLFrameType type;

        public SysMLFrameType Type
        {
            get { return type; }
            set { type = value; }
        }

        public FrameTool(CanvasProcessor canvas, SysMLFrameType type) : base(canvas)
        {
            this.type = type;
        }

        public override ConcreteSysMLFrame CreateNewEntity()
        {
            // No stereotype is involved: the default name is looked up with a null stereotype, and
            // no tag is added.
            ConcreteSysMLFrame concreteSysMLFrame = new ConcreteSysMLFrame(
            new SysMLFrame(Canvas.Project, type, Canvas.Project.GetDefaultName(typeof(
    SysMLFrame), null)));

            concreteSysMLFrame.SetDefaultSize();
            return concreteSysMLFrame;
        }

        public override Type GetElementType()
        {
            return typeof(SysMLFrame);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLFrame);
        }
    }
}
