/*
 * Models a JSD connector as a relation with no properties of its own. CreateTypedDiagramElement
 * builds a ConcreteConnector from this relation alone and does not use the bounds passed in.
 * SaveDetail writes no detail XML, so saving stores only what the base class writes.
 */
using ElleRen.Core.Projecting;
using System;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Jsd
{
    [Serializable]
    public class Connector : AbstractRelation<ConcreteConnector>
    {
        public override string TypeName
        {
            get { return "jsd-connector"; }
        }

        protected Connector()
        {
        }

        public Connector(Project project, string name)
            : base(project, name)
        {
        }

        public Connector(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteConnector CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteConnector(this);
        }

        #region SaveDetail

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
        #endregion
    }
}
