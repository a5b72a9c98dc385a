/*
 * Models a SysML metadata definition as an item definition. It creates its diagram element as a
 * ConcreteSysMLMetadataDefinition and can create matching usage elements whose Definition points
 * back to it. It also returns the phrase "metadata def" as its text definition name.
 */
using System.Drawing;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class SysMLMetadataDefinition : SysMLItemDefinition<ConcreteSysMLMetadataDefinition>
    {
        #region Constructors

        public SysMLMetadataDefinition()
        {
        }

        public SysMLMetadataDefinition(Project project, string name) : base(project, name)
        {
        }

        public SysMLMetadataDefinition(Project project, string name, string id) : base(project, name, id)
        {
        }

        #endregion

        #region IModelElement Members

        public override string TypeName => "sysml2-metadata-def";

        #endregion

        #region IInteractiveDiagramItem Members

        public override ConcreteSysMLMetadataDefinition CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSysMLMetadataDefinition(this, bounds);
        }

        #endregion

        public override ISysMLUsage CreateUsageElement()
        {
            // The new usage takes this definition's project and current name, and its Definition
            // is set to this instance so the usage links back to it.
            return new SysMLMetadataUsage(Project, Name) { Definition = this };

        }

        public override string GetSysMLElementTextDefinitionName()
        {
            // Fixed phrase returned for this definition kind, independent of the element's name.
            return "metadata def";
        }
    }
}
