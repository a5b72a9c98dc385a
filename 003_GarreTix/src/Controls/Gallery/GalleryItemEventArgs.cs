/*
 * Carries the gallery item that an event concerns.
 */
using System;

namespace GarreTix.Controls.Gallery
{
	public class GalleryItemEventArgs(GalleryItem item) : EventArgs
	{
		public GalleryItem Item { get; private set; } = item;
	}
}
