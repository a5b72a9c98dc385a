using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Projecting
{
    public partial class ItemStyle
    {
        /// <summary>The style set that holds the style; null for an element's own style.</summary>
        public StyleSet Owner { get; set; }
    }
}
