using GarreTix.Controls.EnhancedList;
using ElleRen.Core.CustomDiagramming;
using System.Drawing;
using ElleRen.Svg;
using ElleRen.Resources.Properties;

namespace ElleRen.CustomDiagramCreation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// Represents a custom diagram definition within the list box.
    /// </summary>
    public class CustomDiagramListBoxItem : IconListItem
    {
        /// <summary>
        /// Stores the icon of the list box item.
        /// </summary>
        private static readonly AnyImage diagramIcon = SvgIcon.FromBytes(Resources.CustomDiagrams);

        /// <summary>
        /// Stores the associated CustomDiagramDefinition.
        /// </summary>
        private CustomDiagramDefinition diagram;

        /// <summary>
        /// Gets or sets the associated CustomDiagramDefinition.
        /// </summary>
        public CustomDiagramDefinition Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// Gets or sets the text of this item.
        /// </summary>
        public override string Text
        {
            get
            {
                // The displayed text always comes from the definition, so a renamed definition
                // shows its new name on the next repaint.
                return diagram.ToString();
            }
            // Assignments are ignored because the text is derived from the definition and has no
            // separate storage.
            set
            {

            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDiagramListBoxItem" /> class.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        public CustomDiagramListBoxItem(CustomDiagramDefinition diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Gets the icon of this item
        /// </summary>
        /// <param name="zoom">Real dpi / basic dpi</param>
        /// <returns>Icon of the item</returns>
        protected override Image GetIcon(float zoom)
        {
            // All items share one static image source, so each call renders from the same cached
            // icon data at the given zoom.
            return diagramIcon.GetNormalIcon(zoom);
        }

        /// <summary>
        /// Should return true if the icon used by this item should be disposed.
        /// </summary>
        /// <returns>True if the icon returned by GetIcon should be disposed.</returns>
        protected override bool IsDisposableIcon()
        {
            // The icon comes from a shared static source, so the list must not dispose it after
            // drawing.
            return false;
        }
    }
}
