/*
 * One table cell that holds either text or an image. Each constructor sets one of them and leaves
 * the other null.
 */
using System.Drawing;

namespace ElleRen.Printing.Tables
{
    public class PrintDataTableCell
    {
        private string data;
        private Image image;

        public string Data
        {
            get { return data; }
            set { data = value; }
        }
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public PrintDataTableCell(string data)
        {
            this.data = data;
        }

        public PrintDataTableCell(Image image)
        {
            this.image = image;
        }
    }
}
