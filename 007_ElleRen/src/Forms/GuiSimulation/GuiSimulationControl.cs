/*
 * Runs an interactive simulation of a user-interface mockup diagram inside a Windows Forms
 * control. Assigning Diagram clones it, sizes the parent form around the main window element,
 * resolves hover styles and indexes the project's interaction flows that start from the shown
 * screen. Mouse and keyboard events update the hover, pressed and focused elements held in a
 * shared SimulationContext and forward to elements implementing IGuiSimulableElement. On release,
 * the clone's model Uid is mapped back through NewToOriginalIDs to find a flow, which either
 * replaces the shown diagram (kept on a back stack) or opens a modal SimulationForm. Each paint
 * builds a new DiagramDrawer, and a timer started in OnLoad drives element animations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Cloning;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.Cloning;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.ScreenFlow;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.UserInterface.Simulation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Forms.GuiSimulation;
using ElleRen.Properties;

using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Commands;
using ElleRen.Core.MetaModel;
using Screen = ElleRen.Core.DiagramItems.ScreenFlow.Screen;
using Side = ElleRen.Core.DiagramItems.UserInterface.Side;
using OrderType = ElleRen.Core.Commands.OrderType;

namespace ElleRen.Forms.GuiSimulation
{
	/// <summary>
	/// The Diagram setter reads and writes ParentForm, so a non-null diagram can only be assigned
	/// once the control sits on a form.
	/// </summary>
	public class GuiSimulationControl : UserControl
	{
		/// <summary>
		/// Set in OnLoad; until then the Zoom setter stores the value but leaves scaleZoom
		/// unchanged.
		/// </summary>
		private bool isLoaded = false;
		/// <summary>
		/// Holds the diagrams as they were passed in, not their clones, so NavigateToPreviousView
		/// can re-assign them and get a fresh clone each time.
		/// </summary>
		private Stack<Diagram> viewStack = new Stack<Diagram>();

		public int Dpi => this.DeviceDpi;

		/// <summary>
		/// Shared state for the simulated elements: hover, pressed and focused element, the flow
		/// index, the context menus and the host form.
		/// </summary>
		private SimulationContext simulationContext = new SimulationContext();

		/// <summary>
		/// First ConcreteWindow in the clone, or else its first container; its size is kept equal
		/// to the client area by ResizeMainElement.
		/// </summary>
		private IConcreteDiagramElement mainElement;
		private Diagram diagram;
		private Project project;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
			set
			{
				// The project is taken from the incoming diagram before it is replaced by its
				// clone.
				project = value?.Project;
				diagram = value;

				// A diagram equal to the top of the stack is not pushed again, which is what keeps
				// NavigateToPreviousView from duplicating entries when it re-assigns the top.
				if (diagram != null && (viewStack.Count == 0 || viewStack.Peek() != diagram))
					viewStack.Push(diagram);

				if (this.diagram != null)
				{
					// From here on the field holds the clone; NewToOriginalIDs maps clone Uids to
					// source Uids and is needed by BuildIndexes and both PerformClickAction
					// overloads.
					var cloner = new Cloner(new Type[] { typeof(Diagram) });
					var clonedDiagram = cloner.Clone(diagram);
					clonedDiagram.Owner = new Folder(diagram.Project);
					NewToOriginalIDs = cloner.NewToOriginalIDs;
					diagram = clonedDiagram;

					// Search for the first window or, if it does not exist, the first container
					mainElement = diagram.AllElements.OfType<ConcreteWindow>().FirstOrDefault() ?? diagram.AllElements.Where(x => x.IsContainer).FirstOrDefault();

					// The difference between the form's outer size and this control's size is
					// added back so the control itself ends up with the element's size. Example:
					// form 841×593 around a 825×554 control gives offsets 16 and 39, so a 400×300
					// window yields a 416×339 form.
					var widthOffset = ParentForm.Size.Width - Width;
					var heightOffset = ParentForm.Size.Height - Height;

					if (mainElement != null)
					{
						ParentForm.Size = new Size((int)mainElement.Width + widthOffset, (int)mainElement.Height + heightOffset);
					}
					else
					{
						// With no window or container, the form is sized to the whole diagram at
						// the current DPI.
						Size size = diagram.GetSize(this.DeviceDpi);
						ParentForm.Size = new Size(size.Width + widthOffset, size.Height + heightOffset);
					}

					ParentForm.Text = mainElement?.Name ?? diagram.Name;

					// BuildIndexes needs NewToOriginalIDs set above, and ResizeMainElement needs
					// mainElement, so these three run after the clone is in place.
					SetStyles();
					BuildIndexes();
					ResizeMainElement();
				}

				Invalidate();
			}
		}

		/// <summary>
		/// The Diagram setter overwrites this with the assigned diagram's project.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get
			{
				return project;
			}
			set
			{
				project = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Padding DiagramPadding
		{
			get
			{
				return diagramPadding;
			}
			set
			{
				diagramPadding = value;
			}
		}

		/// <summary>
		/// Changing this recomputes the scrollbars and, through SetScrollbars, the centering
		/// padding right away.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CenterDiagram
		{
			get
			{
				return centerDiagram;
			}
			set
			{
				centerDiagram = value;
				SetScrollbars();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ScrollbarsVisible
		{
			get
			{
				return scrollbarsVisible;
			}
			set
			{
				scrollbarsVisible = value;
			}
		}

		/// <summary>
		/// Rebuilt on every paint from the scrollbar values.
		/// </summary>
		private Rectangle drawArea = new Rectangle();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle DrawArea
		{
			get
			{
				return drawArea;
			}
			set
			{
				drawArea = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RenderingQuality RenderingQuality
		{
			get
			{
				return renderingQuality;
			}
			set
			{
				renderingQuality = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool? AntiAliasing
		{
			get; set;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextContrast
		{
			get; set;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get; set;
		}

		/// <summary>
		/// Rebuilt on every paint; holds at most the hover element's style replacement.
		/// </summary>
		public Dictionary<IConcreteDiagramElement, DrawingModification> DrawingModifications => drawingModifications;

		private bool zoomInitialized = false;
		private float zoom = 1.0f;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				if (IsDisposed) return;
				// zoomInitialized stays false until a set happens after load, so the first
				// post-load set recomputes scaleZoom even when the value is unchanged. Example:
				// Zoom = 1 before load leaves scaleZoom alone; setting 1 again after load still
				// passes this check.
				if (this.zoom != value || !zoomInitialized)
				{
					this.zoom = value;

					if (isLoaded)
					{
						this.scaleZoom = zoom * scaleFactor;
						zoomInitialized = true;
					}

					this.SetScrollbars();
					this.OnZoomChanged(EventArgs.Empty);
				}
			}
		}

		public event EventHandler ZoomChanged;
		protected virtual void OnZoomChanged(EventArgs e)
		{
			ZoomChanged?.Invoke(this, e);
		}

		/// <summary>
		/// These read the keyboard modifier state at the moment they are called, not the state of
		/// the last event.
		/// </summary>
		public bool ControlPressed => (ModifierKeys & Keys.Control) != 0;
		public bool AltPressed => (ModifierKeys & Keys.Alt) != 0;
		public bool ShiftPressed => (ModifierKeys & Keys.Shift) != 0;

		private Padding diagramPadding = new Padding(0);
		private bool centerDiagram = false;
		private bool scrollbarsVisible = true;

		private RenderingQuality renderingQuality = RenderingQuality.Better;

		private Rectangle lastDiagramBounds;
		private int lastWindowWidth, lastWindowHeight;

		private Dictionary<IConcreteDiagramElement, DrawingModification> drawingModifications = new Dictionary<IConcreteDiagramElement, DrawingModification>();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<string, string> NewToOriginalIDs { get; set; }

		/// <summary>
		/// scaleZoom is zoom × scaleFactor and is the factor the scrollbar and centering arithmetic
		/// uses.
		/// </summary>
		private float scaleFactor = 1f, scaleZoom = 1f;

		// Mouse interaction
		private StyleSet styleSet;
		/// <summary>
		/// Hover style specific to the current hover element's type and stereotype, resolved in
		/// OnMouseMove; OnPaint falls back to generalHoverStyle when it is null.
		/// </summary>
		private ItemStyle hoverStyle;
		private ItemStyle generalHoverStyle;
		private ItemStyle pressedStyle;
		private ItemStyle generalPressedStyle;
		/// <summary>
		/// True when a press lands on no element or on the window; mouse moves then move the parent
		/// form instead of the simulation.
		/// </summary>
		private bool startDragging;
		/// <summary>
		/// Both in screen coordinates, captured on mouse down, so form dragging and element
		/// dragging work from deltas of Cursor.Position.
		/// </summary>
		private Point startWindowsLocation, startCursorPosition;
		private DiagramDrawer drawer;
		private IConcreteDiagramElement draggedElement;
		/// <summary>
		/// Bounds before the drag; restored on release when the element is not dropped on a
		/// container.
		/// </summary>
		private RectangleF draggedElementSavedBounds;
		private MouseButtons pressedMouseButtons = MouseButtons.None;

		public GuiSimulationControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The main element is fitted to the client size before the context is wired up, and the
		/// animation timer starts last so ticks see a completed setup.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ResizeMainElement();

			isLoaded = true;
			this.simulationContext.Form = ParentForm;
			this.simulationContext.TextBoxRequestedEventHandler += SimulationContext_TextBoxRequestedEventHandler;
			this.simulationContext.PerformActionEventHandler += SimulationContext_PerformActionEventHandler;
			animationTimer.Start();
		}

		/// <summary>
		/// Lets a simulated element trigger the same navigation a mouse release would.
		/// </summary>
		private void SimulationContext_PerformActionEventHandler(object sender, PerformActionEventArgs e)
		{
			if (e.Element != null)
				PerformClickAction(e.Element);
		}

		/// <summary>
		/// Keeps only Interaction flows with a referenced element whose FromItem is a Screen whose
		/// first associated diagram is the source of the shown clone, and whose ToItem is a Screen
		/// with at least one diagram. Both Uids compared are source Uids, which is why the clone's
		/// Uid goes through NewToOriginalIDs.
		/// </summary>
		private void BuildIndexes()
		{
			if (diagram == null || project == null) return;
			var allModelElementsInProject = project.GetAllModelElementsInProject();
			var flowsInProject = allModelElementsInProject.OfType<Flow>();
			var flowsForInteractions = flowsInProject.Where(x =>
			{
				if (x.InteractionType == InteractionType.Interaction && x.ReferencedElement != null)
				{
					Screen fromItem = x.FromItem as Screen;
					if (fromItem != null && fromItem.AssociatedDiagrams.Count > 0 && fromItem.AssociatedDiagrams[0].Uid == NewToOriginalIDs[diagram.Uid])
					{
						Screen toItem = x.ToItem as Screen;
						if (toItem != null)
							return toItem.AssociatedDiagrams.Count > 0;
					}
				}
				return false;
			});
			// Keyed by the referenced element's source Uid; several flows may share a key, but
			// ProcessClickInteraction uses only the first.
			simulationContext.MouseInteractions = flowsForInteractions.ToLookup(x => x.ReferencedElement.Uid, y => y);
			simulationContext.ContextMenus = Diagram.AllElements.OfType<ConcreteContextMenu>().ToList();

			// Runs on every diagram assignment, so each newly shown screen starts with its menus
			// closed and animations reset.
			this.InitializeSimulatedGui();
		}

		private void InitializeSimulatedGui()
		{
			// Reset the context menus status
			foreach (var contextMenu in simulationContext.ContextMenus)
			{
				// All context menus stay hidden until a right click reveals the one attached to
				// the pressed element.
				contextMenu.IsFilteredOut = true;
			}

			// Reset the menus (to avoid having opened menus)
			List<ConcreteMenu> allMenus = Diagram.AllElements.OfType<ConcreteMenu>().ToList();
			foreach (var menu in allMenus)
			{
				menu.OpenMenuItems.Clear();
			}

			// Initialize the elements
			List<IGuiAnimatedElement> animatableElements = Diagram.AllElements.OfType<IGuiAnimatedElement>().ToList();
			foreach (var animatedElement in animatableElements)
			{
				animatedElement.InitializeAnimation(simulationContext);
			}
		}

		/// <summary>
		/// The style set is chosen from the diagram, then the project, then StyleSet.Default;
		/// missing Hover or Pressed class styles fall back to the default style's alternate style.
		/// </summary>
		private void SetStyles()
		{
			if (diagram?.Project == null) return;
			styleSet = diagram.StyleSet ?? project.StyleSet ?? StyleSet.Default;
			this.generalHoverStyle = styleSet.GetStyleForClass("Hover", false) ?? styleSet.DefaultStyle.GetAlternateStyle();
			this.generalPressedStyle = styleSet.GetStyleForClass("Pressed", false) ?? styleSet.DefaultStyle.GetAlternateStyle();
		}

		/// <summary>
		/// The drawer is disposed and rebuilt on every paint because it wraps e.Graphics, which is
		/// only valid during this paint; the kept drawer is what GetRealLocation and
		/// InvalidateElement use afterwards.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Diagram != null)
			{
				this.drawingModifications.Clear();
				if (this.simulationContext.HoverElement != null)
				{
					IGuiSimulableElement simulableElement = this.simulationContext.HoverElement as IGuiSimulableElement;
					// Only elements that report SupportAutoHoverStyle get the hover style, and it
					// replaces the whole style of that one element.
					if (simulableElement != null && simulableElement.SupportAutoHoverStyle)
					{
						this.drawingModifications.Add(this.simulationContext.HoverElement, new DrawingModification { ReplacementStyle = this.hoverStyle ?? this.generalHoverStyle, ReplaceAll = true });
					}
				}

				// The scroll values become the draw origin, so scrolling shifts what the drawer
				// renders without moving any element.
				this.DrawArea = new Rectangle(horizontalScroll.Value, verticalScroll.Value, DiagramDrawer.MaximalDimension, DiagramDrawer.MaximalDimension);

				this.drawer?.Dispose();
				this.drawer = CreateDiagramDrawer(e);

				this.drawer.Draw(Diagram, e.ClipRectangle);

				// Draw focus rectangle
				if (this.simulationContext.FocusedElement is ConcreteDiagramElement focusedElement)
				{
					// The focus ring is drawn over the finished diagram, 10 units outside the
					// element's bounds with corner radius 10.
					this.drawer.DrawRoundRectangle(this.drawer.HighlightPen, DrawingUtils.InflateRectangle(focusedElement.Bounds, 10), 10);
				}
			}
		}

		/// <summary>
		/// Relationships are drawn behind elements, the same order OnMouseMove passes to
		/// GetElementAt, so what is drawn on top is what gets hit.
		/// </summary>
		private DiagramDrawer CreateDiagramDrawer(PaintEventArgs e)
		{
			var drawer = new DiagramDrawer(e.Graphics, Diagram, true, this.renderingQuality, this.AntiAliasing, this.DeviceDpi);
			drawer.TextContrast = this.TextContrast;
			drawer.TextRenderingHint = this.TextRenderingHint;
			drawer.DefaultSplitOnNaturalBreaks = Settings.Default.NaturalLineBreaks;
			drawer.IsGuiSimulation = true;
			drawer.DrawArea = this.DrawArea;
			drawer.Zoom = this.Zoom;
			drawer.RelationshipRenderingOrder = RelationshipRenderingOrder.BehindElements;
			drawer.DrawHopOnRelationshipIntersection = false;
			drawer.HighlightTrackedChanges = false;
			drawer.AllowSimplifiedRendering = false;
			if (drawingModifications != null && drawingModifications.Count > 0)
			{
				// The modifications are copied into the drawer's own collection, which is disposed
				// with the drawer on the next paint.
				foreach (var item in drawingModifications)
					drawer.DrawingModifications.Add(item.Key, item.Value);
			}
			drawer.HighlightEnabled = false;
			return drawer;
		}

		/// <summary>
		/// Padding is half the free space converted back to unscaled units. Example: width 825,
		/// diagram width 400, scaleZoom 1 gives (825 − 400) / 2 = 212 on the left and right; a
		/// diagram wider than the window gives negative padding.
		/// </summary>
		private void SetPaddingForCenteredDiagram(RectangleF minimumDiagramBounds)
		{
			int windowWidth = this.Width, windowHeight = this.Height;
			int paddingLeftRight = (int)((windowWidth - minimumDiagramBounds.Width * scaleZoom) / 2f / scaleZoom);
			int paddingUpDown = (int)((windowHeight - minimumDiagramBounds.Height * scaleZoom) / 2f / scaleZoom);

			this.diagramPadding = new Padding(paddingLeftRight, paddingUpDown, paddingLeftRight, paddingUpDown);
		}

		/// <summary>
		/// Scrollbars are recomputed before the main element is stretched to the new client size,
		/// then the control repaints.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			SetScrollbars();
			ResizeMainElement();
			Invalidate();
		}

		/// <summary>
		/// ratio converts device pixels to 96-DPI diagram units; at 144 DPI it is 0.667, so an
		/// 825-pixel client width becomes 550 units. Without a main element, all elements are
		/// shifted so the diagram's top-left lands on the origin, e.g. bounds starting at (40, 25)
		/// move by (−40, −25).
		/// </summary>
		private void ResizeMainElement()
		{
			if (mainElement != null)
			{
				var ratio = 96f / this.DeviceDpi;
				mainElement.Bounds = new RectangleF(mainElement.Bounds.X, mainElement.Bounds.Y, ClientSize.Width * ratio, ClientSize.Height * ratio);
				var moveCommand = new MoveDiagramToZeroCoordinatesCommand(new List<IConcreteDiagramElement>(1) { mainElement });
				moveCommand.Execute();
			}
			else if (diagram != null)
			{
				var bounds = diagram.GetBounds(false, true);
				int offsetX = -bounds.X, offsetY = -bounds.Y;
				var moveCommand = new MoveCommand(diagram.AllElements, offsetX, offsetY);
				moveCommand.Execute();
			}
		}

		/// <summary>
		/// Only the left button counts; the pressed element is taken from the current hover
		/// element, so the target is whatever OnMouseMove last found under the cursor.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (e.Button == MouseButtons.Left)
			{
				var realLocation = GetRealLocation(e.X, e.Y);

				// The previous pressed element's area is repainted before it is replaced so its
				// pressed look disappears.
				this.InvalidateElement(this.simulationContext.PressedElement);
				this.simulationContext.PressedElement = this.simulationContext.HoverElement;
				this.simulationContext.FocusedElement = this.simulationContext.PressedElement as IGuiSimulableElement;

				if (this.simulationContext.PressedElement != null)
				{
					var simulableElement = this.simulationContext.PressedElement as IGuiSimulableElement;
					if (simulableElement != null)
					{
						simulableElement.DoubleClick(this.simulationContext, realLocation, GetButton(e.Button));
						return;
					}
				}
			}
		}

		/// <summary>
		/// Any press hides the inline text box, ending text editing; the press target is the hover
		/// element, not a fresh hit test.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			var realLocation = GetRealLocation(e.X, e.Y);

			this.startCursorPosition = Cursor.Position;
			this.textBox.Visible = false;
			this.InvalidateElement(this.simulationContext.PressedElement);
			this.simulationContext.PressedElement = this.simulationContext.HoverElement;
			this.simulationContext.FocusedElement = this.simulationContext.PressedElement as IGuiSimulableElement;

			if (this.simulationContext.PressedElement != null)
			{
				var simulableElement = this.simulationContext.PressedElement as IGuiSimulableElement;
				simulableElement?.MouseDown(this.simulationContext, realLocation, GetButton(e.Button));

				// Only elements whose model object is an IUIObject marked Draggable are dragged;
				// their bounds are saved for a possible snap back.
				if (this.simulationContext.PressedElement.ModelElement is IUIObject uiElement && uiElement.Draggable)
				{
					this.draggedElement = this.simulationContext.PressedElement;
					this.draggedElementSavedBounds = this.simulationContext.PressedElement.Bounds;
				}

				// A right click shows only the context menus whose container is the pressed
				// element, placed around the click point; any other button hides every context
				// menu. A press on no element leaves menus as they are.
				if (e.Button == MouseButtons.Right)
				{
					foreach (ConcreteContextMenu menu in this.simulationContext.ContextMenus)
					{
						menu.IsFilteredOut = (menu.Container != this.simulationContext.PressedElement);
						this.PlaceContextMenu(menu, ((UIContextMenu)menu.ModelElement).Side, realLocation);
					}
				}
				else
				{
					foreach (ConcreteContextMenu menu in this.simulationContext.ContextMenus)
					{
						menu.IsFilteredOut = true;
					}
				}
			}

			// Pressing on empty space or on the window itself starts moving the whole form.
			if (this.simulationContext.PressedElement == null || this.simulationContext.PressedElement is ConcreteWindow)
			{
				startDragging = true;
				startWindowsLocation = ParentForm?.Location ?? Point.Empty;
			}
			else
			{
				startDragging = false;
			}

			Invalidate();
		}

		/// <summary>
		/// Spacing is 15 × the menu style's CapSize. Example for Top with CapSize 1, a 100×60 menu
		/// and point (200, 300): location (150, 225). A side other than the four handled leaves the
		/// location unchanged.
		/// </summary>
		private void PlaceContextMenu(ConcreteContextMenu contextMenu, Side side, Point realLocation)
		{
			var spacing = 15f * contextMenu.Style.CapSize;
			if(side == Side.Top)
			{
				contextMenu.Location = new PointF(realLocation.X - contextMenu.Width / 2.0f, realLocation.Y - contextMenu.Height - spacing);
			}else if(side == Side.Bottom)
			{
				contextMenu.Location = new PointF(realLocation.X - contextMenu.Width / 2.0f, realLocation.Y + spacing);
			}
			else if (side == Side.Right)
			{
				contextMenu.Location = new PointF(realLocation.X + spacing, realLocation.Y - contextMenu.Height / 2.0f);
			}
			else if (side == Side.Left)
			{
				contextMenu.Location = new PointF(realLocation.X - contextMenu.Width - spacing, realLocation.Y - contextMenu.Height / 2.0f);
			}
		}

		/// <summary>
		/// While the form is being dragged its new location is its start location plus the cursor's
		/// movement, e.g. form at (100, 100), cursor from (500, 400) to (520, 390) gives (120, 90);
		/// the early return skips all hover handling.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (startDragging)
			{
				((Form)this.ParentForm).Location = new Point(Cursor.Position.X - startCursorPosition.X + startWindowsLocation.X, Cursor.Position.Y - startCursorPosition.Y + startWindowsLocation.Y);
				return;
			}

			Point realLocation = this.GetRealLocation(e.X, e.Y);
			var elementAtCursor = this.Diagram.GetElementAt(realLocation, RelationshipRenderingOrder.BehindElements, true);

			if (elementAtCursor != null)
			{
				// With no button held the element under the cursor gets the move; with a button
				// held the pressed element does, even when the cursor is over another element.
				if (e.Button == MouseButtons.None)
				{
					var simulableElement = elementAtCursor as IGuiSimulableElement;
					if (simulableElement != null) simulableElement.MouseMove(this.simulationContext, realLocation, GetButton(e.Button));
				}
				else
				{
					var simulableElement = this.simulationContext.PressedElement as IGuiSimulableElement;
					if (simulableElement != null) simulableElement.MouseMove(this.simulationContext, realLocation, GetButton(e.Button));

					if (draggedElement != null)
					{
						// The dragged element is offset by the raw screen-cursor delta since the
						// press, applied to the saved bounds, and is brought to the front on every
						// move.
						var offSetPoint = new PointF(Cursor.Position.X - startCursorPosition.X, Cursor.Position.Y - startCursorPosition.Y);
						draggedElement.Bounds = DrawingUtils.OffsetRectangle(this.draggedElementSavedBounds, offSetPoint);
						(new OrderCommand(Diagram, new List<IConcreteDiagramElement>(1) { draggedElement }, OrderType.BringToFront)).Execute();
					}
					// Invalidate followed by Update repaints at once instead of waiting for the
					// message queue.
					base.Invalidate();
					base.Update();
				}
			}

			// On a hover change both the old and new elements' areas are repainted, and the hover
			// and pressed styles are looked up by model element type plus first stereotype name.
			if (elementAtCursor != this.simulationContext.HoverElement)
			{
				this.InvalidateElement(this.simulationContext.HoverElement);
				this.simulationContext.HoverElement = elementAtCursor;

				if (this.simulationContext.HoverElement == null)
				{
					this.hoverStyle = null;
					this.pressedStyle = null;
				}
				else
				{
					this.hoverStyle = styleSet.GetStyle(new StyleIdentifier("Hover", new StereotypedType(this.simulationContext.HoverElement.GetModelElementType(), this.simulationContext.HoverElement.Stereotypes.FirstOrDefault()?.Name)));
					this.pressedStyle = styleSet.GetStyle(new StyleIdentifier("Pressed", new StereotypedType(this.simulationContext.HoverElement.GetModelElementType(), this.simulationContext.HoverElement.Stereotypes.FirstOrDefault()?.Name)));
				}
				this.InvalidateElement(this.simulationContext.HoverElement);
				base.Update();
			}
		}

		/// <summary>
		/// Converts through the last drawer; before the first paint there is none and control
		/// coordinates are returned unchanged.
		/// </summary>
		public Point GetRealLocation(int x, int y)
		{
			if (drawer == null) return new Point(x, y);
			else return drawer.PointFromScreen(x, y);
		}

		/// <summary>
		/// The release goes to the element pressed on mouse down, which also receives the click
		/// action, so a press followed by a release elsewhere still triggers it.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Point realLocation = this.GetRealLocation(e.X, e.Y);
			if (this.simulationContext.PressedElement != null)
			{
				var simulableElement = this.simulationContext.PressedElement as IGuiSimulableElement;
				if (simulableElement != null) simulableElement.MouseUp(this.simulationContext, realLocation, GetButton(e.Button));

				PerformClickAction(this.simulationContext.PressedElement);

				Invalidate();
				this.simulationContext.PressedElement = null;
			}

			if (draggedElement != null)
			{
				// The dragged element is excluded from the hit test; dropping it on a container
				// reparents it at its dragged position, anywhere else it snaps back to its saved
				// bounds.
				var newContainertrySet = diagram.GetElementAt(realLocation, draggedElement, RelationshipRenderingOrder.BehindElements, true);
				if (newContainertrySet != null && newContainertrySet.IsContainer)
				{
					draggedElement.Container = newContainertrySet;
				}
				else
				{
					draggedElement.Bounds = draggedElementSavedBounds;
				}
			}

			startDragging = false;
			draggedElement = null;
		}

		/// <summary>
		/// The switch matches exact values, so combined buttons and the extra mouse buttons map to
		/// Other.
		/// </summary>
		private GuiSimulationMouseButton GetButton(MouseButtons button)
		{
			switch (button)
			{
				case MouseButtons.None:
					return GuiSimulationMouseButton.None;
				case MouseButtons.Left:
					return GuiSimulationMouseButton.Left;
				case MouseButtons.Right:
					return GuiSimulationMouseButton.Right;
				case MouseButtons.Middle:
					return GuiSimulationMouseButton.Middle;
			}
			return GuiSimulationMouseButton.Other;
		}

		/// <summary>
		/// Elements whose model Uid has no entry in NewToOriginalIDs have no click action.
		/// </summary>
		private void PerformClickAction(IConcreteDiagramElement pressedElement)
		{
			if (this.NewToOriginalIDs.ContainsKey(pressedElement?.ModelElement.Uid))
			{
				string realModelUid = this.NewToOriginalIDs[pressedElement?.ModelElement.Uid];
				
				ProcessClickInteraction(realModelUid);
			}
		}

		/// <summary>
		/// Looks up flows by source Uid and uses only the first flow and the target screen's first
		/// diagram.
		/// </summary>
		private void ProcessClickInteraction(string modelElementUid)
		{
			// Check if the pressed element has a navigation to another screen
			if (this.simulationContext.MouseInteractions.Contains(modelElementUid))
			{
				var interaction = this.simulationContext.MouseInteractions[modelElementUid].FirstOrDefault();
				var targetScreen = interaction.ToItem as Screen;
				if (targetScreen != null && targetScreen.AssociatedDiagrams.Count > 0)
				{
					var diagram = targetScreen.AssociatedDiagrams[0];
					// Full-screen flows replace the current screen and push it onto the back stack;
					// other modes open a modal SimulationForm that blocks until closed.
					if (interaction.NavigationMode == Core.DiagramItems.ScreenFlow.NavigationMode.FullScreen)
					{
						// Assigning Diagram here pushes the target onto viewStack, clones it and
						// resizes the form.
						this.Diagram = diagram;
					}
					else
					{
						// Open new form
						var simulationForm = new SimulationForm(diagram);
						simulationForm.StartPosition = FormStartPosition.CenterParent;
						simulationForm.ShowDialog(this);
					}
				}
			}
		}

		/// <summary>
		/// Indexes NewToOriginalIDs directly, without the ContainsKey check of the overload above.
		/// </summary>
		private void PerformClickAction(IModelElement pressedElement)
		{
			string realModelUid = this.NewToOriginalIDs[pressedElement.Uid];

			ProcessClickInteraction(realModelUid);
		}

		/// <summary>
		/// Repaints only the element's outline converted to screen coordinates; before the first
		/// paint there is no drawer and nothing is invalidated.
		/// </summary>
		private void InvalidateElement(IConcreteDiagramElement element)
		{
			if (drawer != null && drawArea != null && element != null) Invalidate(drawer.RectangleToScreen(element.OutlineBounds));
		}

		/// <summary>
		/// The scroll range is the union of content and outline bounds widened by the padding,
		/// always including the origin and at least the window size less padding. Example: right
		/// edge 900, scaleZoom 1, width 825 gives 900 + 100 &gt; 825, so the horizontal bar shows
		/// with Maximum 1000 and LargeChange 825.
		/// </summary>
		public void SetScrollbars()
		{
			if (!(Diagram != null && Width > 0 && Height > 0)) return;
			bool forceInvalidate = false;
			// Compared before lastWindowWidth and lastWindowHeight are overwritten below.
			bool newAreaChanged = lastWindowWidth != Width || lastWindowHeight != Height;
			var diagramPadding = this.diagramPadding;
			Rectangle minimumDiagramBounds = Diagram.GetBounds(false, true);
			Rectangle diagramBounds = Rectangle.Union(minimumDiagramBounds, Diagram.OutlineBounds);
			lastWindowWidth = Width;
			lastWindowHeight = Height;

			if (centerDiagram)
			{
				SetPaddingForCenteredDiagram(minimumDiagramBounds);
			}

			diagramBounds = Rectangle.FromLTRB(Math.Min(diagramBounds.Left - diagramPadding.Left, 0),
				Math.Min(diagramBounds.Top - diagramPadding.Top, 0),
				Math.Max(diagramBounds.Right + diagramPadding.Right, Width - diagramPadding.Horizontal),
				Math.Max(diagramBounds.Bottom + diagramPadding.Bottom, Height - diagramPadding.Vertical));

			if (pressedMouseButtons != MouseButtons.None)
			{
				diagramBounds = Rectangle.Union(diagramBounds, lastDiagramBounds);
				forceInvalidate = lastDiagramBounds != diagramBounds || lastDiagramBounds.IsEmpty;
				lastDiagramBounds = diagramBounds;
			}

			bool oldHorizontalVisible = horizontalScroll.Visible;
			bool oldVerticalVisible = verticalScroll.Visible;

			bool showHorizontal = diagramBounds.Right * scaleZoom + 100 > Width || diagramBounds.Left < 0;
			bool showVertical = diagramBounds.Bottom * scaleZoom + 100 > Height || diagramBounds.Top < 0;

			bottomPanel.Visible = showHorizontal && scrollbarsVisible;
			rightPanel.Visible = showVertical && scrollbarsVisible;

			horizontalScroll.Visible = showHorizontal && scrollbarsVisible;
			verticalScroll.Visible = showVertical && scrollbarsVisible;

			if (showHorizontal)
			{
				int oldDiagramScrollBarValue = horizontalScroll.Value;
				if (showVertical) this.horizontalScroll.Width = bottomPanel.Width - verticalScroll.Width;
				else this.horizontalScroll.Width = bottomPanel.Width;

				// Set the real horizontal scrollbar size and location
				horizontalScroll.Minimum = (int)(diagramBounds.Left * scaleZoom);
				horizontalScroll.Maximum = Math.Max((int)(diagramBounds.Right * scaleZoom) + 100, Width);
				horizontalScroll.LargeChange = Width;
				horizontalScroll.SmallChange = 30;

				// Keeps Value + LargeChange within Maximum so the view cannot scroll past the
				// content's end; in the example above Value is capped at 175.
				if (horizontalScroll.Value + horizontalScroll.LargeChange
					> horizontalScroll.Maximum)
					horizontalScroll.Value
						= Math.Min(Math.Max(horizontalScroll.Maximum - horizontalScroll.LargeChange, horizontalScroll.Minimum), horizontalScroll.Maximum);

				if (horizontalScroll.Value != oldDiagramScrollBarValue) InvalidateCanvas();
			}
			else
			{
				// A bar that has just been hidden is reset to zero so the draw origin goes back to
				// the left edge.
				if (oldHorizontalVisible != showHorizontal)
				{
					horizontalScroll.Value = 0;
					horizontalScroll.Maximum = 0;
					InvalidateCanvas();
				}
			}

			if (showVertical)
			{
				int oldDiagramScrollBarValue = verticalScroll.Value;

				// The vertical bar starts below the splitter while the splitter is visible.
				if (horizontalSplitter.Visible) this.verticalScroll.Top = horizontalSplitter.Bottom;
				else this.verticalScroll.Top = 0;

				// Set the real vertical scrollbar size and location
				verticalScroll.Minimum = (int)(diagramBounds.Top * scaleZoom);
				verticalScroll.Maximum
					= Math.Max((int)(diagramBounds.Bottom * scaleZoom) + 100, Height);
				verticalScroll.LargeChange = Height;
				verticalScroll.SmallChange = 30;

				if (verticalScroll.Value + verticalScroll.LargeChange
					> verticalScroll.Maximum)
					verticalScroll.Value
						= Math.Min(Math.Max(verticalScroll.Maximum - verticalScroll.LargeChange,
							verticalScroll.Minimum), verticalScroll.Maximum);

				if (verticalScroll.Value != oldDiagramScrollBarValue) InvalidateCanvas();
			}
			else
			{
				if (oldVerticalVisible != showVertical)
				{
					verticalScroll.Value = 0;
					verticalScroll.Maximum = 0;
					InvalidateCanvas();
				}
			}

			// Centering only repositions the view when the control's size changed or the range
			// grew, so user scrolling is otherwise kept.
			if (centerDiagram && (forceInvalidate || newAreaChanged))
			{
				horizontalScroll.Value = Math.Max(Math.Min((int)(minimumDiagramBounds.X * scaleZoom - diagramPadding.Left * scaleZoom), horizontalScroll.Maximum), horizontalScroll.Minimum);
				verticalScroll.Value = Math.Max(Math.Min((int)(minimumDiagramBounds.Y * scaleZoom - diagramPadding.Top * scaleZoom), verticalScroll.Maximum), verticalScroll.Minimum);
			}
		}

		/// <summary>
		/// Forces an immediate synchronous repaint of the whole control.
		/// </summary>
		private void InvalidateCanvas()
		{
			base.Invalidate();
			base.Update();
		}

		private void VerticalScroll_Scroll(object sender, ScrollEventArgs e)
		{
			InvalidateCanvas();
		}

		private void VerticalScroll_ValueChanged(object sender, EventArgs e)
		{
			InvalidateCanvas();
			Update();
		}

		private void HorizontalScroll_Scroll(object sender, ScrollEventArgs e)
		{
			InvalidateCanvas();
		}

		private void HorizontalScroll_ValueChanged(object sender, EventArgs e)
		{
			InvalidateCanvas();
			Update();
		}

		/// <summary>
		/// Clearing the hover element removes its highlight; the pressed element is left as it is.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.InvalidateElement(this.simulationContext.HoverElement);
			this.simulationContext.HoverElement = null;
		}

		/// <summary>
		/// The box is only set up again when hidden or requested for another element, so repeated
		/// requests from the same element keep the typed text and selection.
		/// </summary>
		private void SimulationContext_TextBoxRequestedEventHandler(object sender, SimulationTextBoxRequestedEventArgs e)
		{
			if (!this.textBox.Visible || this.simulationContext.FocusedElement != e.Element as IGuiSimulableElement)
			{
				this.simulationContext.FocusedElement = e.Element as IGuiSimulableElement;

				textBox.BorderStyle = BorderStyle.None;
				textBox.Multiline = true;
				textBox.Bounds = Rectangle.Round(e.TextBoxBounds);
				textBox.Text = e.Text;
				textBox.Font = e.Element.Style.NameStyle.Font;
				textBox.Visible = true;
				textBox.Focus();
				textBox.SelectAll();
			}
		}

		/// <summary>
		/// Every keystroke writes the text straight into the focused element's Name while the box
		/// is visible.
		/// </summary>
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (textBox.Visible && this.simulationContext.FocusedElement is IConcreteDiagramElement diagramElement)
			{
				diagramElement.Name = this.textBox.Text;
			}
		}

		/// <summary>
		/// Tab and Ctrl+Tab cycle focus, Space runs the focused element's default action and arrow
		/// keys go to its KeyDown; the key is still passed to the base handler afterwards.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Tab)
			{
				SelectNextElement();
			}
			else if (keyData == (Keys.Tab | Keys.Control))
			{
				SelectPreviousElement();
			}
			else if (keyData == Keys.Space && this.simulationContext.FocusedElement is IGuiSimulableElement simulableElement)
			{
				simulableElement.DoDefaultAction(simulationContext);
				base.Invalidate();
			}
			else if (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down)
			{
				this.simulationContext.FocusedElement?.KeyDown(simulationContext, keyData);
				base.Invalidate();
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// With nothing focused IndexOf gives −1, which becomes −2 and wraps to the last element.
		/// </summary>
		private void SelectPreviousElement()
		{
			var allSimulatedItems = this.diagram.AllElements.OfType<IGuiSimulableElement>().ToList();
			int currentElementIndex = allSimulatedItems.IndexOf(this.simulationContext.FocusedElement);
			currentElementIndex--;
			if (currentElementIndex < 0) currentElementIndex = allSimulatedItems.Count - 1;
			this.simulationContext.FocusedElement = allSimulatedItems[currentElementIndex];
			base.Invalidate();
		}

		/// <summary>
		/// With nothing focused IndexOf gives −1, which becomes 0, the first element.
		/// </summary>
		private void SelectNextElement()
		{
			var allSimulatedItems = this.diagram.AllElements.OfType<IGuiSimulableElement>().ToList();
			int currentElementIndex = allSimulatedItems.IndexOf(this.simulationContext.FocusedElement);
			currentElementIndex++;
			if (currentElementIndex >= allSimulatedItems.Count) currentElementIndex = 0;
			this.simulationContext.FocusedElement = allSimulatedItems[currentElementIndex];
			base.Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			this.simulationContext.FocusedElement?.KeyDown(simulationContext, e.KeyData);
			base.Invalidate();
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			this.simulationContext.FocusedElement?.KeyUp(simulationContext, e.KeyData);
			base.Invalidate();
		}

		/// <summary>
		/// The current diagram is popped and the previous one re-assigned; since it now equals the
		/// top, the setter does not push it again but does clone it afresh, resetting that screen.
		/// </summary>
		public void NavigateToPreviousView()
		{
			if (this.viewStack.Count > 1)
			{
				viewStack.Pop();
				this.Diagram = viewStack.Peek();
			}
		}

		/// <summary>
		/// Each animated element advances one step; a single repaint follows if any of them reports
		/// a change.
		/// </summary>
		private void AnimationTimer_Tick(object sender, EventArgs e)
		{
			bool needInvalidation = false;
			List<IGuiAnimatedElement> animatableElements = Diagram.AllElements.OfType<IGuiAnimatedElement>().ToList();
			foreach (var animatedElement in animatableElements)
			{
				if (animatedElement.Animate(simulationContext))
					needInvalidation = true;
			}

			if (needInvalidation)
				Invalidate();
		}

		/// <summary>
		/// Owns the animation timer, so disposing the control disposes the timer with it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		internal System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.PictureBox horizontalSplitter;
		private System.Windows.Forms.Panel bottomPanel;
		private ThemedVScrollBar verticalScroll;
		private ThemedHScrollBar horizontalScroll;
		private DoubleBufferedTextBox textBox;
		private System.Windows.Forms.Timer animationTimer;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the right panel with the splitter and vertical bar, the bottom panel with the
		/// horizontal bar, the hidden inline text box and the animation timer, which keeps the
		/// Windows Forms default interval of 100 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.verticalScroll = new ThemedVScrollBar();
			this.horizontalSplitter = new System.Windows.Forms.PictureBox();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.horizontalScroll = new ThemedHScrollBar();
			this.textBox = new DoubleBufferedTextBox();
			this.animationTimer = new System.Windows.Forms.Timer(this.components);
			this.rightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.horizontalSplitter)).BeginInit();
			this.bottomPanel.SuspendLayout();
			this.SuspendLayout();

			this.rightPanel.Controls.Add(this.verticalScroll);
			this.rightPanel.Controls.Add(this.horizontalSplitter);
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(808, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(17, 537);
			this.rightPanel.TabIndex = 7;

			this.verticalScroll.ArrowColor = System.Drawing.Color.Empty;
			this.verticalScroll.ArrowSize = 12;
			this.verticalScroll.BackColor = System.Drawing.SystemColors.Control;
			this.verticalScroll.ButtonSize = 20;
			this.verticalScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.verticalScroll.LargeChange = 10;
			this.verticalScroll.Location = new System.Drawing.Point(0, 10);
			this.verticalScroll.Maximum = 100;
			this.verticalScroll.Minimum = 0;
			this.verticalScroll.MinThumbSize = 20;
			this.verticalScroll.Name = "verticalScroll";
			this.verticalScroll.ScaleByDpi = true;
			this.verticalScroll.Size = new System.Drawing.Size(17, 527);
			this.verticalScroll.SmallChange = 1;
			this.verticalScroll.TabIndex = 3;
			this.verticalScroll.TabStop = false;
			this.verticalScroll.Text = "themedvScrollBar1";
			this.verticalScroll.ThumbBackgroundColor = System.Drawing.Color.Empty;
			this.verticalScroll.UseDefaultTheme = true;
			this.verticalScroll.UseSystemTheme = true;
			this.verticalScroll.Value = 0;
			this.verticalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalScroll_Scroll);
			this.verticalScroll.ValueChanged += new System.EventHandler(this.VerticalScroll_ValueChanged);

			this.horizontalSplitter.BackColor = System.Drawing.Color.Black;
			this.horizontalSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.horizontalSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.horizontalSplitter.Location = new System.Drawing.Point(0, 0);
			this.horizontalSplitter.Margin = new System.Windows.Forms.Padding(0);
			this.horizontalSplitter.Name = "horizontalSplitter";
			this.horizontalSplitter.Size = new System.Drawing.Size(17, 10);
			this.horizontalSplitter.TabIndex = 2;
			this.horizontalSplitter.TabStop = false;

			this.bottomPanel.Controls.Add(this.horizontalScroll);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 537);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(825, 17);
			this.bottomPanel.TabIndex = 6;

			this.horizontalScroll.ArrowColor = System.Drawing.Color.Empty;
			this.horizontalScroll.ArrowSize = 12;
			this.horizontalScroll.BackColor = System.Drawing.SystemColors.Control;
			this.horizontalScroll.ButtonSize = 20;
			this.horizontalScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.horizontalScroll.LargeChange = 10;
			this.horizontalScroll.Location = new System.Drawing.Point(0, 0);
			this.horizontalScroll.Maximum = 100;
			this.horizontalScroll.Minimum = 0;
			this.horizontalScroll.MinThumbSize = 20;
			this.horizontalScroll.Name = "horizontalScroll";
			this.horizontalScroll.ScaleByDpi = true;
			this.horizontalScroll.Size = new System.Drawing.Size(825, 17);
			this.horizontalScroll.SmallChange = 1;
			this.horizontalScroll.TabIndex = 0;
			this.horizontalScroll.TabStop = false;
			this.horizontalScroll.Text = "themedhScrollBar1";
			this.horizontalScroll.ThumbBackgroundColor = System.Drawing.Color.Empty;
			this.horizontalScroll.UseDefaultTheme = true;
			this.horizontalScroll.UseSystemTheme = true;
			this.horizontalScroll.Value = 0;
			this.horizontalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScroll_Scroll);
			this.horizontalScroll.ValueChanged += new System.EventHandler(this.HorizontalScroll_ValueChanged);

			this.textBox.AcceptsReturn = true;
			this.textBox.AcceptsTab = true;
			this.textBox.Location = new System.Drawing.Point(199, 204);
			this.textBox.MaxLength = 30000;
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(100, 23);
			this.textBox.TabIndex = 8;
			this.textBox.Visible = false;
			this.textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);

			this.animationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.rightPanel);
			this.Controls.Add(this.bottomPanel);
			this.DoubleBuffered = true;
			this.Name = "GuiSimulationControl";
			this.Size = new System.Drawing.Size(825, 554);
			this.rightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.horizontalSplitter)).EndInit();
			this.bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
