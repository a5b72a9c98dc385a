
/*
 * Wraps an arbitrary object as a list item whose text falls back to the object's ToString whenever
 * no text is set.
 */
namespace GarreTix.Controls.EnhancedList
{
    public class DynamicListItem : EnhancedListItem
    {
        public override string Text { get => base.Text ?? Tag?.ToString(); set => base.Text = value; }

        public DynamicListItem(object obj) : base()
        {
            this.Tag = obj;
        }
    }
}
