/*
 * Shows one Person as a list entry: its name as text and a small rounded color swatch with a black
 * outline at the right edge, drawn after any selection and hover highlighting. Name and color are
 * read from the Person on every paint, so changes to that object appear after a repaint.
 */
using System.Drawing;
using GarreTix.Controls.EnhancedList;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting.Management;
using System.Runtime.Versioning;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Sidebars.Persons
{
    internal class PersonListItem : EnhancedListItem
    {
        private Person person;

        public Person Person
        {
            get
            {

                return person;
            }
            set
            {
                person = value;
            }
        }

        /// <summary>
        /// The text always comes from the person's name, and assigned values are ignored.
        /// </summary>
        public override string Text
        {
            get
            {
                return person.Name;
            }
            set
            {
            }
        }

        public PersonListItem(Person person)
        {
            this.person = person;
        }

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            if(isSelected) DrawSelection(g, bounds);
            if(isHover) DrawHover(g, bounds);
            float zoom = ApplicationRenderer.GetScaleFactor(Owner as System.Windows.Forms.Control);
            DrawText(g, isHover, isSelected, GetTextBounds(bounds, zoom));
            Rectangle colorRectangle = GetColorBounds(bounds, zoom);
            DrawingUtils.FillRoundRectangle(g, new SolidBrush(person.Color), colorRectangle, 3);
            DrawingUtils.DrawRoundRectangle(g, Pens.Black, colorRectangle, 3);
        }

        /// <summary>
        /// Places a square swatch against the right edge, inset by a horizontal border and centered
        /// vertically. Example: if Scale returns 5 and 20, bounds (0,0,200,40) give X
        /// 200-(20+5)=175, Y (40-20)/2=10 and a 20x20 square.
        /// </summary>
        private Rectangle GetColorBounds(Rectangle bounds, float zoom)
        {
            int hBorder = ApplicationRenderer.Scale(5, zoom);
            int colorSize = ApplicationRenderer.Scale(20, zoom);
            return new Rectangle(bounds.Right - (colorSize + hBorder), bounds.Y + (bounds.Height - colorSize) / 2, colorSize, colorSize);
        }
    }
}
