/*
 * Builds a command that resizes the context diagram, asking the user for a custom size when none
 * was given, and saves the resulting size into the user's default diagram settings.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Properties;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class SetDiagramSizeAction : CommandBuilderAction
	{
		private DiagramSize diagramSize;
        public SetDiagramSizeAction(CommandContext context, DiagramSize diagramSize)
            : base(context)
        {
            this.diagramSize = diagramSize;
        }

        public override Command BuildCommand()
		{
			if (Context.Diagram != null)
			{
				if (diagramSize == null)
				{
					// Show custom form dialog
					CustomDiagramSizeForm sizeForm = new CustomDiagramSizeForm();
					if (sizeForm.ShowDialog((Form)Context.Processor.MainApplicationForm) == DialogResult.OK)
					{
						// The chosen size is kept in the field, so later builds on the same
						// instance reuse it without asking again.
						diagramSize = sizeForm.Result;
					}
					else
						return null;
				}

				return SetDiagramSize(diagramSize);
			}
			return null;
		}

        protected Command SetDiagramSize(DiagramSize diagramSize)
        {
            // When the diagram already has a Custom size, a new ActualSize or Custom size is
            // rebuilt with type Custom; for example, a Custom diagram given an ActualSize keeps
            // the type Custom.
            if (Context.Diagram.Size != null && Context.Diagram.Size.Type == DiagramSizeType.Custom)
            {
                if (diagramSize.Type == DiagramSizeType.ActualSize || diagramSize.Type == DiagramSizeType.Custom)
                {
                    diagramSize = new DiagramSize(diagramSize, DiagramSizeType.Custom);
                }
            }

            Settings.Default.DefaultDiagramWidth = diagramSize.Width;
            Settings.Default.DefaultDiagramHeight = diagramSize.Height;
            Settings.Default.DefaultDiagramSizeType = diagramSize.Type;
            Settings.Default.DefaultDiagramSizeUnit = diagramSize.Unit.Symbol;
            Settings.Default.Save();

            return new SetDiagramSizeCommand(Context.Diagram, diagramSize);
        }
	}
}
