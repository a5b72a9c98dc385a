/*
 * Models the start point of a JSD connection as a relation with no properties of its own.
 * CreateTypedDiagramElement builds a ConcreteConnectionStart from this relation alone and does not
 * use the bounds it is given. SaveDetail writes no detail XML, so only what the base class saves
 * is stored.
 */
using System;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Jsd
{
    [Serializable]
    public class ConnectionStart : AbstractRelation<ConcreteConnectionStart>
    {
        public override string TypeName
        {
            get { return "jsd-connection-start"; }
        }

        protected ConnectionStart()
        {
        }

        public ConnectionStart(Project project, string name)
            : base(project, name)
        {
        }

        public ConnectionStart(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteConnectionStart CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteConnectionStart(this);
        }

        #region SaveDetail
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion
    }
}
