/*
 * Keeps a grid row's tree state and works out visibility from the parent row alone, so a row with
 * no parent or no parent tree data is always visible.
 */
namespace GarreTix.Controls.FastGrid {
    public class TreeData {
        public bool Visible { get; set; }
        public bool IsCollapsed { get; set; }
        public GridRow Parent { get; set; }
        public int Level { get; set; }
        public bool HasChildren { get; set; }

        public TreeData() {
            Visible = true;
        }

        /// <summary>
        /// This reads the parent's stored Visible value, so parent rows must be updated before
        /// their children.
        /// </summary>
        public void UpdateVisibility() {
            if ( Parent == null )
                Visible = true;
            else if ( Parent.TreeData == null )
                Visible = true;
            else if ( !Parent.TreeData.IsCollapsed && Parent.TreeData.Visible )
                Visible = true;
            else
                Visible = false;
        }
    }
}
