/*
 * Carries the ExpanderGroup an event concerns. The setter is private, so the group is fixed at
 * construction.
 */
namespace GarreTix.Controls.ExpanderToolbar
{
    public class GroupEventArgs
    {
        private ExpanderGroup group;

        public ExpanderGroup Group
        {
            get { return group; }
            private set { group = value; }
        }

        public GroupEventArgs(ExpanderGroup group)
        {
            this.group = group;
        }
    }
}
