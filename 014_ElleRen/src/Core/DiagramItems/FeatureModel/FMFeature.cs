/*
 * Model element for a feature-model feature, identified by the type name "fm-feature". It creates
 * ConcreteFMFeature diagram items placed at the bounds it is given. Its save and load overrides
 * are empty, so it reads and writes no extra XML of its own.
 */
using System.Drawing;
using ElleRen.Core.Compatibility;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Windows.Forms;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using ElleRen.Core.Proxies;
using ElleRen.Core.Projecting.Serialization;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
    public class FMFeature : ModelElement<ConcreteFMFeature>
    {

        public override string TypeName
        {
            get
            {
                return "fm-feature";
            }
        }

        public FMFeature()
        {
        }

        public FMFeature(Project project, string name) : base(project, name)
        {
        }

        public FMFeature(Project project, string name, string id) : base(project, name, id)
        {

        }

        public override ConcreteFMFeature CreateTypedDiagramElement(RectangleF bounds)
        {
            // Unlike the relationship elements, a feature receives the requested bounds.
            return new ConcreteFMFeature(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Empty on purpose to match SaveDetail: no detail is written, so there is nothing to read
        /// back.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
