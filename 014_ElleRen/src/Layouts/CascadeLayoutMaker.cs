/*
 * Arranges diagram shapes in cascades, starting at (10, 10). Each shape keeps its size and is
 * placed 30 to the right of and 30 below the previous one. After every 10 shapes a new cascade
 * starts back at top 10, 30 to the right of the furthest right edge reached so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    public class CascadeLayoutMaker : LayoutMaker
    {
        protected override void Layout()
        {
            float left = 10;
            float top = 10;
            float initLeft = left;
            float initTop = top;
            float distanceX = 30;
            float distanceY = 30;
            int itemsCounter = 0;
            int loweringThreshold = 10;


            float cascadedright = 0;

            // Relations keep their bounds; only the other elements are moved.
            List<IConcreteDiagramElement> shapeItems = elements.Where(itm => !(itm is ConcreteRelation)).ToList();
            

            foreach (IConcreteDiagramElement itm in shapeItems)
            {
                itm.Bounds = new RectangleF(left, top, itm.Bounds.Width, itm.Bounds.Height);
                cascadedright = Math.Max(cascadedright, itm.Bounds.Right);
                left += distanceX;
                top += distanceY;
                itemsCounter++;

                // Example: ten shapes 100 wide sit at lefts 10 to 280, the last right edge is 380,
                // so the eleventh goes to (410, 10).
                if (itemsCounter >= loweringThreshold)
                {
                    left = cascadedright + distanceX;
                    top = initTop;
                    itemsCounter = 0;
                }
            }


        }

    }
}
