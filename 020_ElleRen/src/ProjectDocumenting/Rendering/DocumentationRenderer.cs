/*
 * Draws a project's documentation onto a Graphics surface. Each Render first rebuilds the cached
 * bounds of every item and section, then draws each item in its cached rectangle, section by
 * section.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting.Documentation;

namespace ElleRen.ProjectDocumenting.Rendering
{
	class DocumentationRenderer
	{
		public ProjectDocumentation Documentation
		{
			get { return documentation; }
			set { documentation = value; }
		}

		public Point Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public double Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}

		private ProjectDocumentation documentation;
		/// <summary>
		/// Filled only by CalculateBounds; the same item appearing twice makes Dictionary.Add
		/// throw.
		/// </summary>
		private Dictionary<DocumentationItem, RectangleF> itemsBounds = new Dictionary<DocumentationItem, RectangleF>();
		private Dictionary<Section, RectangleF> sectionsBounds = new Dictionary<Section, RectangleF>();
		private Point offset = new Point(0, 0);
		private double zoom = 1;

		public DocumentationRenderer(ProjectDocumentation documentation)
		{
			this.documentation = documentation;
		}

		public void Render(Graphics g)
		{
			CalculateBounds(g);

			foreach (Section section in documentation.Sections)
			{
				RenderSection(g, section);
			}
		}

		/// <summary>
		/// Clearing first is needed because Add throws on keys left over from an earlier render.
		/// </summary>
		private void CalculateBounds(Graphics g)
		{
			itemsBounds.Clear();
			sectionsBounds.Clear();

			foreach (Section section in documentation.Sections)
			{
				sectionsBounds.Add(section, CalculateSectionBounds(g, section));
			}
		}

		/// <summary>
		/// Unioning with RectangleF.Empty pulls the origin into the result: an item at (10,10)
		/// sized 5×5 gives (0,0,15,15).
		/// </summary>
		private RectangleF CalculateSectionBounds(Graphics g, Section section)
		{
			RectangleF bounds = RectangleF.Empty;

			foreach (DocumentationItem item in section.Items)
			{
				RectangleF itemBounds = item.CalculateBounds(g);
				bounds = RectangleF.Union(bounds, itemBounds);

				itemsBounds.Add(item, itemBounds);
			}
			return bounds;
		}

		/// <summary>
		/// Depends on the caches, so calling it before CalculateBounds throws KeyNotFoundException.
		/// </summary>
		public void RenderSection(Graphics g, Section section)
		{
			RectangleF bounds = sectionsBounds[section];

			foreach (DocumentationItem item in section.Items)
			{
				RectangleF itemBounds = itemsBounds[item];
				item.Draw(g, itemBounds);
			}
		}
	}
}
