/*
 * Holds one named text field of a diagram item: its parent item, name, index, value, display
 * bounds, multiline flag and font. Its constructors set different subsets of these. Anything a
 * constructor leaves out keeps its default: index 0, empty bounds and multiline false. Font stays
 * null, because no constructor sets it.
 */
using System;
using System.Drawing;

namespace ElleRen.Projecting
{
    public class DiagramItemField
    {
        private ConcreteDiagramItem parent;
        public ConcreteDiagramItem Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        
        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private String value;
        public String Value
        {
            get { return value; }
            // The this. is needed because inside a setter the bare name value means the implicit
            // parameter. In the getter above, value refers to the field.
            set { this.value = value; }
        }

        private Rectangle bounds;
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        private bool multilineText;
        public bool MultilineText
        {
            get { return multilineText; }
            set { multilineText = value; }
        }

        private Font font;
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public DiagramItemField() { }

        public DiagramItemField( ConcreteDiagramItem parent, String name, String value )
        {
            this.parent = parent;
            this.name = name;
            this.value = value;
        }

        public DiagramItemField( ConcreteDiagramItem parent, String name, String value, Rectangle bounds )
        {
            this.parent = parent;
            this.name = name;
            this.value = value;
            this.bounds = bounds;
        }

        public DiagramItemField( ConcreteDiagramItem parent, String name, int index, String value )
        {
            this.parent = parent;
            this.name = name;
            this.index = index;
            this.value = value;
        }

        public DiagramItemField( ConcreteDiagramItem parent, String name, int index, String value, RectangleF bounds )
        {
            this.parent = parent;
            this.name = name;
            this.index = index;
            this.value = value;
            // Float bounds are rounded per component, so (10.4, 5.6, 20.7, 8.2) becomes (10, 6,
            // 21, 8).
            this.bounds = Rectangle.Round( bounds );
        }
    }
}
