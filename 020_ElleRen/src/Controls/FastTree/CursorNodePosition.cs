#region Usings


#endregion

namespace ElleRen.Controls.FastTree
{
	/// <summary>Specifies where the mouse cursor is in relation to a node.</summary>
    public enum CursorNodePosition
    {
        /// <summary>The cursor is above the node, but less than 50%</summary>
        Before,
        /// <summary>The cursor is below the node, but more than 50%</summary>
        After,
        /// <summary>The cursor is in the upper or lower 25% of the node depending on what is and is not allowed</summary>
        Inside
    }
}
