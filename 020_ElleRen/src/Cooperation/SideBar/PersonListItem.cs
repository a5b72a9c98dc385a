/*
 * Shows a person as a list row. It paints the selection and hover backgrounds, then the name as
 * text, then a rounded swatch of the person's color at the row's right edge.
 */
using System.Drawing;
using ElleRen.Controls.EnhancedList;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Utils;

namespace ElleRen.Cooperation.SideBar
{
    class PersonListItem : EnhancedListItem
    {
        private Person person;
        public Person Person
        {
            get { return person; }
            set { person = value; }
        }

        /// <summary>
        /// Text always reads the person's name. The setter ignores assigned values, so the shown
        /// name changes only through the Person.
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

        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            if (isSelected)
            {
                DrawSelection(g);
            }

            if (isHover)
            {
                DrawHover(g);
            }
            DrawText(g, isHover, isSelected);

            Rectangle rect = ContentBounds;
            // This is a 20-pixel square, 25 pixels in from the right edge and centered vertically;
            // a 30-pixel row puts it at Y + 5.
            Rectangle r = new Rectangle(rect.Right - 25,  ContentBounds.Y + (ContentBounds.Height - 20) / 2, 20, 20);
            DrawingUtils.FillRoundRectangle(g, new SolidBrush(person.Color), r, 3);
            DrawingUtils.DrawRoundRectangle(g, Pens.Black, r, 3);
        }
    }
}
