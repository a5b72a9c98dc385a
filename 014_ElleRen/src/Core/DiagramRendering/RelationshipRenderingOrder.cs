using System;

namespace ElleRen.Core.DiagramRendering
{
    #region Enum RelationshipRenderingOrder

    /// <summary>
    /// Defines rendering order of the relationships with related to other elements.
    /// </summary>
    public enum RelationshipRenderingOrder
    {
        /// <summary>
        /// By default it is always under other elements.
        /// It can become on top for some type of relationships.
        /// Rendering on top can be forced manually per element or for a whole diagram.
        /// </summary>
        Default,

        /// <summary>
        /// Always on top.
        /// </summary>
        AlwaysOnTop,

        /// <summary>
        /// Always on background.
        /// </summary>
        AlwaysOnBackground,
        /// <summary>
        /// The name the hit tests use for AlwaysOnBackground: relations lie behind the elements.
        /// </summary>
        BehindElements = AlwaysOnBackground,

        /// <summary>Each relation as its model element says.</summary>
        ByModelElement,

        /// <summary>The names the diagram control's setting uses for AlwaysOnTop and AlwaysOnBackground.</summary>
        Above = AlwaysOnTop,
        Below = AlwaysOnBackground,

        /// <summary>Relations go under the deepest of the elements they connect.</summary>
        Deepest,

        /// <summary>Relations go over the higher of the elements they connect in the nesting.</summary>
        HierarchicalTop
    }
    #endregion
}
