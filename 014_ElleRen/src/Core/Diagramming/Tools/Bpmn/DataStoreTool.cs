/*
 * Creates data store shapes. CreateBpmnElement names a new BpmnDataStore through the project,
 * builds its typed diagram element from an empty rectangle, applies the default size and wraps the
 * result.
 */
using System;

using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Collections;
using ElleRen.Core.Diagramming.Connectors;
using ElleRen.Core.Diagramming.Containers;

using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Lines;
using ElleRen.Core.Projecting.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
  /// <summary>
  /// Class to handle DataStoreTool
  /// </summary>
  public class DataStoreTool : BpmnTool<ConcreteBpmnDataStore>
  {
    public DataStoreTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters): base(canvas, definition, parameters)
    {
    }

    protected override CreationResult<ConcreteBpmnDataStore> CreateBpmnElement()
    {
      ConcreteBpmnDataStore cds = new BpmnDataStore(Canvas.Project, Canvas.Project.GetDefaultName(typeof(BpmnDataStore))).CreateTypedDiagramElement(RectangleF.Empty);
      // The size is set here rather than through the rectangle, which is RectangleF.Empty.
      cds.SetDefaultSize();
      return new CreationResult<ConcreteBpmnDataStore>(cds);
    }

    /// <summary>
    /// Returns the diagram class, matching the BpmnTool type argument.
    /// </summary>
    public override Type GetConcreteElementType()
    {
      return typeof(ConcreteBpmnDataStore);
    }

    /// <summary>
    /// Returns the model class, the same one used to look up the default name.
    /// </summary>
    public override Type GetElementType()
    {
      return typeof(BpmnDataStore);
    }

  }
}
