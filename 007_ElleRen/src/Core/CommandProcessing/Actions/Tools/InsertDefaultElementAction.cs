using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
	/// <summary>
	/// Inserts a default element action
	/// </summary>
	public class InsertDefaultElementAction : InsertElementAction
	{
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="context">Command context</param>
		public InsertDefaultElementAction(CommandContext context) : base(context)
		{
		}
		
		/// <summary>
		/// Returns the chosen tool to insert
		/// </summary>
		/// <returns>Chosen tool to insert</returns>
		protected override ToolDefinition GetChosenTool()
		{
			if (Context.Processor.ContextDiagram != null)
			{
				// The diagram chooses its own default tool.
				return Context.Processor.ContextDiagram.GetDefaultTool();
			}
			else
			{
				// With no diagram in context there is no tool, and null is handed to the base
				// insert logic.
				return null;
			}
		}
	}
}
