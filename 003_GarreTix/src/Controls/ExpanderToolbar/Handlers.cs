/*
 * Four expander toolbar delegate signatures; group settings changes reuse GroupEventArgs, while
 * the others take their own argument types.
 */
namespace GarreTix.Controls.ExpanderToolbar;

public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);
public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
public delegate void DragButtonOverButtonEventHandler(object sender, DragButtonOverButtonEventArgs e);
public delegate void GroupSettingsChangedEventHandler(object sender, GroupEventArgs e);
