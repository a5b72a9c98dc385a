/*
 * Event data carrying a ribbon text item and a text string, both fixed at construction because
 * their setters are private.
 */
using System;
using GarreTix.Ribbon.RibbonControl;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonTextItemEventArgs : EventArgs
{
	public IRibbonTextItem TextItem { get; private set; }
	public string Text { get; private set; }

    public RibbonTextItemEventArgs(IRibbonTextItem textItem, string text)
    {
        TextItem = textItem;
        Text = text;
    }
}
