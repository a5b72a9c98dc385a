/*
 * Handler signature for copy notifications; it takes the same ItemsMoveEventArgs as moves.
 */
namespace GarreTix.Controls.EnhancedList;

public delegate void ItemsCopiedEventHandler(object sender, ItemsMoveEventArgs e);
