using GarreTix.Common.IO.Xml;
using ElleRen.Core.Compatibility;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Xml;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
	/// <summary>
	/// Model element for a "requires" link; it stores nothing beyond the base relation data.
	/// </summary>
	public class FMRequiresRelationship : AbstractRelation<ConcreteFMRequiresRelationship>
	{
        public override string TypeName 
        {
		    get
		    {
			    // Type name written to project files; changing it stops saved requires links from
			    // loading.
			    return "fm-requires-relationship";
		    }
        }

        public FMRequiresRelationship()
		{
		}

		public FMRequiresRelationship(Project project, string name) : base(project, name)
		{
			
		}

		public FMRequiresRelationship(Project project, string name, string id) : base(project, name, id)
		{
			
		}

        public override ConcreteFMRequiresRelationship CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteFMRequiresRelationship(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
		{
		}
    }
}
