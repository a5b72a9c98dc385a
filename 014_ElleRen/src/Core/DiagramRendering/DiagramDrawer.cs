/*
 * Draws a diagram onto an IGraphics surface and holds all the state that drawing reads: zoom and
 * dpi scaling, fonts and brushes, selection, hover and highlight targets, per-element
 * modifications and thumbnail caches. The main path is Draw(Diagram, Rectangle). It applies the
 * quality settings, works out the clip area and paints the background, then resolves relationship
 * crossings when hops are on. Each layer is then drawn in turn, and selected and hovered fields go
 * on top. Drawing a layer picks the elements touching the clip, orders them, skips hidden ones and
 * draws each with its selection decorations under and over it. Every item drawn is recorded in
 * drawnObjects, which each Draw of a whole diagram clears first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// Contains information and tools for drawing a DiagramItem.
	/// </summary>

	public partial class DiagramDrawer : IDisposable
	{
		/// <summary>
		/// Crossing points per relation, used to draw hops. When hops are on, Draw resolves this
		/// only while it is null and reuses it afterwards, so it keeps an old result until someone
		/// resets it through Intersections. When hops are off, Draw replaces it with an empty
		/// dictionary.
		/// </summary>
		Dictionary<ConcreteRelation, List<Intersection>> intersections;
		private IGraphics graphics;
		private int dpi;
		private bool? antiAliasing;
		private LayerDrawingMode layerDrawingMode;
		private bool preserveGraphicsSettings;
		private Diagram diagram;
		/// <summary>
		/// Seeded with a fresh random value by the dpi constructor. The list constructor leaves it
		/// at 0.
		/// </summary>
		private int randomnessNumber;
		private Rectangle drawArea;
		private IConcreteDiagramElement selectedElement;
		private IConcreteDiagramElement hoverElement;
		private DiagramNavigableField hoverField;
		private FieldHoverType hoverFieldHoverType;
		private bool doNotDisposeCache;
		private bool showMultipleUsageOfElement;
		private bool showAssociatedDiagrams;
		private bool showCreatorsAndParticipants;
		private RelationshipRenderingOrder relationshipRenderingOrder;
		private bool drawHopOnRelationshipIntersection;
		private bool isEditMode;
		private bool isGuiSimulation;
		private bool highlightEnabled;
		private IConcreteDiagramElement highlightElement;
		private PartType highlightPartType;
		private object highlightPart;
		private int highlightTextPosition;
		private int highlightTextLength;

		public Dictionary<ConcreteRelation, List<Intersection>> Intersections
		{
			get { return intersections; }
			set { intersections = value; }
		}

		public IGraphics Graphics
		{
			get { return graphics; }
			// Changing the surface recomputes scaling at once, so fonts and pens follow the new
			// target.
			private set
			{
				graphics = value;
				UpdateScaling();
			}
		}

		public int Dpi
		{
			get { return dpi; }
		}

		public float MinAllowedFontSize
		{
			get { return minAllowedFontSize; }
			set { minAllowedFontSize = value; }
		}

		public float LimitFontHeightForSimplifiedRendering
		{
			get { return limitFontHeightForSimplifiedRendering; }
			set { limitFontHeightForSimplifiedRendering = value; }
		}

		public bool AllowSimplifiedRendering
		{
			get { return allowSimplifiedRendering; }
			set { allowSimplifiedRendering = value; }
		}

		public bool DefaultSplitOnNaturalBreaks
		{
			get { return defaultSplitOnNaturalBreaks; }
			set { defaultSplitOnNaturalBreaks = value; }
		}

		public SelectionDrawingStrategy Strategy
		{
			get { return strategy; }
			set { strategy = value; }
		}

		public ElleRen.Core.Projecting.Settings.RenderingQuality RenderingQuality
		{
			get { return renderingQuality; }
			set { renderingQuality = value; }
		}

		public int TextContrast
		{
			get { return textContrast; }
			set { textContrast = value; }
		}

		public TextRenderingHint TextRenderingHint
		{
			get { return textRenderingHint; }
			set { textRenderingHint = value; }
		}

		public bool? AntiAliasing
		{
			get { return antiAliasing; }
			set { antiAliasing = value; }
		}

		public LayerDrawingMode LayerDrawingMode
		{
			get { return layerDrawingMode; }
			set { layerDrawingMode = value; }
		}

		public bool PreserveGraphicsSettings
		{
			get { return preserveGraphicsSettings; }
			set { preserveGraphicsSettings = value; }
		}

		public Diagram Diagram
		{
			get { return diagram; }
			set { diagram = value; }
		}

		public bool ApplyZoomToPens
		{
			get { return applyZoomToPens; }
			set { applyZoomToPens = value; }
		}

		public bool ShadeLineWithWidthLessThanOne
		{
			get { return shadeLineWithWidthLessThanOne; }
			set { shadeLineWithWidthLessThanOne = value; }
		}

		public int RandomnessNumber
		{
			get { return randomnessNumber; }
			set { randomnessNumber = value; }
		}

		public bool ApplyDpi
		{
			get { return applyDpi; }
			set { applyDpi = value; }
		}

		public float UnscaledZoom
		{
			get { return unscaledZoom; }
		}

		public float Zoom
		{
			get { return zoom; }
			// Stores the requested value as UnscaledZoom and derives Zoom from the dpi. For
			// example, with dpi 144 and applyDpi on, a value of 1.5 gives zoom 1.5 × 144 / 96 =
			// 2.25. ApplyDpi is only read here, so it must be set before Zoom to take effect.
			set
			{
				unscaledZoom = value;
				if (applyDpi)
				{
					zoom = unscaledZoom * (dpi / 96f);
				}
				else
				{
					zoom = unscaledZoom;
				}
				UpdateScaling();
			}
		}

		/// <summary>
		/// Sets the zoom of a printed page as given: the printer's graphics brings its own
		/// resolution, so the screen's dpi does not scale it.
		/// </summary>
		public void SetPrintZoom(float printZoom)
		{
			// Both fields get the same value, so UnscaledZoom equals Zoom whatever applyDpi says.
			unscaledZoom = printZoom;
			zoom = printZoom;
			UpdateScaling();
		}

		public float FontScale
		{
			get { return fontScale; }
		}

		public float FontMeasureScale
		{
			get { return fontMeasureScale; }
		}

		public Rectangle DrawArea
		{
			get { return drawArea; }
			set { drawArea = value; }
		}

		public Font NameFont
		{
			get { return nameFont; }
			set { nameFont = value; }
		}

		public Brush NameBrush
		{
			get { return nameBrush; }
			set { nameBrush = value; }
		}

		public Font StereotypeFont
		{
			get { return stereotypeFont; }
			set { stereotypeFont = value; }
		}

		public Brush StereotypeBrush
		{
			get { return stereotypeBrush; }
			set { stereotypeBrush = value; }
		}

		public Font AttributeFont
		{
			get { return attributeFont; }
			set { attributeFont = value; }
		}

		public Brush AttributeBrush
		{
			get { return attributeBrush; }
			set { attributeBrush = value; }
		}

		public Font OperationFont
		{
			get { return operationFont; }
			set { operationFont = value; }
		}

		public Brush OperationBrush
		{
			get { return operationBrush; }
			set { operationBrush = value; }
		}

		public bool FormatVirtualAsItalic { get; set; }

		public Font RelationshipFont
		{
			get { return relationshipFont; }
			set { relationshipFont = value; }
		}

		public Brush RelationshipBrush
		{
			get { return relationshipBrush; }
			set { relationshipBrush = value; }
		}

		/// <summary>
		/// These pens live on the current Strategy object, so setters write into that instance.
		/// Assigning a different Strategy later replaces all of them at once.
		/// </summary>
		public Pen SelectionOverPen
		{
			get { return strategy.SelectionOverPen; }
			set { strategy.SelectionOverPen = value; }
		}

		public Pen SelectionOverPen2
		{
			get { return strategy.SelectionOverPen2; }
			set { strategy.SelectionOverPen2 = value; }
		}

		public Pen SelectionUnderPen
		{
			get { return strategy.SelectionUnderPen; }
			set { strategy.SelectionUnderPen = value; }
		}

		public Pen HighlightPen
		{
			get { return strategy.HighlightPen; }
			set { strategy.HighlightPen = value; }
		}

		public Pen InputHighlightPen
		{
			get { return strategy.InputHighlightPen; }
			set { strategy.InputHighlightPen = value; }
		}

		public Pen OutputHighlightPen
		{
			get { return strategy.OutputHighlightPen; }
			set { strategy.OutputHighlightPen = value; }
		}

		public Pen FieldSelectionPen
		{
			get { return strategy.FieldSelectionPen; }
			set { strategy.FieldSelectionPen = value; }
		}

		public Pen PointSelectionPen
		{
			get { return strategy.PointSelectionPen; }
			set { strategy.PointSelectionPen = value; }
		}

		public Brush SelectionBrush
		{
			get { return strategy.LabelSelectionBrush; }
			set { strategy.LabelSelectionBrush = value; }
		}

		public Pen HoverPen
		{
			get { return strategy.HoverPen; }
			set { strategy.HoverPen = value; }
		}

		public Brush DragBrush
		{
			get { return strategy.DragBrush; }
			set { strategy.DragBrush = value; }
		}

		public IConcreteDiagramElement SelectedElement
		{
			get { return selectedElement; }
			set { selectedElement = value; }
		}

		public DiagramSelection Selection { get; set; }

		public IConcreteDiagramElement HoverElement
		{
			get { return hoverElement; }
			set { hoverElement = value; }
		}

		public ItemGrip HoverGrip
		{
			get { return hoverGrip; }
			set { hoverGrip = value; }
		}

		public DiagramNavigableField HoverField
		{
			get { return hoverField; }
			set { hoverField = value; }
		}

		public FieldHoverType HoverFieldHoverType
		{
			get { return hoverFieldHoverType; }
			set { hoverFieldHoverType = value; }
		}

		public bool DoNotDisposeCache
		{
			get { return doNotDisposeCache; }
			set { doNotDisposeCache = value; }
		}

		public Dictionary<Diagram, DateTime> DiagramCachedVersion
		{
			get { return diagramCachedVersion; }
			set { diagramCachedVersion = value; }
		}

		public Dictionary<Diagram, System.Drawing.Bitmap> DiagramThumbnailsCache
		{
			get { return diagramThumbnailsCache; }
			set { diagramThumbnailsCache = value; }
		}

		public bool ShowMultipleUsageOfElement
		{
			get { return showMultipleUsageOfElement; }
			set { showMultipleUsageOfElement = value; }
		}

		public bool ShowAssociatedDiagrams
		{
			get { return showAssociatedDiagrams; }
			set { showAssociatedDiagrams = value; }
		}

		public bool ShowCreatorsAndParticipants
		{
			get { return showCreatorsAndParticipants; }
			set { showCreatorsAndParticipants = value; }
		}

		public RelationshipRenderingOrder RelationshipRenderingOrder
		{
			get { return relationshipRenderingOrder; }
			set { relationshipRenderingOrder = value; }
		}

		public bool DrawHopOnRelationshipIntersection
		{
			get { return drawHopOnRelationshipIntersection; }
			set { drawHopOnRelationshipIntersection = value; }
		}

		public Dictionary<IConcreteDiagramElement, DrawingModification> DrawingModifications
		{
			get { return drawingModifications; }
		}

		public ReadOnlyCollection<IConcreteDiagramElement> DrawnObjects
		{
			// A read-only view over the live list, so it reflects the most recent Draw and changes
			// with the next one.
			get { return drawnObjects.AsReadOnly(); }
		}

		public List<Diagram> DrawnNestedDiagrams
		{
			get { return drawnNestedDiagrams; }
			set { drawnNestedDiagrams = value; }
		}

		public bool IsEditMode
		{
			get { return isEditMode; }
			set { isEditMode = value; }
		}

		public bool IsGuiSimulation
		{
			get { return isGuiSimulation; }
			set { isGuiSimulation = value; }
		}

		public HopDrawer HopDrawer
		{
			get { return hopDrawer; }
		}

		private object padlock = new object();

		/// <summary>
		/// Static, so it is shared by every drawer. Draw(Diagram, Rectangle) sets it before taking
		/// the lock and clears it after releasing it.
		/// </summary>
		public static bool Rendering { get; private set; } = false;

		/// <summary>
		/// Indicates whether calculated element dimensions (e.g. of an Activity) may be calculated during drawing.
		/// </summary>
		public bool AllowElementRecalculation { get; set; } = true;

		#region >--- Pens and brushes ---

		/// <summary>
		/// Alpha 128 of 255 makes these roughly half transparent, so the element stays visible
		/// beneath the 10-wide state outlines.
		/// </summary>
		private Brush textShadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black));
		private Pen addedStatePen = new Pen(Color.FromArgb(128, Color.Green), 10);
		private Pen changedStatePen = new Pen(Color.FromArgb(128, Color.Yellow), 10);
		private Pen removedStatePen = new Pen(Color.FromArgb(128, Color.Red), 10);
		/// <summary>
		/// The dash pattern of 1,1 alternates equal dashes and gaps scaled by the 10-unit width,
		/// giving a striped overlay.
		/// </summary>
		private Pen changeTrackingPen = new Pen(Color.FromArgb(128, Color.White), 10)
		{
			DashStyle = DashStyle.Custom,
			DashPattern = new float[]
		{
			1.0F, 1.0F
		}
		};
		private Pen highlightPen1 = new Pen(Color.FromArgb(100, Color.White), 3);
		private Pen highlightPen2 = new Pen(Color.DodgerBlue);


		#endregion


		private float minAllowedFontSize = 2F;
		private float limitFontHeightForSimplifiedRendering = 13F;
		private bool allowSimplifiedRendering = true;
		private bool defaultSplitOnNaturalBreaks = true;
		/// <summary>
		/// Selection pens and brushes come from this strategy through the delegating properties
		/// above.
		/// </summary>
		private SelectionDrawingStrategy strategy = SelectionDrawingStrategy.Default;
		private ElleRen.Core.Projecting.Settings.RenderingQuality renderingQuality = ElleRen.Core.Projecting.Settings.RenderingQuality.Best;
		private int textContrast = 4;
		private TextRenderingHint textRenderingHint = TextRenderingHint.ClearTypeGridFit;
		private bool applyZoomToPens = true;
		private bool shadeLineWithWidthLessThanOne = true;
		private bool applyDpi = true;
		private float unscaledZoom = 1.0F;
		private float zoom = 1.0F;
		private float fontScale = 1.0F;
		private float fontMeasureScale = 1.0F;
		private Font nameFont = SystemFonts.DefaultFont;
		private Brush nameBrush = Brushes.Black;
		private Font stereotypeFont = new Font(SystemFonts.DefaultFont, FontStyle.Italic);
		private Brush stereotypeBrush = Brushes.Black;
		private Font attributeFont = SystemFonts.DefaultFont;
		private Brush attributeBrush = Brushes.Black;
		private Font operationFont = SystemFonts.DefaultFont;
		private Brush operationBrush = Brushes.Black;
		public bool ShowObjectMarqueeForInvisibleObjects { get; set; } = true;
		private Font relationshipFont = SystemFonts.DefaultFont;
		private Brush relationshipBrush = Brushes.Black;
		private ItemGrip hoverGrip = ItemGrip.NoneGrip;
		private Dictionary<Diagram, DateTime> diagramCachedVersion = new Dictionary<Diagram, DateTime>();
		private Dictionary<Diagram, System.Drawing.Bitmap> diagramThumbnailsCache = new Dictionary<Diagram, System.Drawing.Bitmap>();
		public ISet<IConcreteDiagramElement> ExcludedElements { get; } = new HashSet<IConcreteDiagramElement>();
		private Dictionary<IConcreteDiagramElement, DrawingModification> drawingModifications = new Dictionary<IConcreteDiagramElement, DrawingModification>();
		private List<IConcreteDiagramElement> drawnObjects = new List<IConcreteDiagramElement>();
		private List<Diagram> drawnNestedDiagrams = new List<Diagram>();
		private HopDrawer hopDrawer = new HopDrawer();
		private bool highlightTrackedChanges = true;

		#region >--- Construction ---

		/// <summary>
		/// Creates a new DiagramDrawer associated with the given dpi.
		/// </summary>
		/// <param name="dpi"></param>

		public DiagramDrawer (int dpi)
		{
			// A new Random per drawer, so each instance gets its own value.
			randomnessNumber = (new Random()).Next();
			this.dpi = dpi;
		}

		/// <summary>
		/// Creates a new DiagramDrawer from the specified parameters.
		/// </summary>
		/// <param name="isEditMode"></param>
		public DiagramDrawer (bool isEditMode, int dpi) : this (dpi)
		{
			this.isEditMode = isEditMode;

			// A 1×1 bitmap gives a surface for measuring when there is no real drawing target.
			var image = new Bitmap (1, 1);
			Graphics = new GdiGraphics (System.Drawing.Graphics.FromImage (image));
		}

		/// <summary>
		/// Creates a new DiagramDrawer from the specified parameters.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="diagram"></param>
		/// <param name="isEditMode"></param>
		public DiagramDrawer (IGraphics graphics, Diagram diagram, bool isEditMode, ElleRen.Core.Projecting.Settings.RenderingQuality quality, bool? antiAliasing, int dpi) : this (dpi)
		{
			this.isEditMode = isEditMode;
			// The chained this(dpi) has already stored dpi, so the scaling that runs when Graphics
			// is set sees the right resolution.
			Graphics = graphics;                        
			this.Diagram = diagram;
			RenderingQuality = quality;
            AntiAliasing = antiAliasing;
		}

		public DiagramDrawer(System.Drawing.Graphics graphics, Diagram diagram, bool isEditMode, ElleRen.Core.Projecting.Settings.RenderingQuality quality, bool? antiAliasing, int dpi) : this(dpi)
		{
			this.isEditMode = isEditMode;
			Graphics = new GdiGraphics(graphics);
			this.Diagram = diagram;
			RenderingQuality = quality;
			AntiAliasing = antiAliasing;
		}

		public DiagramDrawer(System.Drawing.Graphics graphics, bool isEditMode, int dpi) : this(dpi)
        {
            this.isEditMode = isEditMode;
            Graphics = new GdiGraphics(graphics);
        }

        public DiagramDrawer(IGraphics graphics, bool isEditMode, int dpi) : this(dpi)
		{
			this.isEditMode = isEditMode;
			Graphics = graphics;
		}


		/// <summary>
		/// Create a new diagram drawer from just a list of DiagramItems.
		/// </summary>
		/// <param name="drawnObjects"></param>
		public DiagramDrawer(List<IConcreteDiagramElement> drawnObjects)
		{
			// This does not chain to the dpi constructor, so dpi stays 0, Graphics stays null and
			// randomnessNumber stays 0; Draw on a single item returns at once while Graphics is
			// null. The caller's list becomes the live drawnObjects, so a later diagram Draw
			// clears and refills that same list.
			this.drawnObjects = drawnObjects;
		}

		#endregion

		#region >--- Highlighting ---

		public bool HighlightEnabled
		{
			get { return highlightEnabled; }
			set { highlightEnabled = value; }
		}

		public IConcreteDiagramElement HighlightElement
		{
			get { return highlightElement; }
			set { highlightElement = value; }
		}

		public PartType HighlightPartType
		{
			get { return highlightPartType; }
			set { highlightPartType = value; }
		}

		public object HighlightPart
		{
			get { return highlightPart; }
			set { highlightPart = value; }
		}

		public int HighlightTextPosition
		{
			get { return highlightTextPosition; }
			set { highlightTextPosition = value; }
		}

		public int HighlightTextLength
		{
			get { return highlightTextLength; }
			set { highlightTextLength = value; }
		}

		#endregion

		#region >--- Measurement drawer ---

		/// <summary>
		/// Gets a DiagramDrawer intended only used for measurement. This drawer may be used
		/// by various objects while performing special calculations that may be unrelated to
		/// rendering processes. Example: Calculating the Outline of an Actor that renders itself
		/// differently depending on its zoom factor.
		/// </summary>
		public static DiagramDrawer MeasureDrawer => MeasureDrawerSet.Value;

		#endregion

		/// <summary>
		/// Determines whether tracked changes are highlighted on elements.
		/// </summary>
		public bool HighlightTrackedChanges
		{
			get { return highlightTrackedChanges; }
			set { highlightTrackedChanges = value; }
		}

		#region >--- ClipArea property ---
		/// <summary>
		/// The zoomed-in area of the drawing.
		/// </summary>
		public Rectangle ClipArea
		{
			// Set by each Draw(Diagram, Rectangle) to the clip it computed, and it keeps that
			// value after drawing ends.
			get; private set;
		}
		#endregion

		#region >--- Drawing ---
		/// <summary>
		/// Makes the diagram drawer draw the contents of a Diagram.
		/// </summary>
		/// <param name="diagram">
		/// The Diagram to draw.
		/// </param>
		public void Draw (Diagram diagram)
		{
			// The diagram argument is drawn but not stored in the Diagram property. Tracked-change
			// highlighting reads the property, so it must be set separately.
			drawnObjects.Clear();
			Draw (diagram, drawArea);
		}

		public void Draw(Diagram diagram, System.Drawing.Rectangle drawBounds)
		{
            Rendering = true;
			// The lock keeps two draws on the same drawer from interleaving their changes to
			// drawnObjects, the clip and the transform.
			lock (padlock) {
				drawnObjects.Clear();
				// Quality settings are reapplied on every draw, unless PreserveGraphicsSettings is
				// set.
				SetRenderingQuality();

				Rectangle clipArea;

				// Bounds equal to MaximalDimension in both axes count as a request for everything.
				// They are converted as they are and not cut to drawArea.
				if (drawBounds.Width == MaximalDimension &&
					drawBounds.Height == MaximalDimension)
				{
					clipArea = RectangleFromScreen(drawBounds);
				}
				else
				{
					// Otherwise the requested rectangle is cut to its overlap with drawArea's size
					// placed at the origin, both converted first. With no overlap at all,
					// Intersect leaves Rectangle.Empty.
					var requestedBounds = RectangleFromScreen(drawBounds);
					var allowedBounds = RectangleFromScreen(new Rectangle(0, 0, drawArea.Width, drawArea.Height));
					allowedBounds.Intersect(requestedBounds);

					// A drawArea or a request wider than 500000 drops the intersection and uses
					// MaximalBounds instead.
					if (drawArea.Width > 500000 || requestedBounds.Width > 500000)
					{
						allowedBounds = MaximalBounds;
					}

					clipArea = allowedBounds;
				}

				ClipArea = clipArea;

				// The background goes first so every layer paints over it.
				diagram.DrawBackground(this);

				if (drawHopOnRelationshipIntersection)
				{
					if (intersections == null) {
						var intersectionResolver = new IntersectionResolver(diagram);
						this.intersections = intersectionResolver.Resolve();
					}
				}
				else
				{
					this.intersections = new Dictionary<ConcreteRelation, List<Intersection>>();
				}

				// Layers are drawn in collection order, so later layers cover earlier ones. A
				// hidden layer is drawn only in DrawHidden mode.
				foreach (DiagramLayer layer in diagram.Layers)
				{
					if (layer.Visible ||
						layerDrawingMode == LayerDrawingMode.DrawHidden)
					{
						Draw(layer, clipArea);
					}
				}

				// Field selections and the hovered field come after all layers so nothing covers
				// them.
				DrawSelectedFields();

				if (hoverField != null)
				{
					// The field's coordinates belong to its parent, so the parent's transform is
					// installed for this step. The saved matrix is put back afterwards so later
					// drawing is not shifted.
					Matrix matrix = this.Graphics.Transform;
					this.Graphics.Transform = hoverField.Parent.GetTransformMatrix(this);

					// The exact outline is used when the field has one; otherwise the field's
					// rectangular bounds are outlined.
					if (hoverField.ConcreteField != null && hoverField.ConcreteField.ExactOutline != null)
					{
						DrawHoverField(hoverField.ConcreteField);
					}
					else
					{
						DrawHoverField(hoverField.Bounds);
					}

					this.Graphics.Transform = matrix;
				}
			}

			Rendering = false;
		}

		/// <summary>
		/// Draws a particular layer.
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="clipArea"></param>
		public void Draw (DiagramLayer layer, Rectangle clipArea)
		{
			// Only elements touching the clip are fetched. AllowElementRecalculation decides
			// whether their dimensions may be recomputed during the query.
			IList<IConcreteDiagramElement> items = layer.GetElementsIntersecting(clipArea, AllowElementRecalculation);

			if (relationshipRenderingOrder == RelationshipRenderingOrder.AlwaysOnTop)
			{
				// OrderBy puts false before true, so non-relations come first and relations last,
				// drawing on top. The stable ThenBy keeps OrderIndex order within each group. With
				// any other setting the list keeps the layer's order.
				items = items
					.OrderBy(x => x is ConcreteRelation)
					.ThenBy(x => x.OrderIndex)
					.ToList();
			}
			else if (relationshipRenderingOrder == RelationshipRenderingOrder.AlwaysOnBackground)
			{
				items = items
					.OrderByDescending(x => x is ConcreteRelation)
					.ThenBy(x => x.OrderIndex)
					.ToList();
			}

			foreach (IConcreteDiagramElement item in items)
			{
				// Null, excluded and filtered-out elements are skipped before any geometry is
				// checked.
				if (item != null && !ExcludedElements.Contains(item) && !item.IsFilteredOut)
				{
					if (drawingModifications.ContainsKey(item) &&
						drawingModifications[item].Hidden)
					{
						// We've been explicitly instructed to hide it.
					}
					else
					{
						// The outline is widened by the shadow so an item just outside the clip
						// whose shadow reaches in is still drawn. For example, ShadowRadius 4 and
						// ShadowSize.Width 3 give (int)(4 + 3 + 1) = 8 on each side. Only the
						// shadow width is counted. An item without a style gets a padding of 1.
						int dropShadowPadding = 1;
						if (item.Style != null)
						{
							dropShadowPadding = (int)(item.Style.ShadowRadius + item.Style.ShadowSize.Width + 1);
						}

						if (clipArea.IntersectsWith(DrawingUtils.InflateRectangle(Rectangle.Round(item.OutlineBounds), dropShadowPadding)))
						{
							// The clip is saved and restored around each item, so a clip one item
							// sets does not cut off the next.
							Region priorClip = graphics.Clip;
							Draw(layer, item);
							graphics.Clip = priorClip;
						}
					}
				}
			}
		}

		private void SetRenderingQuality()
		{
			// Returning here also skips the AntiAliasing override and the text contrast below,
			// leaving the surface exactly as the caller set it.
			if (preserveGraphicsSettings)
			{
				return;
			}

			switch (RenderingQuality)
			{
				case Projecting.Settings.RenderingQuality.Draft:
					Graphics.SmoothingMode = SmoothingMode.HighSpeed;
					Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
					Graphics.CompositingQuality = CompositingQuality.HighSpeed;
					Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
					// Draft turns applyZoomToPens off for good on this drawer. Switching to Normal
					// or Best later does not turn it back on.
					applyZoomToPens = false;
					break;
				case Projecting.Settings.RenderingQuality.Normal:
					Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
					Graphics.CompositingQuality = CompositingQuality.HighSpeed;
					Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					Graphics.InterpolationMode = InterpolationMode.Bilinear;
					break;
				case Projecting.Settings.RenderingQuality.Best:
					Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
					Graphics.CompositingQuality = CompositingQuality.HighSpeed;
					Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					break;
			}

			// A nonzero hint (0 is SystemDefault) overrides the one the quality case chose. The
			// last statement of this method also assigns TextRenderingHint without a condition, so
			// the property's hint is always the one left on the surface.
			if (this.TextRenderingHint != 0)
			{
				Graphics.TextRenderingHint = textRenderingHint;
			}

            // A null value keeps the smoothing the quality case chose. True or false overrides it
            // for every quality.
            if (AntiAliasing.HasValue)
            {
                if (AntiAliasing.Value)
                {
                    Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }
                else
                {
                    Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                }
            }
            // The contrast is capped at 12, so a setting of 20 becomes 12, while the default of 4
            // passes through unchanged.
            Graphics.TextContrast = Math.Min(TextContrast, 12);
			Graphics.TextRenderingHint = TextRenderingHint;
		}

		/// <summary>
		/// Draws an individual Item.
		/// </summary>
		/// <param name="item">The Item to be drawn.</param>
		public void Draw (DiagramLayer layer, IConcreteDiagramElement item)
		{
			// Nothing can be drawn without a surface, so the item is skipped silently and is not
			// recorded as drawn.
			if (Graphics == null)
			{
				// An attempt to draw something before Graphics is initialized.
				return;
			}

			if (item == null)
			{
				// An attempt to draw something that doesn't exist.
				return;
			}

			if (item.IsFilteredOut)
			{
				// Item tree filtering is in use to in order to only show certain items.
				return;
			}

			// Both tests compare references, so only the very instance held in SelectedElement or
			// HoverElement counts.
			bool isSelected = (selectedElement == item);
			bool isHovering = (hoverElement == item);

			DrawingParameters p = CreateParameters(isHovering, isSelected);

			// Any per-element modification rides along in the parameters, so the item's own Draw
			// can apply it.
			if (drawingModifications.TryGetValue (item, out DrawingModification modification))
			{
				p.DrawingModification = modification;
			}
			
			// The change highlight is painted before the item, so the item draws over it. It needs
			// edit mode, a Diagram property set, change tracking on the project and
			// HighlightTrackedChanges.
			if (isEditMode && diagram != null && diagram.Project.TrackedChanges && highlightTrackedChanges)
			{
				DrawChangeTrackingHighlight(item, p);
			}

			// The creator label is drawn before the size check below, so it still appears for an
			// element with zero width or height.
			if (isEditMode && showCreatorsAndParticipants)
			{
				this.DrawCreatorLabel(item);
			}

			// Seems a bit hacky checking for the width and height, but we want to skip
			// the object completely if it's empty. For example: Relationships do not
			// actually have any specific size.
			if (item.OutlineBounds.Width != 0 && item.OutlineBounds.Height != 0)
			{
				// Under-decorations go first so the item covers them, and over-decorations go last
				// so they cover the item. Only items with nonzero width and height reach this
				// block, so only they are added to drawnObjects.
				DrawSelectionsUnder (item, isSelected, isHovering);
				SetSimplifiedRendering (item, p);
				item.Draw (this, p);
				DrawSelectionsOver (item, isSelected, isHovering);

				drawnObjects.Add (item);
			}
		}
		#endregion
	}
}
