using System;
using System.Linq;
using System.Reflection;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Shows or hides the diagram's frame; shown without a frame, the diagram gets a new TFrame of
    /// its name, marked as the diagram's frame and put on the diagram. The frame page's command then
    /// runs on the frame. Undo gives back the visibility, takes a new frame off again and gives back
    /// the frame page's changes.
    /// </summary>
    public class ShowDiagramFrameCommand<TFrame> : ShowDiagramFrameCommand where TFrame : class, IFrame
    {
        private readonly Func<IFrame, GarreTix.Common.Commands.Command> frameSaveCommand;
        private GarreTix.Common.Commands.Command frameCommand;
        private GarreTix.Common.Commands.Command addFrameCommand;

        public ShowDiagramFrameCommand(Diagram diagram, bool visible, Func<IFrame, GarreTix.Common.Commands.Command> frameSaveCommand)
            : base(diagram, visible)
        {
            this.frameSaveCommand = frameSaveCommand;
        }

        protected override void SpecificExecute()
        {
            base.SpecificExecute();
            IFrame frame = Diagram.Frame?.ModelElement as IFrame;
            if (frame == null && Diagram.ShowFrame == true)
            {
                frame = CreateFrame();
                frame.IsDiagramFrame = true;
                addFrameCommand = new AddConcreteElementToDiagramCommand(Diagram, frame);
                addFrameCommand.Execute();
            }
            frameCommand = frame == null ? null : frameSaveCommand?.Invoke(frame);
            frameCommand?.Execute();
        }

        protected override void SpecificUndo()
        {
            frameCommand?.Undo();
            addFrameCommand?.Undo();
            base.SpecificUndo();
        }

        protected override void SpecificRedo()
        {
            base.SpecificExecute();
            addFrameCommand?.Redo();
            frameCommand?.Redo();
        }

        /// <summary>A frame of the first kind its class knows (its kind's first value), named as the diagram.</summary>
        private TFrame CreateFrame()
        {
            ConstructorInfo constructor = typeof(TFrame).GetConstructors().First(x => x.GetParameters().Length == 3);
            Type kind = constructor.GetParameters()[1].ParameterType;
            return (TFrame)constructor.Invoke(new object[] { Diagram.Project, Activator.CreateInstance(kind), Diagram.Name });
        }
    }
}
