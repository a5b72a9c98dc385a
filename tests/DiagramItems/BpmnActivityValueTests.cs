using ElleRen.Core.DiagramItems.Bpmn;
using Xunit;

namespace Tests.DiagramItems
{
    public class BpmnActivityValueTests
    {
        /// <summary>
        /// A BPMN activity writes its task type and markers by their value strings and reads them
        /// back from them; a value the program does not know reads as an unspecified task and as
        /// no marker.
        /// </summary>
        [Fact]
        public void TaskTypesAndMarkersReadBackFromTheirValues()
        {
            foreach (TaskType type in TaskType.Values)
                Assert.Same(type, TaskType.FromString(type.GetValueString()));
            foreach (ActivityMarker marker in ActivityMarker.Values)
                Assert.Same(marker, ActivityMarker.FromString(marker.GetValueString()));

            Assert.Same(TaskType.Unspecified, TaskType.FromString("no-such-task"));
            Assert.Same(TaskType.Unspecified, TaskType.FromString(null));
            Assert.Null(ActivityMarker.FromString("no-such-marker"));
        }
    }
}
