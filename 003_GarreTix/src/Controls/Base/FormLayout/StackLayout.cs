/*
 * Empty Layout subclass that adds no members or behaviour of its own.
 */
namespace GarreTix.Controls.Base.FormLayout {
    using System.Windows.Forms;

    public class StackLayout : Layout {
        public StackLayout() : base() {

        }
    }
}
