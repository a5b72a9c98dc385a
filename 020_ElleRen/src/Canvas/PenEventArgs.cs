/*
 * Packages one pen (mouse) event on the canvas. PenModifiers holds the mode, key states, wheel
 * delta, zoom and grip, while PenEventArgs adds the location, screen location and the elements
 * clicked or under the pen. The three PenEventArgs constructors chain, each setting a few more
 * fields than the one it calls. Fields a constructor leaves out stay null or zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class PenEventArgs : EventArgs
    {
        private PenModifiers modifiers;
        public PenModifiers Modifiers { get { return modifiers; } }

        private Point location;
        public Point Location { get { return location; } }

        /// <summary>
        /// X and Y read straight from Location, so they always match it.
        /// </summary>
        public int X { get { return location.X; } }
        public int Y { get { return location.Y; } }

        /// <summary>
        /// Stays at (0,0) unless the five-argument constructor is used.
        /// </summary>
        private Point screenLocation;
        public Point ScreenLocation { get { return screenLocation; } }

        private DiagramItemField hoverField;
        public DiagramItemField HoverField { get { return hoverField; } }

        private IConcreteDiagramElement clickedElement;
        public IConcreteDiagramElement ClickedElement { get { return clickedElement; } }

        private IConcreteDiagramElement overElement;
        public IConcreteDiagramElement OverElement { get { return overElement; } set { overElement = value; } }

        /// <summary>
        /// Starts as an empty list, but the setter can replace it with another list or with null.
        /// </summary>
        private List<IConcreteDiagramElement> overElements = new List<IConcreteDiagramElement>();
        public List<IConcreteDiagramElement> OverElements { get { return overElements; } set { overElements = value; } }

        /// <summary>
        /// Reads and writes the grip inside the PenModifiers object, which is a class, so a set
        /// here changes that instance for everything holding it. Unlike Mode, this needs non-null
        /// modifiers.
        /// </summary>
        public ItemGrip Grip { get { return modifiers.Grip; } set { modifiers.Grip = value; } }

        public PenMode Mode
        {
            get
            {
                // A null modifiers object is treated as a plain pointer move.
                if (modifiers == null)
                    return PenMode.Pointer;
                return modifiers.Mode;
            }
        }

        public PenEventArgs(PenModifiers modifiers, Point location)
        {
            this.modifiers = modifiers;
            this.location = location;
        }

        public PenEventArgs(PenModifiers modifiers, Point location, IConcreteDiagramElement clickedElement,
            DiagramItemField hoverField)
            : this(modifiers, location)
        {
            this.hoverField = hoverField;
            this.clickedElement = clickedElement;
        }

        public PenEventArgs(PenModifiers modifiers, Point location, Point screenLocation,
            IConcreteDiagramElement clickedElement, DiagramItemField hoverField)
            : this(modifiers, location, clickedElement, hoverField)
        {
            this.screenLocation = screenLocation;
        }
    }

    public class PenModifiers
    {
        public PenMode Mode { get; set; }
        public bool Control { get; set; }
        public bool Shift { get; set; }
        public bool Alt { get; set; }

        public int WheelDelta { get; set; }

        /// <summary>
        /// Zoom of the view the event came from, 1 at 100 %.
        /// </summary>
        public float Zoom { get; set; } = 1;

        private ItemGrip grip;
        public ItemGrip Grip { get { return grip; } set { grip = value; } }

        /// <summary>
        /// With this constructor Mode keeps its default value, PenMode.Pointer (0).
        /// </summary>
        public PenModifiers()
        {
            // The parameterised constructor calls this(), so every PenModifiers starts with
            // NoneGrip rather than a null grip.
            grip = ItemGrip.NoneGrip;
        }

        public PenModifiers(PenMode mode, bool control = false, bool shift = false, bool alt = false, int delta = 0)
            : this()
        {
            this.Mode = mode;
            this.Control = control;
            this.Shift = shift;
            this.Alt = alt;
            this.WheelDelta = delta;
        }
    }
}
