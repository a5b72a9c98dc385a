using IO = System.IO;

using System;

using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// A numbered target area drawn on the diagram that the user picks by pressing one of its two
    /// shortcut key combinations.
    /// </summary>
    public class SmartLocation
    {
        /// <summary>
        /// The brushes and pens are static and shared by every instance, so they must not be
        /// disposed or changed by one location.
        /// </summary>
        protected static Pen pen = new Pen(Color.FromArgb(150, Color.White), 4);
        protected static Pen pen2 = new Pen(Color.FromArgb(200, Color.DodgerBlue), 2);
        protected static Brush backBrush = new SolidBrush(Color.FromArgb(200, Color.Black));
        protected static Brush textBrush = new SolidBrush(Color.FromArgb(200, Color.DodgerBlue));

        #region Fields
        int index;
        Keys shortcutKeys;
        Keys shortcutKeys2;
        RectangleF bounds;
        RectangleF? targetBounds;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the index of the smart location.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the shortcut keys.
        /// </summary>
        /// <value>
        /// The shortcut keys.
        /// </value>
        public Keys ShortcutKeys
        {
            get { return shortcutKeys; }
            set { shortcutKeys = value; }
        }

        /// <summary>
        /// Gets or sets the second shortcut keys.
        /// </summary>
        /// <value>
        /// The shortcut keys2.
        /// </value>
        public Keys ShortcutKeys2
        {
            get { return shortcutKeys2; }
            set { shortcutKeys2 = value; }
        }

        /// <summary>
        /// Gets or sets the bounds of the smart location.
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Where an element created at this location is placed; the location's own bounds unless set.
        /// </summary>
        public RectangleF TargetBounds
        {
            get { return targetBounds ?? bounds; }
            set { targetBounds = value; }
        }

        /// <summary>
        /// The element (a container, or a relation with an open end) that an element created here
        /// is added to; null for a free place.
        /// </summary>
        public IConcreteDiagramElement Target { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SmartLocation" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="shortcutKeys">The shortcut keys.</param>
        public SmartLocation(int index, RectangleF bounds, Keys shortcutKeys)
        {
            this.index = index;
            this.bounds = bounds;
            this.shortcutKeys = shortcutKeys;
            // With a single shortcut, the second key is set to the same value, so EvaluateKey
            // matches only that one combination.
            this.shortcutKeys2 = shortcutKeys;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartLocation"/> class with two alternative shortcut keys.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="shortcutKeys">The shortcut keys.</param>
        /// <param name="shortcutKeys2">The second shortcut keys.</param>
        public SmartLocation(int index, RectangleF bounds, Keys shortcutKeys, Keys shortcutKeys2)
        {
            this.index = index;
            this.bounds = bounds;
            this.shortcutKeys = shortcutKeys;
            this.shortcutKeys2 = shortcutKeys2;
        }
        #endregion

        #region Drawing
        public virtual void Draw(DiagramDrawer drawer)
        {
            Draw(drawer, true);
        }

        /// <summary>
        /// Without showIndex the place is drawn without its number (a second place over the same
        /// spot, such as the inverse of a connection, shows it).
        /// </summary>
        public virtual void Draw(DiagramDrawer drawer, bool showIndex)
        {
            // Drawing the wide pale outline 5 units inside the bounds and then the thin blue
            // outline on the bounds gives a two-tone border.
            drawer.DrawRoundRectangle(pen, DrawingUtils.InflateRectangle(bounds, -5), 5);

            drawer.DrawRoundRectangle(pen2, Bounds, 5);

            // Centres a 40 by 60 box in the bounds; for a 100 by 80 area at (0,0) it sits at
            // (30,10). Smaller bounds give negative offsets, so the box overflows.
            RectangleF valueRect = new RectangleF(Bounds.X + (Bounds.Width - 40) / 2f, Bounds.Y + (Bounds.Height - 60) / 2, 40, 60);
            drawer.FillRoundRectangle(backBrush, valueRect, 5);

            // The number is centred across the whole bounds rather than in valueRect, so it lines
            // up with the box only because both are centred. A new Font is created on every draw.
            if (showIndex)
                drawer.DrawString(index.ToString(), new Font(SystemFonts.DefaultFont.FontFamily, 20, FontStyle.Bold), textBrush, Rectangle.Round(Bounds), false, DiagramDrawer.CenterAlignmentFormat);
        }
        #endregion

        #region Key Evaluation
        /// <summary>
        /// Compares against the full KeyData, so modifiers must match exactly; for example Ctrl+1
        /// does not match a shortcut of plain 1.
        /// </summary>
        public virtual bool EvaluateKey(KeyEventArgs e)
        {
            return ShortcutKeys == e.KeyData ||
                ShortcutKeys2 == e.KeyData;
        }
        #endregion
    }
}
