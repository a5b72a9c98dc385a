using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    /// <summary>
    /// The SysML package that diagrams show as ConcreteSysMLPackage; all its state is in the
    /// generic package.
    /// </summary>
    public class SysMLPackage : SysMLPackage<ConcreteSysMLPackage>
    {
        public SysMLPackage()
        {
        }

        public SysMLPackage(Project project, string name) : base(project, name)
        {
        }

        public SysMLPackage(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "sysml2-package";

        public override ConcreteSysMLPackage CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSysMLPackage(this, bounds);
        }
    }
}
