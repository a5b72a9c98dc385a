/*
 * Creates a UmlCollaboration named by the project with no stereotype and returns its typed diagram
 * element without setting a default size. The two getters report the model type and the diagram
 * type.
 */
using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    public class CollaborationTool
        : EntityTool<ConcreteUmlCollaboration>
    {
        public CollaborationTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        #region ITool Members
        public override ConcreteUmlCollaboration CreateNewEntity()
        {
            return new UmlCollaboration(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlCollaboration), null)).CreateTypedDiagramElement();
        }

        public override Type GetElementType()
        {
            return typeof(UmlCollaboration);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlCollaboration);
        }
        #endregion
    }
}
