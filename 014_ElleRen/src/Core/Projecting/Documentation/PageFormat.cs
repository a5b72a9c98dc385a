
/*
 * Holds a page's width and height plus a Continious flag, with a shared A4 instance that new
 * documentation uses as its default.
 */
namespace ElleRen.Core.Projecting.Documentation
{        
        public class PageFormat
        {
            /// <summary>
            /// Shared instance with the A4 proportions 210 by 297; ProjectDocumentation takes this
            /// reference, so changing its Width affects every documentation still on the default.
            /// </summary>
            public static PageFormat A4 = new PageFormat(210, 297);

            private float width;
            private float height;
            private bool continious;

            public float Width
            {
                get { return width; }
                set { width = value; }
            }

            public float Height
            {
                get { return height; }
                set { height = value; }
            }

            public bool Continious
            {
                get { return continious; }
                set { continious = value; }
            }

            /// <summary>
            /// Continious stays false unless set afterwards.
            /// </summary>
            public PageFormat(float width, float height)
            {
                this.width = width;
                this.height = height;
            }
        }
}
