/*
 * Draws a green "Add Comment" button in the comment list. It passes null to the base and overrides
 * Draw to paint a vertical light-to-dark green gradient with a green border. The Add16 icon sits
 * near the left edge and white text fills the rest. The hover and edit flags are not used.
 */
using ElleRen.Cooperation.ItemProperties;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Controls.Diagram;
using System.Drawing.Drawing2D;

namespace ElleRen.Cooperation.ItemProperties
{ 
    public class AddCommentButton : RenderedComment
    {
        private static Image addImage = Properties.Resources.Add16;
        internal static string addCommentText = "Add Comment";
        internal static Font defaultFont = new Font(Core.ApplicationInfo.DefaultUIFontName, 10.0f);

        static StringFormat sf = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center
        };
             
        public AddCommentButton()
            : base(null)
        {
        }

        public override void Draw(Graphics g, bool isHover, bool isEdited)
        {
            g.FillRectangle( new LinearGradientBrush(Bounds, Color.LightGreen, Color.DarkGreen, LinearGradientMode.Vertical),
                Bounds);
            g.DrawRectangle(new Pen(Color.Green), Bounds);

            // The icon sits 5 px in from the left and is centred vertically; with a 30 px tall
            // Bounds and a 16 px icon, it starts 7 px down.
            g.DrawImage(addImage, new Rectangle(Bounds.X + 5, Bounds.Y + (Bounds.Height - addImage.Height) / 2,
                addImage.Width, addImage.Height));

            // Text starts 15 px past the icon width, leaving a 10 px gap after the icon, and is
            // left-aligned and vertically centred by sf.
            g.DrawString(addCommentText, defaultFont, Brushes.White, new Rectangle(Bounds.X + addImage.Width + 15,
                Bounds.Y, Bounds.Width - addImage.Width - 15, Bounds.Height), sf);
        }
    }
}
