/*
 * Carries the ExpanderGroup an event concerns; the group is set once in the constructor and cannot
 * be changed from outside.
 */
namespace ElleRen.Controls.ExpanderToolbar
{
	/// <summary>
	/// Summary description for GroupEventArgs.
	/// </summary>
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
