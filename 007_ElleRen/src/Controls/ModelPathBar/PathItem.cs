/*
 * Holds one breadcrumb entry: it wraps a project item, reads its name live, and stores the three
 * rectangles ModelPathBar's layout computes for drawing and hit testing.
 */
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Controls.ModelPathBar
{
    public class PathItem
    {
        /// <summary>
        /// The name captured at construction, kept for comparison with the live name in
        /// IsNameChanged.
        /// </summary>
        private string calculatedForName;
        private IIdentifiableProjectItem projectItem;
        private Rectangle textBounds;
        private Rectangle bounds;
        private Rectangle separatorBounds;

        /// <summary>
        /// Read from the project item on every call, so renames show up without rebuilding the
        /// PathItem.
        /// </summary>
        public string Name
        {
            get { return projectItem.Name; }
        }

        public IIdentifiableProjectItem ProjectItem
        {
            get { return projectItem; }
            set { projectItem = value; }
        }

        public Rectangle TextBounds
        {
            get { return textBounds; }
            set { textBounds = value; }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public Rectangle SeparatorBounds
        {
            get { return separatorBounds; }
            set { separatorBounds = value; }
        }

        public PathItem(string name, IIdentifiableProjectItem projectItem)
        {
            this.calculatedForName = name;
            this.projectItem = projectItem;
        }

        /// <summary>
        /// Reads projectItem.Name immediately, so a null project item throws here.
        /// </summary>
        public PathItem(IIdentifiableProjectItem projectItem)
            : this(projectItem.Name, projectItem)
        { }

        /// <summary>
        /// Returns true once the item's current name differs from the one captured at construction,
        /// using an ordinal string comparison.
        /// </summary>
        public bool IsNameChanged()
        {
            return calculatedForName != Name;
        }
    }
}
