using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets how diagram elements are presented (as they are, by their stereotype, its icon, a custom image...); undo puts back the values they had.
    /// </summary>
    public class ChangePresentationStyleCommand : ChangeElementsValueCommand<PresentationStyle>
    {
        public ChangePresentationStyleCommand(List<IConcreteDiagramElement> elements, PresentationStyle value)
            : base(elements, value)
        {
        }

        protected override PresentationStyle GetValue(IConcreteDiagramElement element) => element.PresentationStyle;

        protected override void SetValue(IConcreteDiagramElement element, PresentationStyle value) => element.PresentationStyle = value;
    }
}
