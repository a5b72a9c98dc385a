/*
 * Model element for a feature-model "excludes" relationship, tagged by the type name
 * "fm-exclude-relationship". Its diagram element is a ConcreteFMExcludesRelationship built from
 * this model, and the bounds argument is not used.
 */
using GarreTix.Common.IO.Xml;
using ElleRen.Core.Compatibility;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Xml;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
	public class FMExcludesRelationship : AbstractRelation<ConcreteFMExcludesRelationship>
	{
        public override string TypeName 
        {
		    get
		    {
			    return "fm-exclude-relationship";
		    }
        }

        public FMExcludesRelationship()
		{
		}

		public FMExcludesRelationship(Project project, string name) : base(project, name)
		{
			
		}

		public FMExcludesRelationship(Project project, string name, string id) : base(project, name, id)
		{
			
		}

        public override ConcreteFMExcludesRelationship CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteFMExcludesRelationship(this);
        }

        /// <summary>
        /// Writes nothing, so no type-specific data is saved for this element.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
		{
		}
    }
}
