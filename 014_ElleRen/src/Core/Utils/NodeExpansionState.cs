/*
 * Holds whether the item with a given id is expanded, as a mutable pair. The id can be any object,
 * so matching ids depends on the comparison the caller uses.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public class NodeExpansionState
    {
        private object id;
        private bool isExpanded;

        public object Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
            }
        }

        public NodeExpansionState(object id, bool isExpanded)
        {
            this.id = id;
            this.isExpanded = isExpanded;
        }
    }
}
