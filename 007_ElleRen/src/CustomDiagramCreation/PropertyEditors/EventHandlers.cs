/*
 * Handler signature for content changes, using plain EventArgs with no data.
 */
using System;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
    public delegate void ContentChangedEventHandler(object sender, EventArgs e);
}
