using System;
using System.Drawing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
	public partial class DiagramDrawer
	{
		/// <summary>
		/// Draws a cached thumbnail of the diagram, stretched into bounds (the preview of an assigned
		/// diagram in a diagram reference or fragment). The thumbnail size is rounded up in steps of
		/// 120 by 90, so small changes in size reuse the cached image and a new step renders a new
		/// thumbnail and disposes the old one.
		/// </summary>
		public void DrawAssignedDiagram(Diagram diagram, RectangleF bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;

			Size thumbSize = new Size((int)(Math.Floor(bounds.Width / 120) + 1) * 120, (int)(Math.Floor(bounds.Width / 90) + 1) * 90);
			if (diagramThumbnailsCache.TryGetValue(diagram, out Bitmap cached) && cached.Size == thumbSize)
			{
				DrawImage(cached, bounds);
				return;
			}

			Bitmap thumbnail = (Bitmap)BitmapDiagramExporter.GetThumbnail(diagram, thumbSize, Dpi);
			cached?.Dispose();
			diagramThumbnailsCache[diagram] = thumbnail;
			DrawImage(thumbnail, bounds);
		}
	}
}
