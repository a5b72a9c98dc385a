/*
 * Models the end point of a JSD connection as a relation with no properties of its own.
 * CreateTypedDiagramElement builds a ConcreteConnectionEnd from this relation alone and does not
 * use the bounds it is given. SaveDetail writes no detail XML, so only what the base class saves
 * is stored.
 */
using ElleRen.Core.Projecting;
using System;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Jsd
{
    [Serializable]
    public class ConnectionEnd : AbstractRelation<ConcreteConnectionEnd>
    {
        public override string TypeName
        {
            get { return "jsd-connection-end"; }
        }

        protected ConnectionEnd()
        {
        }

        public ConnectionEnd(Project project, string name)
            : base(project, name)
        {
        }

        public ConnectionEnd(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteConnectionEnd CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteConnectionEnd(this);
        }

        #region SaveDetail
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion
    }
}
