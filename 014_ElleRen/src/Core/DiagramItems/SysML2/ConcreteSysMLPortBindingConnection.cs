/*
 * Represents a binding between two ports as a relationship whose relation text is "=".
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete binding connection between two ports.
    public class ConcreteSysMLPortBindingConnection : ConcreteRelation<SysMLPortBindingConnection>
    {
        #region LOD0

        public ConcreteSysMLPortBindingConnection()
        {
        }

        public ConcreteSysMLPortBindingConnection(SysMLPortBindingConnection item)
            : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "=";
        }

        #endregion

        /// <summary>
        /// This empty override means the connection draws nothing of its own, and the base drawing
        /// is not called.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
        }
    }
}
