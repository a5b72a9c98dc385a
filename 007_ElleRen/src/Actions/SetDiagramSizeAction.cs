/*
 * Builds a command that sets the context diagram's size, asking for a custom size in a modal form
 * when none was given at construction. SetDiagramSize adapts the requested size to the diagram
 * before building the command and saves it as the default for later diagrams. It returns null when
 * there is no diagram or the custom size form is cancelled.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Properties;
using ElleRen.Core.Commands;

namespace ElleRen.Actions
{
    public class SetDiagramSizeAction : CommandBuilderAction
    {
        /// <summary>
        /// Null means the size is asked for; a size chosen in the form is stored here, so a later
        /// BuildCommand on the same action reuses it.
        /// </summary>
        private Core.Projecting.DiagramSize diagramSize;

        public SetDiagramSizeAction(CommandContext context, Core.Projecting.DiagramSize diagramSize)
            : base(context)
        {
            this.diagramSize = diagramSize;   
        }

        public override Command BuildCommand()
        {
            var diagram = Context.Diagram;

            if (diagram != null)
            {
                if (diagramSize == null)
                {
                    using (var form = new CustomDiagramSizeForm())
                    {
                        if (form.ShowDialog(Context.Processor.MainApplicationForm as Form) == DialogResult.OK)
                            diagramSize = form.Result;
                        else 
                            return null;
                    }
                }

                return SetDiagramSize(diagramSize);
            }
            else
                return null;
        }

        protected Command SetDiagramSize(Core.Projecting.DiagramSize diagramSize, bool exact = false)
        {
            // Falls back to the enum's default value when the context, the diagram or its size is
            // null.
            var orientation = Context?.Diagram?.Size?.Orientation ?? default(PaperOrientation);

            // If last or custom, use last or custom instead of fixed size from list or custom (this saves action command)
            if (!exact && Context.Diagram.Size != null && Context.Diagram.Size.Type == DiagramSizeType.Last && 
                (diagramSize.Type == DiagramSizeType.Fixed || diagramSize.Type == DiagramSizeType.Last))
            {
                // For example, when the diagram's size type is Last and a Fixed size is requested,
                // the request is rewrapped as type Last; with exact set to true it stays Fixed.
                diagramSize = new DiagramSize(diagramSize, DiagramSizeType.Last);
            }

            // If orientation for actual diagram is different then we ensure that we create new diagram size with different orientation
            if (diagramSize.Orientation != orientation)
            {
                // The diagram's current orientation wins over the orientation in the request.
                diagramSize = new DiagramSize(diagramSize, orientation);
            }

            // Update settings for next diagrams
            Settings.Default.DefaultDiagramWidth = diagramSize.Width;
            Settings.Default.DefaultDiagramHeight = diagramSize.Height;
            Settings.Default.DefaultDiagramSizeType = diagramSize.Type;
            Settings.Default.DefaultDiagramSizeUnit = diagramSize.Unit.Symbol;
            Settings.Default.Save();

            SetDiagramSizeCommand action = new SetDiagramSizeCommand(Context.Diagram, diagramSize);

            return action;
        }
    }
}
