/*
 * Handler signature for zoom notifications, passing plain EventArgs with no details.
 */
#region Usings

using System;

#endregion

namespace ElleRen.Controls.ZoomControl
{

	public delegate void ZoomedEventHandler(object sender, EventArgs e);

}
