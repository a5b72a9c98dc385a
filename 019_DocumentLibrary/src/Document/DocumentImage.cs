/*
 * Holds an image paragraph element, either as a loaded Image or as a file path, with alternate
 * text and an optional display size. The shown writers read only Image, so an instance built from
 * a path alone gives them no pixels. RtfWriter also reads Width and Height, and HtmlWriter reads
 * AlternateText.
 */
using System.Drawing;

namespace DocumentLibrary.Document
{
    public class DocumentImage : IParagraphElement
    {
        private Image image;
        private string alternateText;
        private string path;
        
        private UnitValue width;
        private UnitValue height;

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        
        /// <summary>
        /// Null unless set. RtfWriter converts both Width and Height to twips for the picture size,
        /// so both must be set before RTF output.
        /// </summary>
        public UnitValue Width
        {
        	get { return width; }
        	set { width = value; }
        }

        public UnitValue Height
        {
        	get { return height; }
        	set { height = value; }
        }
        
        public DocumentImage(Image image)
        {
            this.image = image;
        }

        public DocumentImage(string path)
        {
            this.path = path;
        }
    }
}
