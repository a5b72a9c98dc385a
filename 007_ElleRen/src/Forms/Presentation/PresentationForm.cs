/*
 * Runs a full-screen slide show of the Slide diagrams in a project folder. The navigation methods
 * pick a slide, and ShowSlide renders it to a bitmap with every animated element hidden, then
 * plays the slide's transition. Ticks of animationTimer drive a chain of ProceedToNextAnimation,
 * StartNextAnimation, BuildAnimator and RunAnimation that reveals each animation's elements in
 * turn, re-rendering the slide as each one finishes. OnPaint layers the transition or the static
 * rendering with the current animator, then pen strokes, the fading pointer circle and the hover
 * highlight. Mouse, keyboard and a context menu all feed these same entry points, and pen strokes
 * are kept per slide in slideStrokes.
 */
using GarreTix;
using GarreTix.Common.Drawing;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Localization;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Presentation;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using Projet = ElleRen.Core.Projecting.Folder;
using ElleRen.Forms.Presentation.AnimationEffects;
using ElleRen.Forms.Presentation.TransitionEffects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.Presentation
{
    /// <summary>
    /// Full-screen, borderless presentation window that owns the slide list, the rendered bitmaps,
    /// the animation state machine and the drawing tools, all mutated on the UI thread by input
    /// handlers and two 20 ms timers.
    /// </summary>
    public class PresentationForm : Form, ILocalizable
    {
        /// <summary>
        /// Key under which the localizer looks up this form's strings; it is a fixed literal, not
        /// taken from the type name.
        /// </summary>
        public string LocalizedFormName
        {
            get
            {
                return @"PresentationForm";
            }
        }

        /// <summary>
        /// The most recently constructed presentation form, or null once that form has closed. It
        /// is kept hidden from designer serialization because it is runtime state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static PresentationForm? LastInstance { get; private set; }

        private BetterContextMenu contextMenu;
        private Item nextSlideMenuItem;
        private Item previousSlideMenuItem;
        private Item firstSlideMenuItem;
        private Item lastSlideMenuItem;
        private Item jumpToSlideMenuItem;
        private Item noneMenuItem;
        private Item pointerMenuItem;
        private Item penMenuItem;
        private Item blackPenMenuItem;
        private Item grayPenMenuItem;
        private Item whitePenMenuItem;
        private Item bluePenMenuItem;
        private Item redPenMenuItem;
        private Item greenPenMenuItem;
        private Item yellowPenMenuItem;
        private Item orangePenMenuItem;
        private Item purplePenMenuItem;
        /// <summary>
        /// Declared alongside the pen menu items but never assigned in InitializeContextMenu.
        /// </summary>
        private Item penMenuIte;
        private Item thinPenMenuItem;
        private Item normalPenMenuItem;
        private Item thickPenMenuItem;
        private Item veryThickPenMenuItem;
        private Item eraseAllStrokesMenuItem;
        private Item exitMenuItem;

        /// <summary>
        /// Folder whose Slide diagrams are being shown; set by Start.
        /// </summary>
        private Projet? presentation;
        public Projet? Presentation
        {
            get
            {
                return this.presentation;
            }
        }

        /// <summary>
        /// Slide at currentSlideIndex; null only before the first ShowSlide call.
        /// </summary>
        private Slide? currentSlide;
        private int currentSlideIndex;
        /// <summary>
        /// Full-client-size bitmap of the current slide with not-yet-animated elements left out. It
        /// is replaced each time an animation finishes, so already revealed elements become part of
        /// the static image.
        /// </summary>
        private Bitmap? currentSlideRendering;
        /// <summary>
        /// Rendering of the slide shown before the current one, kept as the source image for the
        /// transition animator and disposed on the next slide change.
        /// </summary>
        private Bitmap? previousSlideRendering;

        /// <summary>
        /// Taken by both OnPaint and animationTimer_Tick around reads and writes of the animator
        /// fields.
        /// </summary>
        private readonly object animationLock = new object();
        private List<Slide> slides = new List<Slide>();
        /// <summary>
        /// Strokes drawn on each slide, saved when leaving it and restored by SlideCompleted after
        /// that slide's animations have all run.
        /// </summary>
        private Dictionary<Slide, List<Stroke>> slideStrokes = new Dictionary<Slide, List<Stroke>>();
        /// <summary>
        /// Index of the slide whose bitmap currentSlideRendering holds. Starting at -1 guarantees
        /// that the first ShowSlide call renders, and a matching index makes later calls for the
        /// same slide do nothing.
        /// </summary>
        private int currentSlideRenderingIndex = -1;
        /// <summary>
        /// Elements still waiting to be revealed by an animation. They are excluded from
        /// currentSlideRendering and removed from this list one animation at a time.
        /// </summary>
        private List<IConcreteDiagramElement> hiddenElements = new List<IConcreteDiagramElement>();
        private TransitionEffectAnimator? currentTransitionAnimator;
        private Animator? currentAnimator;
        /// <summary>
        /// Position in currentSlide.Animations. It is -1 right after a slide change, and it equals
        /// Animations.Count once all animations have run, which is what lets a click or key move on
        /// to the next slide.
        /// </summary>
        private int currentAnimationIndex;
        /// <summary>
        /// True while the current animator is built but held until the next click or key. While it
        /// is set, RunAnimation returns early and the timer does not advance.
        /// </summary>
        private bool waitForKeyToContinue = false;
        /// <summary>
        /// Cache handed to BitmapRenderingUtils.RenderBitmap when painting currentSlideRendering;
        /// disposed whenever a new slide bitmap is built.
        /// </summary>
        private BitmapCache slideRenderingCache = new BitmapCache();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PresentationToolType CurrentTool
        {
            get
            {
                return this.currentTool;
            }
            // Setting the tool also updates the check marks of the None, Pen and Pointer menu
            // items, so the menu must already exist. No Eraser item exists, so choosing Eraser
            // leaves all three unchecked.
            set
            {
                this.currentTool = value;
                this.noneMenuItem.Checked = (this.currentTool == PresentationToolType.None);
                this.penMenuItem.Checked = (this.currentTool == PresentationToolType.Pen);
                this.pointerMenuItem.Checked = (this.currentTool == PresentationToolType.Pointer);
            }
        }

        private PresentationToolType currentTool = PresentationToolType.None;
        private List<Stroke> strokes = new List<Stroke>();
        /// <summary>
        /// Pen given to each new stroke. The pen menu handlers replace it with a new Pen rather
        /// than changing this one, carrying over either its color or its width.
        /// </summary>
        private Pen strokePen = new Pen(Color.Black, 1)
        {
            StartCap = LineCap.Round,
            EndCap = LineCap.Round,
            LineJoin = LineJoin.Round
        };

        /// <summary>
        /// Centre of the pointer circle in client coordinates; DrawPointer draws only when both
        /// coordinates are non-negative.
        /// </summary>
        private Point shownPoint;
        /// <summary>
        /// Time the pointer was last placed. PointTimer_Tick shrinks the circle according to how
        /// long ago this was.
        /// </summary>
        private DateTime shownPointDateTime;
        /// <summary>
        /// Current circle rectangle; it starts empty, so nothing is drawn until the first
        /// PointTimer_Tick sizes it.
        /// </summary>
        private Rectangle shownPointBounds;
        /// <summary>
        /// Clickable slide elements keyed by their on-screen rectangle; rebuilt by ShowSlide for
        /// every new slide.
        /// </summary>
        private Dictionary<Rectangle, IPresentationActiveElement> activeElements = new Dictionary<Rectangle, IPresentationActiveElement>();
        private IPresentationActiveElement? hoverElement;
        /// <summary>
        /// Screen rectangle of hoverElement; Rectangle.Empty when the mouse is over no active
        /// element.
        /// </summary>
        private Rectangle hoverElementBounds;

        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.Timer pointTimer;
        private DiagramNavigatorControl diagramNavigatorControl;
        private IContainer? components = null;

        /// <summary>
        /// Order matters: InitializeComponent creates the timers that Start may start through
        /// ShowSlide, and the form is sized to the primary screen before Start renders, so the
        /// first bitmap is built at the size set here. The context menu is built last; nothing
        /// before it touches the menu items.
        /// </summary>
        public PresentationForm(Projet presentation)
        {
            LastInstance = this;
            this.InitializeComponent();
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.Start(presentation);
            this.ApplyLocalization();
            this.InitializeContextMenu();
        }

        /// <summary>
        /// Builds the right-click menu with navigation, a Jump To Slide group, the tool choices
        /// with pen color and width sub-items, erase and exit. Item names are localization keys
        /// resolved through the form's localizer.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.contextMenu = new BetterContextMenu();
            this.contextMenu.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);
            this.nextSlideMenuItem = this.contextMenu.AddItem("NextSlide", this.NextSlideMenuItem_Click);
            this.previousSlideMenuItem = this.contextMenu.AddItem("PreviousSlide", this.PreviousSlideMenuItem_Click);
            this.contextMenu.AddItem(new SeparatorItem());
            this.firstSlideMenuItem = this.contextMenu.AddItem("FirstSlide", this.FirstSlideMenuItem_Click);
            this.lastSlideMenuItem = this.contextMenu.AddItem("LastSlide", this.LastSlideMenuItem_Click);
            this.contextMenu.AddItem(new SeparatorItem());
            this.jumpToSlideMenuItem = this.contextMenu.AddItem("JumpToSlide");
            // Placeholder child so the group opens as a submenu;
            // JumpToSlideMenuItem_DropDownOpening clears it and fills in real slides each time the
            // group opens.
            this.jumpToSlideMenuItem.AddItem("");
            this.jumpToSlideMenuItem.SubItemClick += this.JumpToSlideMenuItem_DropDownItemClicked;
            this.jumpToSlideMenuItem.GroupOpening += this.JumpToSlideMenuItem_DropDownOpening;
            this.contextMenu.AddItem(new SeparatorItem());
            this.noneMenuItem = this.contextMenu.AddItem("None", this.NoneMenuItem_Click);
            this.pointerMenuItem = this.contextMenu.AddItem("Pointer", this.PointerMenuItem_Click);
            this.penMenuItem = this.contextMenu.AddItem("Pen", this.PenMenuItem_Click);
            this.blackPenMenuItem = this.penMenuItem.AddItem("BlackPen", this.BlackPenMenuItem_Click);
            this.grayPenMenuItem = this.penMenuItem.AddItem("GrayPen", this.GrayPenMenuItem_Click);
            this.whitePenMenuItem = this.penMenuItem.AddItem("WhitePen", this.WhitePenMenuItem_Click);
            this.bluePenMenuItem = this.penMenuItem.AddItem("BluePen", this.BluePenMenuItem_Click);
            this.redPenMenuItem = this.penMenuItem.AddItem("RedPen", this.RedPenMenuItem_Click);
            this.greenPenMenuItem = this.penMenuItem.AddItem("GreenPen", this.GreenPenMenuItem_Click);
            this.yellowPenMenuItem = this.penMenuItem.AddItem("YellowPen", this.YellowPenMenuItem_Click);
            this.orangePenMenuItem = this.penMenuItem.AddItem("OrangePen", this.OrangePenMenuItem_Click);
            this.purplePenMenuItem = this.penMenuItem.AddItem("PurplePen", this.PurplePenMenuItem_Click);
            this.penMenuItem.AddItem(new SeparatorItem());
            this.thinPenMenuItem = this.penMenuItem.AddItem("ThinPen", this.ThinPenMenuItem_Click);
            this.normalPenMenuItem = this.penMenuItem.AddItem("NormalPen", this.NormalPenMenuItem_Click);
            this.thickPenMenuItem = this.penMenuItem.AddItem("ThickPen", this.ThickPenMenuItem_Click);
            this.veryThickPenMenuItem = this.penMenuItem.AddItem("VeryThickPen", this.VeryThickPenMenuItem_Click);
            this.eraseAllStrokesMenuItem = this.contextMenu.AddItem("EraseAllStrokes", this.EraseAllStrokesMenuItem_Click);
            this.contextMenu.AddItem(new SeparatorItem());
            this.exitMenuItem = this.contextMenu.AddItem("Exit", this.ExitMenuItem_Click);
        }

        #region Navigation

        /// <summary>
        /// Start already rendered slide 0, so this ShowFirstSlide call normally re-renders nothing,
        /// because currentSlideRenderingIndex already equals 0; it only saves the current strokes
        /// and repaints.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ShowFirstSlide();
        }

        /// <summary>
        /// Jumps to an arbitrary slide. The index is not range-checked, so an out-of-range value
        /// throws from the list indexer. Strokes on the slide being left are saved first.
        /// </summary>
        public void ShowSlide(int index)
        {
            this.SaveCurrentSlideState();
            this.currentSlideIndex = index;
            this.currentSlide = this.slides[index];
            this.ShowSlide();
            this.Invalidate();
        }
        
        /// <summary>
        /// Stores the working stroke list by reference under the slide being left. The indexer
        /// overwrites any list saved on an earlier visit, and ShowSlide then gives the next slide a
        /// fresh working list.
        /// </summary>
        private void SaveCurrentSlideState()
        {
            if (this.currentSlide != null)
            {
                if (!this.slideStrokes.ContainsKey(this.currentSlide)) this.slideStrokes.Add(this.currentSlide, new List<Stroke>());
                this.slideStrokes[this.currentSlide] = this.strokes;
            }
        }

        /// <summary>
        /// Needs at least one slide; with an empty list, slides[0] throws.
        /// </summary>
        public void ShowFirstSlide()
        {
            this.ShowSlide(0);
        }

        /// <summary>
        /// Clamps at the last slide. With 5 slides at index 4, the index becomes 5 and is reset to
        /// 4. ShowSlide then sees the rendering index already at 4 and does nothing, so there is no
        /// transition and no re-render.
        /// </summary>
        public void ShowNextSlide()
        {
            this.SaveCurrentSlideState();
            this.currentSlideIndex++;
            if (this.currentSlideIndex >= slides.Count)  this.currentSlideIndex = this.slides.Count - 1;
            this.currentSlide = this.slides[this.currentSlideIndex];
            this.ShowSlide();
            this.Invalidate();
        }

        public void ShowPreviousSlide()
        {
            this.SaveCurrentSlideState();
            this.currentSlideIndex--;
            // Clamps at the first slide: from index 0 the decrement gives -1, which is reset to 0.
            if (this.currentSlideIndex <= 0)  this.currentSlideIndex = 0;
            this.currentSlide = this.slides[this.currentSlideIndex];
            this.ShowSlide();
            this.Invalidate();
        }

        public void ShowLastSlide()
        {
            this.ShowSlide(this.slides.Count - 1);
        }

        /// <summary>
        /// Rebuilds everything tied to the slide only when currentSlideIndex differs from the index
        /// of the held rendering. Re-selecting the same slide therefore keeps its animation
        /// progress, strokes and bitmaps unchanged.
        /// </summary>
        private void ShowSlide()
        {
            if (this.currentSlideRenderingIndex != this.currentSlideIndex)
            {
                if (this.previousSlideRendering != null)
                {
                    previousSlideRendering.Dispose();
                    previousSlideRendering = null;
                }
                // A new working list, so the next slide starts without ink; the old list survives
                // in slideStrokes through SaveCurrentSlideState.
                this.strokes = new List<Stroke>();
                // The hidden elements must be computed before rendering, because GetSlideRendering
                // leaves them out of the bitmap.
                this.hiddenElements = this.GetHiddenElements(this.currentSlide);
                // The outgoing bitmap becomes the transition's starting image; for the very first
                // slide it is null.
                this.previousSlideRendering = this.currentSlideRendering;
                this.slideRenderingCache.Dispose();
                Tuple<Bitmap, DiagramDrawer> renderingAndDrawer = this.GetSlideRendering(this.ClientSize.Width, this.ClientSize.Height);
                DiagramDrawer drawer = renderingAndDrawer.Item2;
                this.currentSlideRendering = renderingAndDrawer.Item1;
                this.currentSlideRenderingIndex = this.currentSlideIndex;
                // Uses the drawer that produced the bitmap, so element bounds map to the same zoom
                // and screen position as the pixels.
                this.activeElements = this.GetActiveElements(this.currentSlide, drawer);
                this.currentAnimator = null;
                // -1 so that the first StartNextAnimation increment lands on animation 0.
                this.currentAnimationIndex = -1;
                this.currentTransitionAnimator = this.CreateTransitionAnimator(this.currentSlide.TransitionEffect);
                // With a transition, the timer plays it, and animations begin only once
                // animationTimer_Tick sees it completed. Without one, the first animation starts
                // immediately.
                if (this.currentTransitionAnimator != null)
                {
                    this.currentTransitionAnimator.Start(this.previousSlideRendering, this.currentSlideRendering);
                    this.animationTimer.Start();
                }
                else
                {
                    this.StartNextAnimation();
                }
            }
        }

        /// <summary>
        /// Maps each IPresentationActiveElement on the slide to its screen rectangle. ToDictionary
        /// throws if two such elements map to the same rectangle.
        /// </summary>
        private Dictionary<Rectangle, IPresentationActiveElement> GetActiveElements(Slide slide, DiagramDrawer drawer)
        {
            Dictionary<Rectangle, IPresentationActiveElement> result = slide.FindElements(x => x is IPresentationActiveElement).ToDictionary(x => drawer.RectangleToScreen(x.Bounds), y => (IPresentationActiveElement)y);
            return result;
        }

        /// <summary>
        /// Returns the first active element whose rectangle contains the point. On a miss,
        /// FirstOrDefault yields a default pair, giving a null element and Rectangle.Empty. Where
        /// rectangles overlap, the winner is whichever the dictionary enumerates first.
        /// </summary>
        private Tuple<IPresentationActiveElement?, Rectangle> GetActiveElementAt(Point screenLocation)
        {
            KeyValuePair<Rectangle, IPresentationActiveElement> first = this.activeElements.Where(x => x.Key.Contains(screenLocation)).FirstOrDefault();
            return new Tuple<IPresentationActiveElement?, Rectangle>(first.Value, first.Key);
        }

        /// <summary>
        /// Every element named by any animation on the slide, with duplicates kept if one element
        /// appears in several animations.
        /// </summary>
        private List<IConcreteDiagramElement> GetHiddenElements(Slide slide)
        {
            return slide.Animations.SelectMany(x => x.AnimatedElements).ToList();
        }

        /// <summary>
        /// Maps the slide's transition type to an animator instance. A null effect, or a type with
        /// no case here, yields null, and ShowSlide then skips straight to the slide's animations.
        /// </summary>
        private TransitionEffectAnimator? CreateTransitionAnimator(TransitionEffect? transitionEffect)
        {
            TransitionEffectAnimator? result = null;
            if (transitionEffect != null)
            {
                switch (transitionEffect.Type)
                {
                    case TransitionEffectType.Fade:
                        result = new FadeTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.ZoomIn:
                        result = new ZoomTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.DrawFromLeft:
                        result = new DrawFromLeftTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.DrawFromRight:
                        result = new DrawFromRightTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.DrawFromTop:
                        result = new DrawFromTopTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.DrawFromBottom:
                        result = new DrawFromBottomTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.CoverDown:
                        result = new CoverDownTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.CoverUp:
                        result = new CoverUpTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.CoverLeft:
                        result = new CoverLeftTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.CoverRight:
                        result = new CoverRightTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.PushDown:
                        result = new PushDownTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.PushUp:
                        result = new PushUpTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.PushLeft:
                        result = new PushLeftTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.PushRight:
                        result = new PushRightTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SpreadFromLeft:
                        result = new SpreadFromLeftTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SpreadFromRight:
                        result = new SpreadFromRightTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SpreadFromTop:
                        result = new SpreadFromTopTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SpreadFromBottom:
                        result = new SpreadFromBottomTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SplitHorizontally:
                        result = new SplitHorizontallyTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.SplitVertically:
                        result = new SplitVerticallyTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.Circle:
                        result = new CircleTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.Square:
                        result = new SquareTransitionEffectAnimator();
                        break;
                    case TransitionEffectType.Clock:
                        result = new ClockTransitionEffectAnimator();
                        break;
                }
            }
            if (result != null)
            {
                // Only reached when result is non-null, which requires transitionEffect to be
                // non-null, so the duration copy is safe from a null effect.
                result.DurationInMS = transitionEffect.DurationInMS;
            }
            return result;
        }

        #endregion

        #region UI interaction

        /// <summary>
        /// Paint order: the transition fills the window while it runs. Otherwise the static
        /// rendering is drawn with the running animator on top. Strokes, the pointer and the hover
        /// frame are drawn last, so they sit above the slide.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (this.animationLock)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                if (this.currentTransitionAnimator != null)
                {
                    this.currentTransitionAnimator.Draw(g, this.ClientRectangle);
                    // Clearing the animator after its final frame makes the next paint fall
                    // through to the static rendering, and lets animationTimer_Tick start the
                    // first animation.
                    if (this.currentTransitionAnimator.IsCompleted) this.currentTransitionAnimator = null;
                }
                else
                {
                    if (this.currentSlideRendering != null)
                    {
                        // The animator gets the full rendering area; RunAnimation already gave it
                        // the animated elements' own rectangle within that area.
                        Rectangle bounds = new Rectangle(0, 0, this.currentSlideRendering.Width, this.currentSlideRendering.Height);
                        BitmapRenderingUtils.RenderBitmap(g, this.currentSlideRendering, new Point(0, 0), this.slideRenderingCache);
                        if (this.currentAnimator != null)
                        {
                            this.currentAnimator.Draw(g, bounds);
                        }
                    }
                }
                this.DrawStrokes(g);
                if (this.CurrentTool == PresentationToolType.Pointer) this.DrawPointer(g);
                if (this.hoverElement != null)
                {
                    // A wide half-transparent white frame under a narrower half-transparent blue
                    // one, so the highlight stays visible on both dark and light slide content.
                    g.DrawRectangle(new Pen(Color.FromArgb(128, Color.White), 10), this.hoverElementBounds);
                    g.DrawRectangle(new Pen(Color.FromArgb(128, Color.DodgerBlue), 4), this.hoverElementBounds);
                }
            }
        }

        private void DrawStrokes(Graphics g)
        {
            foreach (Stroke stroke in this.strokes)
            {
                stroke.Draw(g);
            }
        }

        /// <summary>
        /// Draws the pointer only once PointTimer_Tick has given it a non-empty size. At the end of
        /// the fade the radius reaches 0 and the circle disappears.
        /// </summary>
        private void DrawPointer(Graphics g)
        {
            if (this.shownPoint.X >= 0 && this.shownPoint.Y >= 0)
            {
                if (this.shownPointBounds.Width > 0 && this.shownPointBounds.Height > 0)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddEllipse(this.shownPointBounds);
                    using (PathGradientBrush pathBrush = new PathGradientBrush(path))
                    {
                        // The gradient runs from a transparent centre to a white rim, and the
                        // white then black outlines keep the ring visible on any background.
                        pathBrush.CenterColor = Color.Transparent;
                        pathBrush.SurroundColors = new Color[] { Color.White };
                        g.FillEllipse(pathBrush, this.shownPointBounds);
                        g.DrawEllipse(new Pen(Color.White, 4), this.shownPointBounds);
                        g.DrawEllipse(new Pen(Color.Black, 2), this.shownPointBounds);
                    }
                }
            }
        }
        
        /// <summary>
        /// Renders just the given elements into a bitmap sized to their group bounds at the slide's
        /// fit-to-window zoom, and returns that bitmap with its rectangle in client coordinates.
        /// For example, a 1920x1080 window and a 1280x720 slide give zoom 1.5, so a 100x50 group,
        /// grown by 20 on each side, becomes a 210x135 bitmap.
        /// </summary>
        private Tuple<Bitmap, Rectangle, DiagramDrawer> GetElementsRendering(IList<IConcreteDiagramElement> elements, Rectangle slideBounds)
        {
            float hZoom = ((float)slideBounds.Width / (float)this.currentSlide.Size.Width);
            float vZoom = ((float)slideBounds.Height / (float)this.currentSlide.Size.Height);
            float zoom = Math.Min(hZoom, vZoom);
            RectangleF bounds = ElementGroup.GetGroupBounds(elements);
            bounds = bounds.InflateRectangle(20);
            bounds.X *= zoom;
            bounds.Y *= zoom;
            bounds.Width *= zoom;
            bounds.Height *= zoom;
            Rectangle resultBounds = Rectangle.Round(bounds);
            Bitmap result = new Bitmap(resultBounds.Width, resultBounds.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                using (DiagramDrawer drawer = new DiagramDrawer(g, false, 96))
                {
                    drawer.Diagram = this.currentSlide;
                    drawer.Zoom = zoom;
                    drawer.DrawArea = resultBounds;
                    drawer.ApplyDpi = false;
                    // Everything on the slide except the requested elements is registered with the
                    // same modification that GetSlideRendering applies to hidden elements, so the
                    // bitmap carries only the animated elements.
                    List<IConcreteDiagramElement> hiddenElements = new List<IConcreteDiagramElement>(this.currentSlide.AllElements);
                    foreach (IConcreteDiagramElement element in elements) hiddenElements.Remove(element);
                    drawer.AddDrawingModification(hiddenElements, new DrawingModification(true));
                    // Drawn into the bitmap's own origin while DrawArea keeps the client-space
                    // offset, so the returned rectangle says where the bitmap belongs on screen.
                    drawer.Draw(this.currentSlide, new Rectangle(0, 0, resultBounds.Width, resultBounds.Height));
                    return new Tuple<Bitmap, Rectangle, DiagramDrawer>(result, resultBounds, drawer);
                }
            }
        }

        /// <summary>
        /// Renders the whole current slide on white at the largest zoom that fits both dimensions,
        /// omitting hiddenElements. A 1920x1080 client and an 800x600 slide give hZoom 2.4 and
        /// vZoom 1.8; the smaller, 1.8, wins, so the slide fills the height. The drawer is returned
        /// so ShowSlide can map element bounds to the screen.
        /// </summary>
        private Tuple<Bitmap, DiagramDrawer> GetSlideRendering(int width, int height)
        {
            float hZoom = ((float)width / (float)this.currentSlide.Size.Width);
            float vZoom = ((float)height / (float)this.currentSlide.Size.Height);
            float zoom = Math.Min(hZoom, vZoom);
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                using (DiagramDrawer drawer = new DiagramDrawer(g, false, this.DeviceDpi))
                {
                    drawer.AddDrawingModification(this.hiddenElements, new DrawingModification(true));
                    drawer.Diagram = this.currentSlide;
                    drawer.ApplyDpi = false;
                    drawer.Zoom = zoom;
                    drawer.DrawArea = new Rectangle(0, 0, width, height);
                    drawer.Draw(this.currentSlide, new Rectangle(0, 0, width, height));
                    return new Tuple<Bitmap, DiagramDrawer>(result, drawer);
                }
            }
        }

        /// <summary>
        /// With the Pointer, Pen or Eraser tool, a left press only feeds that tool. With no tool,
        /// it triggers the hovered element's action and then advances the show. A held animation is
        /// released first, then pending animations are stepped through, and only after all of them
        /// the next slide is shown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.CurrentTool == PresentationToolType.Pointer)
                {
                    this.ShowPoint(e.Location, ToolUseStatus.Start);
                }
                else if (this.CurrentTool == PresentationToolType.Pen)
                {
                    this.DrawStroke(e.Location, ToolUseStatus.Start);
                }
                else if (this.CurrentTool == PresentationToolType.Eraser)
                {
                    this.Erase(e.Location, ToolUseStatus.Start);
                }
                else
                {
                    if (this.hoverElement != null)
                    {
                        this.StartElementAction(this.hoverElement, this.hoverElementBounds);
                    }
                    if (this.waitForKeyToContinue)
                    {
                        this.waitForKeyToContinue = false;
                        this.RunAnimation();
                    }
                    else if (this.currentSlide?.Animations != null && this.currentAnimationIndex < this.currentSlide.Animations.Count)
                    {
                        this.ProceedToNextAnimation();
                    }
                    else this.ShowNextSlide();
                }
            }
        }

        /// <summary>
        /// Only ConcretePresentationDiagramView elements have an action: the navigator control is
        /// placed exactly over the element and shows the diagram views of its model element. Other
        /// active elements are ignored.
        /// </summary>
        private void StartElementAction(IPresentationActiveElement element, Rectangle bounds)
        {
            ConcretePresentationDiagramView conrete = element as ConcretePresentationDiagramView;
            if (conrete != null)
            {
                this.diagramNavigatorControl.Bounds = bounds;
                this.diagramNavigatorControl.Show(conrete.ModelElement.DiagramViews);
            }
        }

        /// <summary>
        /// Invalidating the old hover rectangle before the lookup and the new one after it erases
        /// the previous highlight and draws the new one. With the left button held, the move is
        /// also fed to the current tool.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.Invalidate(this.hoverElementBounds);
            Tuple<IPresentationActiveElement?, Rectangle> hoverElementAndBounds = GetActiveElementAt(e.Location);
            this.hoverElement = hoverElementAndBounds.Item1;
            this.hoverElementBounds = hoverElementAndBounds.Item2;
            this.Invalidate(this.hoverElementBounds);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.CurrentTool == PresentationToolType.Pointer)
                {
                    this.ShowPoint(e.Location, ToolUseStatus.Move);
                }
                else if (this.CurrentTool == PresentationToolType.Pen)
                {
                    this.DrawStroke(e.Location, ToolUseStatus.Move);
                }
                else if (this.CurrentTool == PresentationToolType.Eraser)
                {
                    this.Erase(e.Location, ToolUseStatus.Move);
                }
                else
                {
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                if (this.CurrentTool == PresentationToolType.Pointer)
                {
                    this.ShowPoint(e.Location, ToolUseStatus.End);
                }
                else if (this.CurrentTool == PresentationToolType.Pen)
                {
                    this.DrawStroke(e.Location, ToolUseStatus.End);
                }
                else if (this.CurrentTool == PresentationToolType.Eraser)
                {
                    this.Erase(e.Location, ToolUseStatus.End);
                }
                else
                {
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The right button opens the context menu at the cursor on release, regardless of
                // the current tool.
                this.contextMenu.ShowMenu(this, e.Location, true, MenuDirection.LeftCenter, false);
            }
        }

        private void Erase(Point location, ToolUseStatus status)
        {

        }

        /// <summary>
        /// Start opens a new stroke with the current pen. Move and End append the point to the most
        /// recent stroke, and are ignored when no stroke exists yet on this slide.
        /// </summary>
        private void DrawStroke(Point location, ToolUseStatus status)
        {
            if (status == ToolUseStatus.Start)
            {
                Stroke stroke = new Stroke(this.strokePen);
                stroke.Points.Add(location);
                this.strokes.Add(stroke);
            }
            else if (status == ToolUseStatus.Move)
            {
                if (this.strokes.Count > 0)
                {
                    Stroke stroke = this.strokes.Last();
                    stroke.Points.Add(location);
                }
            }
            else if (status == ToolUseStatus.End)
            {
                if (this.strokes.Count > 0)
                {
                    Stroke stroke = this.strokes.Last();
                    stroke.Points.Add(location);
                }
            }
        }

        /// <summary>
        /// Each press or drag point restarts the fade at full size. The release is ignored, so the
        /// circle fades on its own timer rather than vanishing on mouse-up.
        /// </summary>
        private void ShowPoint(Point location, ToolUseStatus status)
        {
            if (status != ToolUseStatus.End)
            {
                this.shownPoint = location;
                this.shownPointDateTime = DateTime.Now;
                this.pointTimer.Start();
            }
        }

        /// <summary>
        /// Escape always closes the show. Any other key first releases a held animation or steps to
        /// the next pending one, whatever key it is. For example, Left pressed on a slide with
        /// animations still pending advances an animation instead of going back. Navigation keys
        /// act only once the slide's animations are exhausted.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else
            {
                if (this.waitForKeyToContinue)
                {
                    this.waitForKeyToContinue = false;
                    this.RunAnimation();
                }
                else if (this.currentSlide?.Animations != null && this.currentAnimationIndex < this.currentSlide.Animations.Count)
                {
                    this.ProceedToNextAnimation();
                }
                else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Space)
                {
                    this.ShowNextSlide();
                }
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
                {
                    this.ShowPreviousSlide();
                }
                else if (e.KeyCode == Keys.Home)
                {
                    this.ShowFirstSlide();
                }
                else if (e.KeyCode == Keys.End)
                {
                    this.ShowLastSlide();
                }
            }
        }

        #endregion

        #region Animation

        /// <summary>
        /// Runs every 20 ms while animating. It advances only when neither a transition nor an
        /// animator is still running and nothing is waiting for a click or key. Each tick forces a
        /// synchronous repaint through Invalidate plus Update, so frames keep pace with the timer.
        /// </summary>
        private void animationTimer_Tick(object sender, EventArgs e)
        {
            lock (this.animationLock)
            {
                if ((this.currentTransitionAnimator == null || this.currentTransitionAnimator.IsCompleted) &&
                    (this.currentAnimator == null || this.currentAnimator.IsCompleted) && !this.waitForKeyToContinue)
                {
                    this.ProceedToNextAnimation();
                }
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Finishes the current animation, if any. Its elements leave hiddenElements and the slide
        /// bitmap is rebuilt, so they are now part of the static image. Then it moves on.
        /// </summary>
        private void ProceedToNextAnimation()
        {
            if (this.currentAnimator != null)
            {
                foreach (IConcreteDiagramElement element in this.currentAnimator.Animation.AnimatedElements) this.hiddenElements.Remove(element);
                this.currentAnimator = null;
                this.currentSlideRendering?.Dispose();
                this.currentSlideRendering = null;
                this.currentSlideRendering = GetSlideRendering(this.ClientSize.Width, this.ClientSize.Height).Item1;
            }
            // Stopping here is undone by BuildAnimator, which restarts the timer when another
            // animation follows. When the slide is finished, the timer stays stopped.
            this.animationTimer.Stop();
            this.StartNextAnimation();
        }

        /// <summary>
        /// First lets a single-element active animation step to its next internal action, which
        /// keeps the same index and rebuilds the animator without resetting the actions. Only when
        /// there is no further action does it advance the index, either to build the next animation
        /// or to mark the slide complete.
        /// </summary>
        private void StartNextAnimation()
        {
            if (this.currentSlide != null && this.currentAnimationIndex >= 0 && this.currentAnimationIndex < this.currentSlide.Animations.Count)
            {
                //An animation group is currently being displayed, but currentAnimationIndex is pointing to the first element in the group, so no transition to next animation is
                //done, instead we try to start the next element in the group.
                IPresentationActiveElement? animatedElementAsActiveElement = this.currentSlide.Animations[this.currentAnimationIndex].AnimatedElements.SingleOrDefault() as IPresentationActiveElement;
                if (animatedElementAsActiveElement != null)
                {
                    bool elementJump = animatedElementAsActiveElement.JumpToNextAction();
                    if (elementJump)
                    {
                        this.BuildAnimator(false);
                        this.RunAnimation();
                        return;
                    }
                }
            }
            currentAnimationIndex++;
            // Reaching the end of the list leaves currentAnimationIndex equal to Animations.Count,
            // which the click and key handlers read as "no animations pending".
            if (currentAnimationIndex < this.currentSlide.Animations.Count)
            {
                this.BuildAnimator(true);
                this.RunAnimation();
            }
            else
            {
                this.SlideCompleted();
            }
        }

        /// <summary>
        /// Creates the animator for currentAnimationIndex and copies the animation's
        /// ContinueOnClick into waitForKeyToContinue. When set, RunAnimation does nothing until a
        /// click or key clears it. A fresh animation, passed true, also rewinds a single active
        /// element to its first action.
        /// </summary>
        private void BuildAnimator(bool resetInternalActions)
        {
            Animation animation = this.currentSlide.Animations[currentAnimationIndex];
            this.waitForKeyToContinue = animation.ContinueOnClick;
            // A type with no case in CreateAnimator leaves currentAnimator null. RunAnimation then
            // does nothing, and the next timer tick treats the animation as done and moves on.
            this.currentAnimator = this.CreateAnimator(animation);
            if (resetInternalActions)
            {
                IPresentationActiveElement? animatedElementAsActiveElement = animation.AnimatedElements.SingleOrDefault() as IPresentationActiveElement;
                if (animatedElementAsActiveElement != null)
                {
                    animatedElementAsActiveElement.JumpToFirstAction();
                }
            }
            if (!this.animationTimer.Enabled) this.animationTimer.Start();
        }

        /// <summary>
        /// Puts back the strokes saved for this slide on an earlier visit, replacing the working
        /// list. Saved ink therefore reappears only once every animation on the slide has run.
        /// </summary>
        private void SlideCompleted()
        {
            if (this.slideStrokes.ContainsKey(this.currentSlide))
            {
                this.strokes = this.slideStrokes[this.currentSlide];
            }
        }

        /// <summary>
        /// Starts the built animator with a bitmap of just its animated elements and their screen
        /// rectangle. It returns early while the animation is held for a click or key, or when
        /// there is no animator.
        /// </summary>
        private void RunAnimation()
        {
            if (this.waitForKeyToContinue || this.currentAnimator == null) return;
            Animation animation = this.currentAnimator.Animation;
            if (this.currentAnimator != null)
            {
                var elementsRendering = this.GetElementsRendering(animation.AnimatedElements, this.ClientRectangle);
                Bitmap bitmap = elementsRendering.Item1;
                Rectangle rectangle = elementsRendering.Item2;
                this.currentAnimator.Start(bitmap, rectangle, null);
            }
        }

        /// <summary>
        /// Chooses the animator class for an animation type. The Move cases pass a target point
        /// computed from the form's Bounds, along with two flags that MoveAnimator interprets. An
        /// unlisted type returns null.
        /// </summary>
        private Animator? CreateAnimator(Animation animation)
        {
            Animator? result = null;
            switch (animation.Type)
            {
                case AnimationType.Fade:
                    result = new FadeAnimator(animation);
                    break;
                case AnimationType.DrawFromLeft:
                    result = new DrawFromLeftAnimator(animation);
                    break;
                case AnimationType.DrawFromRight:
                    result = new DrawFromRightAnimator(animation);
                    break;
                case AnimationType.DrawFromTop:
                    result = new DrawFromTopAnimator(animation);
                    break;
                case AnimationType.DrawFromBottom:
                    result = new DrawFromBottomAnimator(animation);
                    break;
                case AnimationType.SpreadFromLeft:
                    result = new SpreadFromLeftAnimator(animation);
                    break;
                case AnimationType.SpreadFromRight:
                    result = new SpreadFromRightAnimator(animation);
                    break;
                case AnimationType.SpreadFromTop:
                    result = new SpreadFromTopAnimator(animation);
                    break;
                case AnimationType.SpreadFromBottom:
                    result = new SpreadFromBottomAnimator(animation);
                    break;
                case AnimationType.EjectFromLeft:
                    result = new EjectFromLeftAnimator(animation);
                    break;
                case AnimationType.EjectFromRight:
                    result = new EjectFromRightAnimator(animation);
                    break;
                case AnimationType.EjectFromTop:
                    result = new EjectFromTopAnimator(animation);
                    break;
                case AnimationType.EjectFromBottom:
                    result = new EjectFromBottomAnimator(animation);
                    break;
                case AnimationType.ZoomIn:
                    result = new ZoomInAnimator(animation);
                    break;
                case AnimationType.ZoomOut:
                    result = new ZoomOutAnimator(animation);
                    break;
                case AnimationType.Circle:
                    result = new CircleAnimator(animation);
                    break;
                case AnimationType.Square:
                    result = new CircleAnimator(animation);
                    break;
                case AnimationType.Clock:
                    result = new CircleAnimator(animation);
                    break;
                case AnimationType.MoveToCenter:
                    result = new MoveAnimator(animation, DrawingUtils.GetCenterOfRectangle(this.Bounds), false, false);
                    break;
                case AnimationType.MoveToCenterLeft:
                    result = new MoveAnimator(animation, new Point(this.Bounds.X, this.Bounds.Y), false, false);
                    break;
                case AnimationType.MoveToCenterRight:
                    result = new MoveAnimator(animation, new Point(this.Bounds.Right, this.Bounds.Y), false, false);
                    break;
                case AnimationType.MoveToCenterBottom:
                    result = new MoveAnimator(animation, new Point(this.Bounds.X, this.Bounds.Bottom), false, false);
                    break;
                case AnimationType.MoveToCenterBottomRight:
                    result = new MoveAnimator(animation, new Point(this.Bounds.Right, this.Bounds.Bottom), false, false);
                    break;
                case AnimationType.MoveToTopLeft:
                    result = new MoveAnimator(animation, new Point(0, 0), false, true);
                    break;
                case AnimationType.MoveToTopRight:
                    result = new MoveAnimator(animation, new Point(this.Bounds.Right, 0), false, true);
                    break;
                case AnimationType.MoveToTopBottom:
                    result = new MoveAnimator(animation, new Point(0, 0), true, false);
                    break;
                case AnimationType.MoveToBottomBottom:
                    result = new MoveAnimator(animation, new Point(0, this.Bounds.Bottom), true, false);
                    break;
            }
            return result;
        }
        #endregion

        #region Context menu interaction

        /// <summary>
        /// Looks up this form's localizer, localizes the form through it, and returns it to the
        /// caller.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeForm(this);
            return localizer;
        }

        private void NextSlideMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowNextSlide();
        }

        private void PreviousSlideMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowPreviousSlide();
        }

        private void FirstSlideMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowFirstSlide();
        }

        private void LastSlideMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowLastSlide();
        }

        private void NoneMenuItem_Click(object sender, EventArgs e)
        {
            this.CurrentTool = PresentationToolType.None;
        }

        private void PointerMenuItem_Click(object sender, EventArgs e)
        {
            this.CurrentTool = PresentationToolType.Pointer;
        }

        private void PenMenuItem_Click(object sender, EventArgs e)
        {
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the jump list on every opening as a window of at most 30 slides that starts 15
        /// before the current one. At index 40 of 50 slides, the list runs from 25 up to 50,
        /// exclusive, so 25 items. At index 5, it starts at 0 and shows slides 0 to 29.
        /// </summary>
        private void JumpToSlideMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            this.jumpToSlideMenuItem.ClearItems();
            const int elementsPerMenufType = 30;
            int halfElementsPerMenufType = (int)(elementsPerMenufType / 2);
            int minSlideIndexInMenuType = Math.Max(this.currentSlideIndex - halfElementsPerMenufType, 0);
            int maxSlideIndexInMenuType = Math.Min(minSlideIndexInMenuType + elementsPerMenufType, this.slides.Count);
            for (int i = minSlideIndexInMenuType; i < maxSlideIndexInMenuType; i++)
            {
                Slide slide = this.slides[i];
                Item rendererMenuItem = this.jumpToSlideMenuItem.AddItem(slide.Name);
                // The slide index is stored in Tag so the click handler can jump without searching
                // by name; names may repeat.
                rendererMenuItem.Tag = i;
            }
        }

        private void JumpToSlideMenuItem_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            // Reads back the index stored by JumpToSlideMenuItem_DropDownOpening.
            int index = (int)e.Item.Tag;
            this.ShowSlide(index);
        }

        /// <summary>
        /// Each color handler keeps the current width, rebuilds the pen with round caps and joins
        /// so strokes stay smooth, and switches to the Pen tool.
        /// </summary>
        private void BlackPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Black, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void GrayPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Gray, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void WhitePenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.White, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void BluePenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Blue, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void RedPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Red, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void GreenPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Green, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void YellowPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Yellow, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void OrangePenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Orange, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void PurplePenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(Color.Purple, this.strokePen.Width)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        /// <summary>
        /// Each width handler keeps the current color and sets the width: 1 for thin, 3 for normal,
        /// 10 for thick, 20 for very thick.
        /// </summary>
        private void ThinPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(this.strokePen.Color, 1)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void NormalPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(this.strokePen.Color, 3)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void ThickPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(this.strokePen.Color, 10)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        private void VeryThickPenMenuItem_Click(object sender, EventArgs e)
        {
            this.strokePen = new Pen(this.strokePen.Color, 20)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            this.CurrentTool = PresentationToolType.Pen;
        }

        /// <summary>
        /// Shrinks the pointer circle linearly from radius 100 to 0 over one second. At 0.25 s the
        /// radius is 75, and at 1 s or later ratio caps at 1, the radius is 0 and the timer stops.
        /// Both the old and new rectangles are invalidated, grown by 6 so the 4-pixel outline is
        /// repainted too.
        /// </summary>
        private void PointTimer_Tick(object sender, EventArgs e)
        {
            this.Invalidate(Rectangle.Inflate(this.shownPointBounds, 6, 6));
            double s = DateTime.Now.Subtract(this.shownPointDateTime).TotalMilliseconds / 1000.0;
            double ratio = Math.Min(s, 1);
            int radius = (int)((1.0 - ratio) * 100.0);
            this.shownPointBounds = Rectangle.Round(DrawingUtils.GetCircleBounds(this.shownPoint, radius));
            if (ratio == 1) this.pointTimer.Stop();
            this.Invalidate(Rectangle.Inflate(this.shownPointBounds, 6, 6));
            this.Update();
        }

        /// <summary>
        /// Clears only the working stroke list of the slide on screen, and only after the user
        /// confirms in a localized Yes/No box.
        /// </summary>
        private void EraseAllStrokesMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = Localizer.Instance.ShowLocalizedMessageBox("EraseAllStrokes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.strokes.Clear();
            }
        }

        #endregion

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Clears the static only if it still points here, so closing an older form does not
            // erase a newer form's registration.
            if (LastInstance == this)
            {
                LastInstance = null;
            }
        }

        /// <summary>
        /// Collects the folder's Slide diagrams in folder order and renders the first one. At least
        /// one slide is required, since ShowSlide(0) indexes the list directly.
        /// </summary>
        public void Start(Projet presentation)
        {
            this.presentation = presentation;
            this.slides = new List<Slide>(presentation.Diagrams.OfType<Slide>());
            this.ShowSlide(0);
        }

        /// <summary>
        /// The components container owns both timers, so disposing it stops and releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two 20 ms timers, adds the hidden navigator control, and sets up a
        /// borderless, maximized, double-buffered window. KeyPreview lets the form see keys before
        /// the navigator control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PresentationForm));
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.pointTimer = new System.Windows.Forms.Timer(this.components);
            this.diagramNavigatorControl = new DiagramNavigatorControl();
            this.SuspendLayout();
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 20;
            this.animationTimer.Tick += new EventHandler(this.animationTimer_Tick);
            // 
            // pointTimer
            // 
            this.pointTimer.Interval = 20;
            this.pointTimer.Tick += new EventHandler(this.PointTimer_Tick);
            // 
            // diagramNavigatorControl
            // 
            this.diagramNavigatorControl.Diagram = null;
            this.diagramNavigatorControl.Location = new Point(203, 124);
            this.diagramNavigatorControl.Name = "diagramNavigatorControl";
            this.diagramNavigatorControl.Size = new Size(407, 280);
            this.diagramNavigatorControl.TabIndex = 1;
            this.diagramNavigatorControl.Visible = false;
            // 
            // PresentationForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(815, 569);
            this.Controls.Add(this.diagramNavigatorControl);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "PresentationForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "PresentationForm";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
