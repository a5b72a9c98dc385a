/*
 * Handler signature for move notifications, taking the same ItemsMoveEventArgs as copies.
 */
namespace GarreTix.Controls.EnhancedList;

public delegate void ItemsMovedEventHandler(object sender, ItemsMoveEventArgs e);
