using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Commands.CommandCategories;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui.Resizing;
using ElleRen.Core.Layouts.Sizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting.Settings;
using ElleRen.DiagramControl.ContextToolbar;
using ElleRen.Svg;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

namespace ElleRen
{
	public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable,
		IClipboardEditor, IContextEditor, IDiagramEditor
	{
		#region "Object Handling"

		/// <summary>
		/// Runs after every project command: the overview tiles, snap points, toolbar, bounds,
		/// auto-size and edit box are refreshed here, and only the tile invalidation runs while the
		/// control is hidden or inactive.
		/// </summary>
		private void Project_CommandExecuted(object sender, CommandEventArgs e)
		{
			List<Core.Projecting.IConcreteDiagramElement> list =
				Selection.Elements.Union(Selection.ConcreteFields.Select(x => x.Owner?.Specification)
					.Where(x => x != null)).ToList();
			// Elements touched by the command, including those inside combined commands, so only
			// their overview tiles are redrawn and only they are auto-sized.
			List<Core.Projecting.IConcreteDiagramElement> list2 = CombinedCommand.GetAllSubCommands(e.Command).OfType<Core.Commands.BaseCommands.ChangeTrackedCommand>()
				.Select(x => x.TrackedElement).OfType<Core.Projecting.ModelElement>().SelectMany(x => x.ConcreteElements).Distinct().ToList();
			list.AddRange(list2);
			// With no selected or changed elements, the whole tile cache is dropped because the
			// affected area is unknown.
			if (list.Count > 0) InvalidateOverviewElements(list, false);
			else { overviewTileCache.Clear(); }
			if (Visible & IsActive())
			{
				ClearSnapPoints();
				if (contextToolbar != null) contextToolbarBuilder.UpdateContextToolbar(contextToolbar);
				if (e.Command is ILayoutCommand || e.Command is CombinedCommand)
				{
					CanvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());
					SetScrollbars();
				}
				// An auto-size command is skipped so that its own execution does not start another
				// auto-size pass.
				if (!(e.Command is Core.Commands.AutoSizeCommand) &&
					DefaultElementSettings.GlobalDefault.AutoSizeType != AutoSizeType.None)
				{
					AutoSizeElements(list2);
				}
				// The intersection cache is rebuilt on the next use, except in high performance
				// mode, where the stale cache is kept.
				if (!AssociatedProcessor.HighPerformanceMode) intersectionsCache = null;
				if (EditedField != null && EditedField.Parent != null)
				{
					UpdateEditBoxPosition();
				}
			}
		}

#if !MONO
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);
			UpdateScale(DeviceDpi);
		}
#endif

		private void ChangeSnapPointsTargetTimer_Tick(object sender, EventArgs e)
		{
			// The snap target changes only when no snap point is hovered, so the points under the
			// cursor do not vanish.
			if (CanvasProcessor.HoverSnapPoint == null || GridSettings.SnapPoints.Count == 0)
			{
				if (newSnapPointsTarget != null)
				{
					SetSnapPointsFor(newSnapPointsTarget);
				}
				else if (HoverElement == null)
				{
					if (Selection.Element != null) SetSnapPointsFor(Selection.Element);
					else ClearSnapPoints();
				}
			}

			// One-shot timer: it stops after one retarget.
			changeSnapPointsTargetTimer.Stop();
		}

		private void CanvasProcessor_ElementTypeChoiceRequested(object sender, ElementTypeChoiceEventArgs e)
		{
			if (e.Targets != null && e.Targets.Count > 0)
			{
				using (Dialogs.Conversion.ElementConversionForm conversionForm =
					new Dialogs.Conversion.ElementConversionForm(Project, Diagram, e.Targets))
				{
					conversionForm.ImmediateExecution = e.ImmediateExecution;
					if (conversionForm.ShowDialog(mainForm) == DialogResult.OK)
					{
						e.Result = conversionForm.ChosenElementType;
						mainForm.RefreshDiagram();
					}
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (disposing)
			{
				if (AssociatedProcessor != null)
				{
					AssociatedProcessor.LeaveContextEditor(this);
				}

				if (measureGraphics != null)
				{
					measureGraphics.Dispose();
					measureGraphics = null;
				}

				contextToolbar?.Dispose();
				contextToolbar = null;
				overviewTileCache.Dispose();
				if (diagramThumbnailCache != null)
				{
					// Thumbnails are disposed under the cache lock; the values are copied first so
					// the loop does not run over the live collection.
					lock (diagramThumbnailCache)
					{
						foreach (Bitmap bitmap in diagramThumbnailCache.Values.ToList())
						{
							bitmap.Dispose();
						}
					}

					diagramThumbnailCache.Clear();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
