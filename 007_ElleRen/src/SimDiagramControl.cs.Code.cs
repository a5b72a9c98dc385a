/*
 * Handles the diagram canvas's repainting, scrolling, inline editor placement and drag-and-drop.
 * Calls to InvalidateCanvas either repaint at once or, after BeginInteractiveRendering, are merged
 * into a pending region. A frame timer repaints that region, and a settle timer ends batching with
 * a single full repaint. Scrollbar ranges come from the diagram bounds, padding and scaleZoom.
 * Invalidation helpers convert diagram rectangles to screen space with a short-lived
 * DiagramDrawer. Drop handlers store context on AssociatedProcessor, then build commands that run
 * on the Project or open the drop context menu.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.DiagramControl;

namespace ElleRen
{
	public partial class SimDiagramControl : UserControl, GarreTix.Localization.ILocalizable, GarreTix.Common.Gui.Scrollable.IGlobalScrollable, GarreTix.Common.Gui.Resizing.IZoomable, GarreTix.Common.Commands.IClipboardEditor, GarreTix.Common.Commands.IContextEditor, Core.CommandProcessing.IDiagramEditor
	{
		/// <summary>
		/// In interactive mode the rectangle is merged into pendingCanvasInvalidation for the next
		/// frame tick; otherwise the canvas repaints it at once. Example: pending (0,0,10,10)
		/// merged with bounds (20,20,5,5) gives (0,0,25,25).
		/// </summary>
		private void InvalidateCanvas( Rectangle bounds )
		{
			// A suppressed request is dropped, not queued, so no later frame repaints it.
			if( Canvas.SuppressUpdate )
				return;

			if( interactiveRendering )
			{
				// Once a full-canvas repaint is pending, a partial rectangle adds nothing.
				if( !pendingFullCanvasInvalidation )
				{
					pendingCanvasInvalidation = pendingCanvasInvalidation.HasValue ? Rectangle.Union( pendingCanvasInvalidation.Value, bounds ) : bounds;
				}

				// The timer only starts if it is not already running, so repeated requests within
				// one frame keep the first start time instead of pushing the frame back.
				if( !interactiveFrameTimer.Enabled )
					interactiveFrameTimer.Start();
			}
			else
			{
				canvas.Invalidate( bounds );
			}
		}

		/// <summary>
		/// Turns on batched repainting for as long as calls keep arriving.
		/// </summary>
		private void BeginInteractiveRendering()
		{
			if( IsDisposed || Disposing || interactiveRenderSettleTimer == null )
				return;

			interactiveRendering = true;
			// Stop then Start resets the settle countdown, so interactive mode ends only after a
			// full settle interval with no further call.
			interactiveRenderSettleTimer.Stop();
			interactiveRenderSettleTimer.Start();
		}

		private void InteractiveFrameTimer_Tick( object sender, EventArgs e )
		{
			// The frame timer is one-shot: it stops itself here and is restarted by the next
			// batched InvalidateCanvas.
			interactiveFrameTimer.Stop();
			if( IsDisposed || Disposing || Canvas.SuppressUpdate )
				return;

			if( pendingFullCanvasInvalidation )
				canvas.Invalidate();
			else if( pendingCanvasInvalidation.HasValue )
				canvas.Invalidate( pendingCanvasInvalidation.Value );

			// Pending state is cleared even on the early-return path above? No; only after a
			// flush, so a suppressed tick keeps the region for the next tick or the settle
			// repaint.
			pendingFullCanvasInvalidation = false;
			pendingCanvasInvalidation = null;
		}

		/// <summary>
		/// Ends interactive mode. The pending region is discarded because the full repaint below
		/// covers it.
		/// </summary>
		private void InteractiveRenderSettleTimer_Tick( object sender, EventArgs e )
		{
			interactiveRenderSettleTimer.Stop();
			interactiveRendering = false;
			pendingFullCanvasInvalidation = false;
			pendingCanvasInvalidation = null;
			if( !IsDisposed && !Disposing && !Canvas.SuppressUpdate )
				canvas.Invalidate();
		}

		/// <summary>
		/// Recomputes visibility, range and position of both scrollbars from the diagram bounds,
		/// window size, padding and zoom. It does nothing without a diagram and project or while
		/// the control has no area.
		/// </summary>
		public void SetScrollbars()
		{
			if( Diagram == null || Project == null || ( Width <= 0 ) || ( Height <= 0 ) )
				return;

			bool scrollbarValueChanged = false;
			// only center the diagram when the window size has changed
			bool windowSizeChanged = ( ( lastWindowWidth != Width ) || ( lastWindowHeight != Height ) );
			// justBounds is copied before SetPaddingForCenteredDiagram runs, so the bounds below
			// use the padding that was in effect before this call.
			Padding justBounds = diagramPadding;
			Rectangle minimumDiagramBounds = Diagram.GetBounds( false, true );
			// The scroll area covers the element bounds plus the diagram outline.
			Rectangle diagramBounds = Rectangle.Union( minimumDiagramBounds, Diagram.OutlineBounds );
			lastWindowWidth = Width;
			lastWindowHeight = Height;
			if( centerDiagram )
			{
				// set diagramPadding such that MinimumDiagramBounds will be centered
				SetPaddingForCenteredDiagram( minimumDiagramBounds );
			}
			// The area always includes the origin and at least the window minus padding. Example:
			// bounds (50,40)-(300,200), padding 10, window 800x600 gives (0,0)-(780,580).
			diagramBounds = Rectangle.FromLTRB( Math.Min( diagramBounds.Left - justBounds.Left, 0 ), Math.Min( diagramBounds.Top - justBounds.Top, 0 ), Math.Max( diagramBounds.Right + justBounds.Right, Width - justBounds.Horizontal ), Math.Max( diagramBounds.Bottom + justBounds.Bottom, Height - justBounds.Vertical ) );
			// While a mouse button is held, the area only grows across calls.
			// scrollbarValueChanged is set when it grew, or on the first call after
			// lastDiagramBounds was empty.
			if( pressedMouseButtons != 0 )
			{
				// after we started by moving the diagram we take the bounds of the lastBounds too.
				// this prevents the scrollbars from appearing / disappearing all the time while scrolling.
				diagramBounds = Rectangle.Union( diagramBounds, lastDiagramBounds );
				scrollbarValueChanged = ( lastDiagramBounds != diagramBounds ) || lastDiagramBounds.IsEmpty;
				lastDiagramBounds = diagramBounds;
			}
			bool horizontalScrollBarVisible = horizontalScroll.Visible;
			bool verticalScrollBarVisible = verticalScroll.Visible;
			// A bar is needed when the scaled far edge plus a 100 px margin passes the window, or
			// the content reaches left of or above the origin. Example: right 780 at zoom 0.5
			// gives 490, below 800, so only Left < 0 would require it.
			bool horizontalScrollBarNeeded = ( ( ( ( diagramBounds.Right * scaleZoom ) + 100 ) > Width ) || ( diagramBounds.Left < 0 ) );
			bool verticalScrollBarNeeded = ( ( ( ( diagramBounds.Bottom * scaleZoom ) + 100 ) > Height ) || ( diagramBounds.Top < 0 ) );
			// Panels and bars are shown only when both needed and enabled by scrollbarsVisible;
			// the ranges below are updated either way.
			this.bottomPanel.Visible = ( horizontalScrollBarNeeded && this.scrollbarsVisible );
			this.rightPanel.Visible = ( verticalScrollBarNeeded && this.scrollbarsVisible );
			horizontalScroll.Visible = ( horizontalScrollBarNeeded && this.scrollbarsVisible );
			verticalScroll.Visible = ( verticalScrollBarNeeded && this.scrollbarsVisible );
			if( horizontalScrollBarNeeded )
			{
				int oldValue = horizontalScroll.Value;
				// With both bars present, the horizontal bar is shortened by the vertical bar's
				// width to leave the corner free.
				if( verticalScrollBarNeeded )
					horizontalScroll.Width = bottomPanel.Width - verticalScroll.Width;
				else
					horizontalScroll.Width = bottomPanel.Width;
				// update the Minimum and Maximum
				horizontalScroll.Minimum = (int)( diagramBounds.Left * scaleZoom );
				// Maximum is never below the window width. LargeChange equals one window width, so
				// a page scroll moves one viewport.
				horizontalScroll.Maximum = Math.Max( (int)( diagramBounds.Right * scaleZoom ) + 100, Width );
				horizontalScroll.LargeChange = Width;

				// the small change should be around half an element
				horizontalScroll.SmallChange = 30;

				// Value + LargeChange may not be larger than Maximum.
				if( horizontalScroll.Value + horizontalScroll.LargeChange > horizontalScroll.Maximum )
				{
					// Clamps Value into [Minimum, Maximum - LargeChange]. Example: Maximum 1000,
					// LargeChange 800, Value 300 becomes 200.
					horizontalScroll.Value = Math.Min( Math.Max( horizontalScroll.Maximum - horizontalScroll.LargeChange, horizontalScroll.Minimum ), horizontalScroll.Maximum );
				}
				// The canvas is repainted only when the clamp actually moved the view.
				if( horizontalScroll.Value != oldValue )
					this.InvalidateCanvas();
			}
			else
			{
				// When a previously shown bar is no longer needed, its value and range collapse to
				// zero so the view returns to the origin.
				if( horizontalScrollBarVisible != horizontalScrollBarNeeded )
				{
					horizontalScroll.Value = 0;
					horizontalScroll.Maximum = 0;
					this.InvalidateCanvas();
				}
			}
			if( verticalScrollBarNeeded )
			{
				int oldValue = verticalScroll.Value;
				int topSpace = ( horizontalSplitter.Visible ? horizontalSplitter.Height : 0 );
				// The vertical bar starts below the horizontal splitter when the splitter is
				// shown.
				if( horizontalSplitter.Visible )
					verticalScroll.Top = horizontalSplitter.Bottom;
				else
					verticalScroll.Top = 0;
				// update the Minimum and Maximum
				verticalScroll.Minimum = (int)( diagramBounds.Top * scaleZoom );
				// Same rule as the horizontal Maximum, using the window height.
				verticalScroll.Maximum = Math.Max( (int)( diagramBounds.Bottom * scaleZoom ) + 100, Height );
				verticalScroll.LargeChange = Height;

				// the small change should be around half an element
				verticalScroll.SmallChange = 30;

				// Value + LargeChange may not be larger than Maximum.
				if( verticalScroll.Value + verticalScroll.LargeChange > verticalScroll.Maximum )
				{
					// Same clamp as horizontally: Value stays within [Minimum, Maximum -
					// LargeChange].
					verticalScroll.Value = Math.Min( Math.Max( verticalScroll.Maximum - verticalScroll.LargeChange, verticalScroll.Minimum ), verticalScroll.Maximum );
				}
				if( verticalScroll.Value != oldValue )
					this.InvalidateCanvas();
			}
			else
			{
				if( verticalScrollBarVisible != verticalScrollBarNeeded )
				{
					verticalScroll.Value = 0;
					verticalScroll.Maximum = 0;
					this.InvalidateCanvas();
				}
			}
			// Recentering happens only after a window resize or when dragging enlarged the bounds.
			// Each bar is set to the scaled minimum-bounds origin minus the left/top padding,
			// clamped to the bar's range.
			if( ( centerDiagram && ( scrollbarValueChanged || windowSizeChanged ) ) )
			{
				// have the diagram to the center of the diagram view
				horizontalScroll.Value = Math.Max( Math.Min( (int)( minimumDiagramBounds.X * scaleZoom - ( justBounds.Left * scaleZoom ) ), horizontalScroll.Maximum ), horizontalScroll.Minimum );
				verticalScroll.Value = Math.Max( Math.Min( (int)( minimumDiagramBounds.Y * scaleZoom - ( justBounds.Top * scaleZoom ) ), verticalScroll.Maximum ), verticalScroll.Minimum );
			}
		}

		/// <summary>
		/// Padding is half the canvas space left over beside the scaled diagram, converted back to
		/// diagram units. Example: canvas width 800, diagram width 400, zoom 1 gives 200; at zoom 2
		/// it gives 0. A diagram wider than the canvas gives negative padding.
		/// </summary>
		private void SetPaddingForCenteredDiagram( RectangleF minimumDiagramBounds )
		{
			int width = canvas.Width;
			int height = canvas.Height;
			int widthPadding = (int)( ( ( width - ( minimumDiagramBounds.Width ) * scaleZoom ) / 2 ) / scaleZoom );
			int heightPadding = (int)( ( ( height - ( minimumDiagramBounds.Height ) * scaleZoom ) / 2 ) / scaleZoom );
			diagramPadding = new Padding( widthPadding, heightPadding, widthPadding, heightPadding );
		}

		private void HorizontalScroll_Scroll( object sender, GarreTix.Controls.ThemedControls.ThemedScrollEventArgs e )
		{
			UpdateByHorizontalScroll();
		}

		/// <summary>
		/// BeginInteractiveRendering must come before InvalidateCanvas so the repaint is batched.
		/// The ruler is repainted synchronously with Update, and the processor is told the newly
		/// visible view.
		/// </summary>
		private void UpdateByHorizontalScroll()
		{
			BeginInteractiveRendering();
			InvalidateCanvas();
			UpdateHorizontalRuler();
			horizontalRulerControl.Update();
			CanvasProcessor.SetCurrentView( GetCurrentReservedView() );
		}

		private void VerticalScroll_Scroll( object sender, GarreTix.Controls.ThemedControls.ThemedScrollEventArgs e )
		{
			UpdateByVerticalScroll();
		}

		/// <summary>
		/// Vertical counterpart of UpdateByHorizontalScroll, in the same order.
		/// </summary>
		private void UpdateByVerticalScroll()
		{
			BeginInteractiveRendering();
			InvalidateCanvas();
			UpdateVerticalRuler();
			verticalRulerControl.Update();
			CanvasProcessor.SetCurrentView( GetCurrentReservedView() );
		}

		/// <summary>
		/// Places the visible inline editor over the edited field's text bounds, or over
		/// valueEditorBounds for a value editor tool, converted to screen and grown by 4 px. It
		/// widens and heightens the editor to fit its measured text but never shrinks it below that
		/// area.
		/// </summary>
		private void UpdateEditBoxPosition()
		{
			Rectangle realTextBounds = Rectangle.Empty;

			if( EditedField != null )
			{
				realTextBounds = DiagramRectangleToScreen( Rectangle.Round( ( EditedField.ConcreteField?.TextBounds ?? EditedField.Bounds ) ) );
				realTextBounds.Inflate( 4, 4 );
			}
			else if( valueEditorTool != null )
			{
				realTextBounds = DiagramRectangleToScreen( Rectangle.Round( valueEditorBounds ) );
				realTextBounds.Inflate( 4, 4 );
			}
			else
			{
				// With nothing being edited, all editor controls are hidden and realTextBounds
				// stays empty.
				HideAllEditorControls();
			}
			Control editorControl = GetVisibleEditorControl();
			if( editorControl != null )
			{
				// The text wraps at the space from the editor's left edge to the control's right
				// edge, at least 100 px.
				int width = Math.Max( Width - realTextBounds.Left, 100 );
				// A field taller than three lines of the editor font wraps at the field's own
				// width instead.
				if( realTextBounds.Height > ( editorControl.Font.Height * 3 ) )
					width = realTextBounds.Width;
				string text = GetText( editorControl );
				// A trailing space makes the measurement count the empty last line after a final
				// newline.
				if( text.EndsWith( Environment.NewLine ) )
					text = text + " ";
				Size textSize = Size.Round( MeasureTextBounds( editorControl.Font, text, width ) );
				// Fixed margins of 14 px wide and 4 px high are added around the measured text.
				textSize.Width += 14;
				textSize.Height += 4;
				if( ( editorControl is ComboBox ) || ( editorControl is GarreTix.Controls.ThemedControls.ThemedComboBox ) )
				{
					// Combo boxes get extra width for their drop-down button.
					textSize.Width += SystemInformation.VerticalScrollBarWidth;
				}
				if( realTextBounds.Width < textSize.Width )
					realTextBounds.Width = textSize.Width;
				if( realTextBounds.Height < textSize.Height )
					realTextBounds.Height = textSize.Height;

				SetEditorControlBounds( editorControl, realTextBounds );
			}
		}

		/// <summary>
		/// Returns an empty string if reading Text throws, so positioning still completes.
		/// </summary>
		private string GetText( Control editorControl )
		{
			try
			{
				return editorControl.Text;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The formatted editor is placed through TextAreaBounds. Other controls are touched only
		/// when their bounds differ, avoiding a font and bounds reset on every call.
		/// </summary>
		private void SetEditorControlBounds( Control editorControl, Rectangle textBoxBounds )
		{
			if( editorControl is ElleRen.Controls.FormattedTextEditor.FormattedTextEditor formattedEditorControl )
			{
				if( formattedEditorControl.TextAreaBounds != textBoxBounds )
				{
					formattedEditorControl.TextAreaBounds = textBoxBounds;
				}
			}
			else if( editorControl.Bounds != textBoxBounds )
			{
				// a combobox which differs only in its height keeps its bounds
				if( !( ( ( editorControl is ComboBox ) || ( editorControl is GarreTix.Controls.ThemedControls.ThemedComboBox ) ) && ( editorControl.Bounds.Width == textBoxBounds.Width ) && ( editorControl.Bounds.X == textBoxBounds.X ) && ( editorControl.Bounds.Y == textBoxBounds.Y ) ) )
				{
					// The font first: a new font refits the text box's height, and bounds set
					// before it would differ at the next paint, which would set them again.
					editorControl.Font = GetEditedFieldFont();
					editorControl.Bounds = textBoxBounds;
				}
			}
		}

		private void HideAllEditorControls()
		{
			valueTextBox.Visible = false;
			valueComboBox.Visible = false;
			formattedTextEditor.Visible = false;
		}

		/// <summary>
		/// Invalidates the area around the selection using a temporary drawer set to the current
		/// zoom and draw area, which converts diagram rectangles to screen pixels.
		/// </summary>
		internal void InvalidateSelected()
		{
			if( !Selection.IsEmpty() && ( Selection.Element != null ) )
			{
				using( Core.DiagramRendering.DiagramDrawer diagramDrawer = new Core.DiagramRendering.DiagramDrawer( true, this.DeviceDpi ) )
				{
					diagramDrawer.Zoom = this.Zoom;
					diagramDrawer.DrawArea = drawArea;
					if( contextToolbar != null )
						InvalidateContextToolbar();
					// find amount of relationships and determine if invalidation of everything should be done
					// instead of just a few connections
					if( ( Selection.Element.Relationships != null ) && ( Selection.Element.Relationships.Count > 5 ) || Selection.Element.IsComplicated )
					{
						InvalidateCanvas();
					}
					else
					{
						// invalidate the relationships of the element
						if( Selection.Element.Relationships != null )
						{
							foreach( Core.DiagramItems.Concrete.ConcreteRelation relationship in Selection.Element.Relationships )
							{
								// Relationship areas grow with zoom (15 px at zoom 1, 30 at zoom
								// 2), while element outlines below use a fixed 12 px.
								InvalidateCanvas( GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( diagramDrawer.RectangleToScreen( relationship.OutlineBounds ), (int)( 15 * scaleZoom ) ) );
							}
							// if one element was selected it was moved so the
							// whole bounds should be invalidated, including the blue outline
							if( Selection.ElementCount == 1 )
							{
								InvalidateCanvas( GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( diagramDrawer.RectangleToScreen( Selection.Element.OutlineBounds ), 12 ) );
							}
							// multiple selections - only highlight the group bounds
							else
							{
								Rectangle groupBounds = GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( diagramDrawer.RectangleToScreen( Selection.Group.OutlineBounds ), 12 );
								InvalidateCanvas( groupBounds );
							}
						}
					}
					InvalidateGrips();
				}
			}
		}

		/// <summary>
		/// Like InvalidateSelected but for many selected elements. More than 8 elements, a running
		/// total above 10 relationships, or any complicated element falls back to a full-canvas
		/// repaint.
		/// </summary>
		internal void InvalidateMoreSelected()
		{
			if( !Selection.IsEmpty() )
			{
				using( Core.DiagramRendering.DiagramDrawer diagramDrawer = new Core.DiagramRendering.DiagramDrawer( true, this.DeviceDpi ) )
				{
					diagramDrawer.Zoom = this.Zoom;
					diagramDrawer.DrawArea = drawArea;
					if( contextToolbar != null )
						InvalidateContextToolbar();
					InvalidateGrips();
					// check whether it is feasable to just redraw all elements
					// instead of just a few (one) element(s)
					if( Selection.ElementCount > 8 )
					{
						InvalidateCanvas();
					}
					else
					{
						int amountOfRelationships = 0;
						// find amount of relationships and determine if invalidation of everything should be done
						// instead of just a few connections
						foreach( Core.Projecting.IConcreteDiagramElement element in Selection.Elements )
						{
							// if one element was selected it was moved so the
							// whole bounds should be invalidated, including the blue outline
							Rectangle groupBounds = GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( diagramDrawer.RectangleToScreen( element.OutlineBounds ), 12 );
							// Each element's area is extended 25 px upward beyond the 12 px
							// inflation.
							groupBounds.Y -= 25;
							groupBounds.Height += 25;
							InvalidateCanvas( groupBounds );
							amountOfRelationships += element.Relationships.Count;
							// The relationship count is cumulative. Example: elements with 6 and 5
							// relationships reach 11 on the second element, which repaints
							// everything and returns.
							if( ( amountOfRelationships > 10 ) || element.IsComplicated )
							{
								InvalidateCanvas();
								return;
							}
							else if( element.Relationships != null )
							{
								foreach( Core.DiagramItems.Concrete.ConcreteRelation relationship in element.Relationships )
								{
									InvalidateCanvas( GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( diagramDrawer.RectangleToScreen( relationship.OutlineBounds ), (int)( 15 * scaleZoom ) ) );
								}
							}
						}
						InvalidateGrips();
					}
				}
			}
		}

		/// <summary>
		/// Grips are recomputed first, so the invalidation below uses their new positions.
		/// </summary>
		public void UpdateGrips()
		{
			GripLayer.Update();
			InvalidateGrips();
		}

		private void InvalidateGrips()
		{
			// Grip bounds are used directly without a diagram-to-screen conversion, grown by 5 px.
			foreach( Core.DiagramRendering.Grips.GripDefinition grip in GripLayer.DefinedGrips )
				InvalidateCanvas( GarreTix.Common.Drawing.DrawingUtils.InflateRectangle( grip.Bounds, 5 ) );
		}

		internal void InvalidateRealPos( RectangleF rectangle )
		{
			using( Core.DiagramRendering.DiagramDrawer diagramDrawer = new Core.DiagramRendering.DiagramDrawer( true, this.DeviceDpi ) )
			{
				diagramDrawer.Zoom = this.Zoom;
				diagramDrawer.DrawArea = drawArea;
				Rectangle screenRectangle = diagramDrawer.RectangleToScreen( rectangle );
				InvalidateCanvas( screenRectangle );
			}
		}

		/// <summary>
		/// The inflation is applied after conversion, so it is in screen pixels and independent of
		/// zoom.
		/// </summary>
		internal void InvalidateRealPos( Rectangle rectangle, int inflation )
		{
			using( Core.DiagramRendering.DiagramDrawer diagramDrawer = new Core.DiagramRendering.DiagramDrawer( true, this.DeviceDpi ) )
			{
				diagramDrawer.Zoom = this.Zoom;
				diagramDrawer.DrawArea = drawArea;
				Rectangle screenRectangle = diagramDrawer.RectangleToScreen( rectangle );
				screenRectangle.Inflate( inflation, inflation );
				InvalidateCanvas( screenRectangle );
			}
		}

		/// <summary>
		/// Drops elements dragged from another diagram. The drag context is stored on
		/// AssociatedProcessor because the context menu path acts on it later.
		/// </summary>
		private void DropItemFromOtherDiagram( DragEventArgs e, Point realPoint )
		{
			var elements = new System.Collections.Generic.List<Core.Projecting.IConcreteDiagramElement>( GarreTix.Common.Utils.DragAndDrop.GetDragDropData<System.Collections.Generic.IEnumerable<Core.Projecting.IConcreteDiagramElement>>( e ) );
			AssociatedProcessor.DraggedObject = elements;
			AssociatedProcessor.ContextDropOverElement = HoverElement;
			AssociatedProcessor.ContextDropOverField = HoverField;
			AssociatedProcessor.ContextPoint = realPoint;
			AssociatedProcessor.ContextGridSettings = new Core.Projecting.Settings.GridSettings( GridSettings, this.DeviceDpi );
			// KeyState bit 8 is Ctrl and bit 4 is Shift. Ctrl, or elements from a different
			// project, drop at once with the fourth argument false; Shift drops with it true;
			// otherwise the drop menu asks.
			if( ( ( e.KeyState & 8 ) == 8 ) || ( ( elements.FirstOrDefault() as Core.Projecting.IProjectOwned )?.Project != ( Project ) ) )
			{
				new ElementDropper( canvasProcessor ).DropConcreteItem( AssociatedProcessor.DraggedElements, AssociatedProcessor.ContextPoint, AssociatedProcessor.ContextGridSettings ?? GridSettings, false, false );
			}
			else if( ( e.KeyState & 4 ) == 4 )
			{
				new ElementDropper( canvasProcessor ).DropConcreteItem( AssociatedProcessor.DraggedElements, AssociatedProcessor.ContextPoint, AssociatedProcessor.ContextGridSettings ?? GridSettings, true, false );
			}
			else
			{
				CanvasProcessor.ContextMenuIsDisplayed = true;
				ContextMenus.DropContextMenu.ShowMenu( canvas );
			}
		}

		/// <summary>
		/// Whatever the menu choice, closing it clears the menu flag, the current stroke and the
		/// dragged-bounds feedback.
		/// </summary>
		private void DropContextMenu_Closed( object sender, EventArgs e )
		{
			CanvasProcessor.ContextMenuIsDisplayed = false;
			CanvasProcessor.CurrentStroke = null;
			CanvasProcessor.HideDraggedBounds();
			ResetDragBounds();
		}

		/// <summary>
		/// Processes dropping of items from the project tree.
		/// </summary>
		/// <param name="e">The DragEventArgs representing the dragged information.</param>
		/// <param name="realPoint">The point where the item was dropped.</param>
		private void DropItemFromProjectTree( DragEventArgs e, Point realPoint )
		{
			// A right-button drag of a concrete diagram element opens the drop menu with that
			// single element; anything else is added directly at the drop point.
			Core.Projecting.ProjectItemWrapper itemWrapper = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<Core.Projecting.ProjectItemWrapper>( e );
			if( itemWrapper.RightButtonDragging && ( itemWrapper.Item is Core.Projecting.ConcreteDiagramElement conDiagElement ) )
			{
				AssociatedProcessor.ContextDropOverElement = HoverElement;
				AssociatedProcessor.ContextDropOverField = HoverField;
				AssociatedProcessor.DraggedObject = new System.Collections.Generic.List<Core.Projecting.IConcreteDiagramElement>() { conDiagElement };
				CanvasProcessor.ContextMenuIsDisplayed = true;
				ContextMenus.DropContextMenu.ShowMenu( canvas );
				return;
			}

			AddItemFromItemWrapper( itemWrapper, realPoint );
		}

		/// <summary>
		/// Adds several project-tree items, each offset 30 px right and down from the previous one.
		/// Example: drop at (100,100) places items at (100,100), (130,130), (160,160).
		/// </summary>
		private void DropItemsFromProjectTree( DragEventArgs e, Point realPoint )
		{
			var itemWrappers = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<System.Collections.Generic.List<Core.Projecting.ProjectItemWrapper>>( e );
			Point currentPoint = realPoint;
			// get commands and add them all at once as a single command
			var commands = new System.Collections.Generic.List<GarreTix.Common.Commands.Command>();
			// Relations are sorted after all other items. OrderBy is stable, so the original order
			// is kept within each group.
			foreach( var itemWrapper in itemWrappers.OrderBy( x => ( x.Item as Core.DiagramItems.Concrete.ConcreteRelation ) != null || ( x.Item as Core.DiagramItems.IAbstractRelation ) != null ? 1 : 0 ) )
			{
				commands.Add( AddItemFromItemWrapper( itemWrapper, currentPoint, false ) );
				currentPoint.Offset( 30, 30 );
			}
			// The per-item commands are executed together as one combined command.
			var command = new GarreTix.Common.Commands.CombinedCommand( "AddElement", commands );
			Project.Execute( command );
			// select the added elements
			var createdElements = GarreTix.Common.Commands.CombinedCommand.GetAllSubCommands( command ).OfType<Core.Commands.AddConcreteElementToDiagramCommand>().Select( x => x.CreatedElement ).ToArray();
			canvasProcessor.Selection.SelectElements( createdElements.ToList() );
		}

		/// <summary>
		/// Builds the add command for one dropped item; the type checks run in order, so a
		/// ModelElement is handled before the more general cases. With execute false the command is
		/// only returned for the caller to combine; a null item yields null.
		/// </summary>
		private GarreTix.Common.Commands.Command AddItemFromItemWrapper( Core.Projecting.ProjectItemWrapper itemWrapper, Point realPoint, bool execute = true )
		{
			GarreTix.Common.Commands.Command command = null;
			if( itemWrapper.Item is Core.Projecting.ModelElement item )
			{
				var commands = new System.Collections.Generic.List<GarreTix.Common.Commands.Command>( CreateAddCommands( item, realPoint ) );
				command = new GarreTix.Common.Commands.CombinedCommand( "AddElement", commands );
			}
			else if( itemWrapper.Item is Core.Projecting.IConcreteDiagramElement element )
			{
				command = new ElementDropper( canvasProcessor ).GetDropConcreteItemCommand( element, realPoint, AssociatedProcessor.ContextGridSettings ?? GridSettings, true, true )?.Command;
			}
			else if( itemWrapper.Item is Core.Projecting.Diagram diagram )
			{
				command = new ElementDropper( canvasProcessor ).GetDropAnyObjectToConcreteItemCommand( diagram, realPoint, AssociatedProcessor.ContextGridSettings ?? GridSettings, true, true )?.Command;
			}
			else if( itemWrapper.Item != null )
			{
				command = new ElementDropper( canvasProcessor ).GetDropAnyObjectToConcreteItemCommand( itemWrapper.Item, realPoint, AssociatedProcessor.ContextGridSettings ?? GridSettings, true, true )?.Command;
			}
			if( execute )
			{
				Project.Execute( command );
				// After execution only the first created element is selected.
				var newElement = GarreTix.Common.Commands.CombinedCommand.GetAllSubCommands( command ).OfType<Core.Commands.AddConcreteElementToDiagramCommand>().FirstOrDefault()?.CreatedElement;
				canvasProcessor.Selection.SelectElement( newElement );
			}
			return command;
		}

		/// <summary>
		/// Builds add commands for a model element at the given point, using the canvas processor's
		/// common tool settings.
		/// </summary>
		private System.Collections.Generic.List<GarreTix.Common.Commands.Command> CreateAddCommands( Core.Projecting.ModelElement element, Point realPoint )
		{
			var commands = Core.Diagramming.ElementCreationHelper.CreateAddCommands( Diagram, element, CanvasProcessor.CommonToolSettings, realPoint, true );
			return commands;
		}

		/// <summary>
		/// Processes dropping of items from the element toolbar.
		/// </summary>
		/// <param name="e">The DragEventArgs representing the dragged information.</param>
		/// <param name="realPoint">The point where the item was dropped.</param>
		private void DropItemFromToolbox( DragEventArgs e, Point realPoint )
		{
			// Forwards the tool and the Shift, Alt and point state to the processor's toolbox-drop
			// command. The toolbar then returns to its default button unless the selected button
			// is locked.
			GarreTix.Controls.ExpanderToolbar.Button button = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<GarreTix.Controls.ExpanderToolbar.Button>( e );
			AssociatedProcessor.Execute( Core.CommandProcessing.CommandCatalog.DropElementFromToolbox, new Core.CommandProcessing.CommandArgument( button.Tool ), new Core.CommandProcessing.CommandArgument( ShiftPressed ), new Core.CommandProcessing.CommandArgument( AltPressed ), new Core.CommandProcessing.CommandArgument( realPoint ) );
			if( (( Toolbar != null ) && ( Toolbar.GetFirstSelectedButton() is { } b && ( !b.Locked ) ) ) )
				Toolbar.SelectDefaultButton();
		}
	}
}
