using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the custom image of diagram elements; undo puts back the values they had.
    /// </summary>
    public class ChangeCustomImageCommand : ChangeElementsValueCommand<ProjectImage>
    {
        public ChangeCustomImageCommand(List<IConcreteDiagramElement> elements, ProjectImage value)
            : base(elements, value)
        {
        }

        protected override ProjectImage GetValue(IConcreteDiagramElement element) => element.Image;

        protected override void SetValue(IConcreteDiagramElement element, ProjectImage value) => element.Image = value;
    }
}
