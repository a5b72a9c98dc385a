/*
 * Event handler signature with plain EventArgs, used by the ContentChanged event of
 * ITaggedValueEditor.
 */
namespace ElleRen.Dialogs.Lists.TaggedValues;

public delegate void ContentChangedEventHandler(object sender,
                                                System.EventArgs e);
