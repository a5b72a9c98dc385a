/*
 * Starts the chain tool for the tool definition on the clicked toolbox button, but only in the
 * active editor form. The action reads the button from the processor's context object and wraps
 * its ToolDefinition in ChainToolParameters with the default-size flag given to the constructor.
 * It then runs the SetTool command and marks that button as the single checked toolbox button.
 */
using System;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.ChainTool;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Types;
using ElleRen.Forms;

namespace ElleRen.Core.CommandProcessing.Actions.Tools
{
	/// <summary>
	/// Adds a multi element insert tool action
	/// </summary>
	public class AddMultiElementInsertToolAction : ApplicationAction
	{
		/// <summary>
		/// Use default sizes
		/// </summary>
		bool useDefaultSizes;
		
		/// <summary>
		/// Use default sizes
		/// </summary>
		public bool UseDefaultSizes
		{
			get { return useDefaultSizes; }
		}
		
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="context">Command context</param>
		/// <param name="useDefaultSizes">Use default sizes</param>
		public AddMultiElementInsertToolAction(CommandContext context, bool useDefaultSizes) : base(context)
		{
			this.useDefaultSizes = useDefaultSizes;
		}
		
		/// <summary>
		/// Action's logic
		/// </summary>
		protected override void PerformAction()
		{
			IMainForm mainForm = Context.Processor.MainApplicationForm;
			IWin32Window window = mainForm.GetActiveForm();
			
			// Nothing happens unless the active window is an editor form.
			EditorForm form = window as EditorForm;
			if (form != null)
			{
				GarreTix.Controls.ExpanderToolbar.Button button = Context.Processor.ContextObject as GarreTix.Controls.ExpanderToolbar.Button;
				// If the context object is not a toolbar button, or its Tool is not a
				// ToolDefinition, the action does nothing.
				ToolDefinition toolDefinition = button?.Tool as ToolDefinition;
				if (toolDefinition != null)
				{
					// Sent as SetTool's second argument; this action always passes false.
					bool retainSingleInsert = false;
					ChainToolParameters parameters = new ChainToolParameters(toolDefinition);
					parameters.UseDefaultSizes = useDefaultSizes;
					Context.Processor.Execute(CommandCatalog.SetTool,
					                                     new CommandArgument(Diagramming.Tools.Catalogs.CommonToolCatalog.ChainTool),
					                                     new CommandArgument(retainSingleInsert),
					                                     new CommandArgument(parameters)
					                                     );
					
					// Unchecking every button first and then checking this one leaves exactly one
					// toolbox button shown as active. The button is non-null here because a
					// ToolDefinition was read from it.
					mainForm.UncheckAllToolboxButtons();
					button.Checked = true;
				}
			}
		}
	}
}
