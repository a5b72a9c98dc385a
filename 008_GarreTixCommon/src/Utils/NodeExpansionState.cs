/*
 * Records whether the node identified by Id is expanded; there is no Equals override, so two
 * instances compare by reference.
 */
namespace GarreTix.Common.Utils
{
    public class NodeExpansionState
    {
        private object id;
        private bool isExpanded;

        public object Id { get => id; set => id = value; }
        public bool IsExpanded { get => isExpanded; set => isExpanded = value; }

        public NodeExpansionState(object id, bool isExpanded)
        {
            this.id = id;
            this.isExpanded= isExpanded;
        }
    }
}
