using System;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
	/// <summary>
	/// Informs <see cref="AdapterTool"/> that use case should be inserted.
	/// </summary>
	public class UseCaseTool : EntityTool<ConcreteUmlUseCase>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseCaseTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UseCaseTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// Creates the new entity.
		/// </summary>
		/// <returns>Newly created entity.</returns>
		public override CreationResult<ConcreteUmlUseCase> CreateNewEntity()
		{
			// The use case is built by the shared factory below, so palette inserts and other
			// callers get the same default name and numbering; the empty rectangle leaves
			// placement to the caller.
			ConcreteUmlUseCase useCase = CreateUmlUseCase(Canvas.Project, Canvas.CommonToolSettings).CreateTypedDiagramElement(RectangleF.Empty);
			useCase.SetDefaultSize();
			return new CreationResult<ConcreteUmlUseCase>(useCase);
		}

		/// <summary>
		/// Creates new instance of of a concrete <see cref="UmlUseCase"> use case</see>.
		/// </summary>
		/// <param name="project">A project that will own use case.</param>
		/// <param name="settings">The tool settings that give the default numbering of flow events.</param>
		/// <returns>A concrete use case object.</returns>
		public static global::ElleRen.Core.DiagramItems.UmlObjects.UmlUseCase CreateUmlUseCase(Project project, ICommonToolSettings settings)
		{
			// The project both owns the use case and supplies its next free default name for the
			// UmlUseCase type, with no name prefix.
			return new global::ElleRen.Core.DiagramItems.UmlObjects.UmlUseCase(project, project.GetDefaultName(typeof(global::ElleRen.Core.DiagramItems.UmlObjects.UmlUseCase), null))
			       	{
			       		// Flow events take the numbering from user settings; when that setting
			       		// matches no definition, NumbersLetters is passed as the fallback.
			       		FlowEventsNumbering =
			       			NumberingDefinition.GetDefinition(settings.DefaultUseCaseNumbering, NumberingDefinition.NumbersLetters)
			       	};
		}

		/// <summary>
		/// Reports the model type so the palette can match this tool to use case elements.
		/// </summary>
		public override Type GetElementType()
		{
			return typeof (global::ElleRen.Core.DiagramItems.UmlObjects.UmlUseCase);
		}

		/// <summary>
		/// Reports the concrete diagram element type that CreateNewEntity returns.
		/// </summary>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteUmlUseCase);
		}
	}
}
