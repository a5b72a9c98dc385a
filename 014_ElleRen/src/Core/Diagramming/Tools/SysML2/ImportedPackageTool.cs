/*
 * Provides the canvas tool that creates an imported package. It makes a SysMLImportedPackage named
 * with the project's default name for that type, builds its typed diagram element, gives it the
 * default size, and returns it alone in the creation result. The type methods report
 * SysMLImportedPackage as the model type and ConcreteSysMLImportedPackage as the diagram type.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class ImportedPackageTool : EntityTool<ConcreteSysMLImportedPackage>
    {
        public ImportedPackageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLImportedPackage> CreateNewEntity()
        {
            ConcreteSysMLImportedPackage element = new SysMLImportedPackage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLImportedPackage))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLImportedPackage>(element);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLImportedPackage);
        }

        public override System.Type GetElementType()
        {
            return typeof(SysMLImportedPackage);
        }
    }
}
