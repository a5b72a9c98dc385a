using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Data
{
    /// <summary>
    /// Lets a chart element show the same data summary as another element: both hold one summary,
    /// so a change of its values shows in both.
    /// </summary>
    public class SetDataSummaryReferenceCommand : UpdateDataSummaryCommand
    {
        public SetDataSummaryReferenceCommand(IDataSummaryElement element, DataSummary sharedData)
            : base(element, sharedData)
        {
        }
    }
}
