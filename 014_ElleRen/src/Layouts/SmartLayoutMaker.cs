/*
 * Arranges diagram shapes on a grid of 30-pixel cells and scores how much their relationship lines
 * cross. Layout starts from row positions, marks every shape's cells in occupiedPositions, then
 * walks the relationship graph depth-first from the most connected shapes. Each unplaced related
 * shape goes next to the one it relates to: generalization partners are first tried centred above
 * or below, and other partners are tried on one side or on a widening circle. A nonzero weighted
 * crossing score leads to up to 100 more passes over shuffled orders, and bestBounds keeps the
 * lowest-scoring bounds. The chosen bounds are then shifted so the smallest X and Y become 10, and
 * relation endpoints are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// Lays out elements on a grid of cellSize pixel cells. It places related elements around the most
    /// connected ones, then tries random orders to lower a weighted count of line crossings. The
    /// relationships are left in the maker's line style.
    /// </summary>
    public class EnhancedSmartLayoutMaker : LayoutMaker
    {
        /// <summary>
        /// Only passes the line style to the base, which applies it to relations once the layout is
        /// final.
        /// </summary>
        public EnhancedSmartLayoutMaker(LineStyle lineStyle = LineStyle.Default)
            : base(lineStyle)
        {
        }

        /// <summary>
        /// Taken grid cells in cell coordinates, not pixels; cell (2,1) covers pixels 60..90 by
        /// 30..60.
        /// </summary>
        private HashSet<Point> occupiedPositions = new HashSet<Point>();
        /// <summary>
        /// Elements whose relations PlaceRelatedItems has already walked; adding an element before
        /// recursing keeps cycles in the relation graph from recursing forever.
        /// </summary>
        private HashSet<IConcreteDiagramElement> placedItems = new HashSet<IConcreteDiagramElement>();

        /// <summary>
        /// Pixel size of one grid cell; it drives the grid conversion and every step of the
        /// free-location searches.
        /// </summary>
        private int cellSize = 30;
        /// <summary>
        /// Lowest score seen so far; -1 until Layout stores the first score.
        /// </summary>
        private int bestIntersactionCount = -1;
        /// <summary>
        /// Snapshot of element bounds for the best score, restored by SetBestBounds.
        /// </summary>
        Dictionary<IConcreteDiagramElement, RectangleF> bestBounds = new Dictionary<IConcreteDiagramElement,RectangleF>();
        /// <summary>
        /// Shared generator for the shuffles of elements, relations and orthogonal sides.
        /// </summary>
        Random rnd = new Random();

        protected override void Layout()
        {
            // Resets the shared state, so a repeated Layout call does not find cells still taken
            // from the previous run.
            Clear();

            RowLayoutMaker rowMaker = new RowLayoutMaker();
            // The row maker gets the elements in ascending order of relationship count; the cells
            // are later taken from the bounds it leaves.
            rowMaker.ApplyLayout(elements.OrderBy(x => x.Relationships.Count).ToList());

            List<IConcreteDiagramElement> allRelations = elements.Where(itm => itm is ConcreteRelation).ToList();
            foreach (ConcreteRelation rel in allRelations)
            {
                rel.LineStyle = LineStyle.Straight;
            }

            // Shapes only, most relationships first, so the best connected shapes are the first
            // anchors.
            List<IConcreteDiagramElement> mostConnected = elements.Where(itm => !(itm is ConcreteRelation)).OrderByDescending(itm => itm.Relationships.Count).ToList();
            // Every item's row position is taken before any is moved, so that a related item is
            // not placed over an item that comes later in the order.
            foreach (IConcreteDiagramElement item in mostConnected)
            {
                OccupyPosition(item.Bounds);
            }
            foreach (IConcreteDiagramElement item in mostConnected)
            {
                // Related shapes placed by an earlier call's recursion are already in placedItems
                // and are skipped here.
                PlaceRelatedItems(item);
            }

            // This first score counts crossings between relation lines only.
            bestIntersactionCount = CountIntersectingLines(allRelations);
            // A zero score needs no search; the current positions are only shifted.
            if (bestIntersactionCount == 0)
            {
                AdjustFinalPosition(mostConnected);
                return;
            }

            // The first layout is the baseline that later passes must beat.
            SaveBestBounds(elements);

            TryOtherLayouts(allRelations);
            
        }

        private void SaveBestBounds(List<IConcreteDiagramElement> elements)
        {
            // Any earlier snapshot is dropped, so the dictionary holds only the current bounds.
            bestBounds.Clear();
            foreach (var item in elements)
            {
                bestBounds.Add(item, item.Bounds);
            }
        }

        private void SetBestBounds(List<IConcreteDiagramElement> elements)
        {
            foreach (var item in elements)
            {
                // Elements without a snapshot keep their current bounds.
                if (bestBounds.ContainsKey(item))
                {
                    item.Bounds = bestBounds[item];
                }
            }
        }

        private void Clear()
        {
            // bestIntersactionCount is not reset here; Layout overwrites it before it is read.
            placedItems.Clear();
            occupiedPositions.Clear();
            bestBounds.Clear();
        }

        private void TryOtherLayouts(List<IConcreteDiagramElement> allRelations)
        {
            // At most 100 passes; a zero score ends the loop early.
            for (int i = 0; i < 100; i++)
            {
                // A random order this time, despite the name carried over from Layout.
                var mostConnected = elements.Where(itm => !(itm is ConcreteRelation)).OrderBy(itm => rnd.NextDouble()).ToList();
                foreach (IConcreteDiagramElement item in mostConnected)
                {
                    OccupyPosition(item.Bounds);
                    PlaceRelatedItems(item);
                }

                // This score includes the four edges of every shape as well as the relation lines.
                int intersectionCount = CountIntersectingLines(elements);
                if (intersectionCount == 0)
                {
                    SetBestBounds(elements);

                    AdjustFinalPosition(mostConnected);
                    return;
                }
                // The comparison is strict, so a tie keeps the earlier snapshot.
                if (bestIntersactionCount > intersectionCount)
                {
                    bestIntersactionCount = intersectionCount;
                    SaveBestBounds(elements);
                }
            }
            // After all passes, the best snapshot is restored and the whole element list,
            // relations included, is shifted.
            SetBestBounds(elements);
            AdjustFinalPosition(elements);
        }

        private int CountIntersectingLines(List<IConcreteDiagramElement> allItems)
        {
            // The sum is kept as a float because comment connectors weigh 0.5, and it is truncated
            // to int at the end.
            float res = 0;

            List<float> weights = new List<float>(allItems.Count);
            List<Line> allLines = new List<Line>(allItems.Count);
            List<RectangleF> bounds = new List<RectangleF>(allItems.Count);

            foreach (IConcreteDiagramElement item in allItems)
            {
                if (item is ConcreteRelation)
                {
                    ConcreteRelation relation = (ConcreteRelation)item;
                    // Endpoints are recomputed from the current shape bounds before the line is
                    // taken.
                    relation.CalculatePerimeterStartPosition();
                    relation.CalculatePerimeterEndPosition();
                    Line line = new Line(relation.StartPoint, relation.EndPoint);
                    allLines.Add(line);
                    bounds.Add(GetBounds(line));
                    if (relation is ConcreteUmlCommentConnector)
                    {
                        // A crossing with a comment connector counts half as much as one with an
                        // ordinary relation.
                        weights.Add(0.5f);
                    }
                    else
                    {
                        weights.Add(1f);
                    }
                }
                else
                {
                    // Each shape adds its four edges with weight 2, each edge with a box one unit
                    // thick, so a line through a shape scores like crossing its edges.
                    allLines.Add(new Line(item.Bounds.Left, item.Bounds.Top, item.Bounds.Right, item.Bounds.Top));
                    bounds.Add(new RectangleF(item.Bounds.Left, item.Bounds.Top, item.Bounds.Width, 1));
                    weights.Add(2f);

                    allLines.Add(new Line(item.Bounds.Left, item.Bounds.Bottom, item.Bounds.Right, item.Bounds.Bottom));
                    bounds.Add(new RectangleF(item.Bounds.Left, item.Bounds.Bottom, item.Bounds.Width, 1));
                    weights.Add(2f);

                    allLines.Add(new Line(item.Bounds.Left, item.Bounds.Top, item.Bounds.Left, item.Bounds.Bottom));
                    bounds.Add(new RectangleF(item.Bounds.Left, item.Bounds.Top, 1, item.Bounds.Height));
                    weights.Add(2f);

                    allLines.Add(new Line(item.Bounds.Right, item.Bounds.Top, item.Bounds.Right, item.Bounds.Bottom));
                    bounds.Add(new RectangleF(item.Bounds.Right, item.Bounds.Top, 1, item.Bounds.Height));
                    weights.Add(2f);
                }
                
            }

            

            // Ordered pairs are visited, so each crossing is added twice: a relation through one
            // shape edge adds 1*2 twice, giving 4, and two crossing relations give 2.
            for (int i = 0; i < allLines.Count; i++)
            {
                for (int j = 0; j < allLines.Count; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }
                    // The bounding-box test skips the exact intersection test for lines far apart.
                    if (!bounds[j].IntersectsWith(bounds[i]))
                    {
                        continue;
                    }
                    
                    if (allLines[j] != null && allLines[i] != null)
                    {
                        if (DrawingUtils.ExistsIntersectionBetween(allLines[j], allLines[i]))
                        {
                            res += weights[j] * weights[i];
                        }
                    }

                    else
                    {
                        // A pair with a null line is counted as crossing.
                        res += weights[j] * weights[i];
                    }


                }
            }

            return (int)res;
        }

        private void AdjustFinalPosition(List<IConcreteDiagramElement> allItems)
        {

            //Treba cele dijagrame pomeriti tako da im je gornje levo teme na poziciji 10,10.
            float smallestX = float.MaxValue;
            // Both minima are taken separately, so the item with the smallest X need not be the
            // one with the smallest Y.
            float smallestY = float.MaxValue;

            foreach (IConcreteDiagramElement item in allItems)
            {
                if (item.Location.X < smallestX)
                {
                    smallestX = item.Location.X;
                }
                if (item.Location.Y < smallestY)
                {
                    smallestY = item.Location.Y;
                }
            }
            foreach (IConcreteDiagramElement item in allItems)
            {
                // With smallest (-40, 25), an item at (-40, 25) moves to (10, 10) and one at (60,
                // 100) to (110, 85).
                item.Location = new PointF(item.Location.X - smallestX + 10, item.Location.Y - smallestY + 10);
            }

            // All relations of the layout, also when allItems holds only the shapes.
            foreach (ConcreteRelation rel in elements.OfType<ConcreteRelation>())
            {
                // Relation endpoints are recomputed after their elements move, in the maker's
                // line style (the scoring above drew them straight): unlocked ends face the other element.
                rel.LineStyle = LineStyle;
                rel.CalculatePerimeterStartPosition();
                rel.CalculatePerimeterEndPosition();
            }
         }

        /// <summary>The bounds of a line, at least one unit wide and high, like the shape edges.</summary>
        private static RectangleF GetBounds(Line line)
        {
            // A vertical line from (10,5) to (10,40) gets the box (10, 5, 1, 35); without the
            // one-unit minimum its width would be 0.
            return new RectangleF(Math.Min(line.X1, line.X2), Math.Min(line.Y1, line.Y2),
                Math.Max(1, Math.Abs(line.X2 - line.X1)), Math.Max(1, Math.Abs(line.Y2 - line.Y1)));
        }

        private void PlaceRelatedItems(IConcreteDiagramElement itm)
        { 
            // Already walked, or not one of the elements being laid out.
            if (placedItems.Contains(itm) || !elements.Contains(itm))
            {
                return;
            }

            // The element is marked before recursion, so a related shape whose relations lead back
            // here stops at the check above.
            placedItems.Add(itm);

            //ovde je bitno drugacije postavljati generalizacije, jer je u tim slucajevima bitan pravac veze
            var generalizations = itm.Relationships.Where(x => x is ConcreteUmlGeneralization);
            
            // Generalizations go first, so their shapes get the above/below places before other
            // relations use the space around the shape.
            foreach (var rel in generalizations.OrderBy(x => rnd.NextDouble()))
            {
               IConcreteDiagramElement relatedItem = null;
                // The related shape is the end that is not itm; a relation from itm to itself
                // leaves it null, and PlaceItem ignores null.
                if (rel.FromItem != itm)
                {
                    relatedItem = rel.FromItem;
                }
                else if (rel.ToItem != itm)
                {
                    relatedItem = rel.ToItem;
                }

                if (!placedItems.Contains(relatedItem))
                {
                    PlaceItem(relatedItem, rel, itm);
                }
            }
            
            // This loop includes the generalizations again, but their shapes are already in
            // placedItems by now.
            foreach (ConcreteRelation rel in itm.Relationships.OrderBy(x => rnd.NextDouble()))
            {
                IConcreteDiagramElement relatedItem = null;
                if (rel.FromItem != itm)
                {
                    relatedItem = rel.FromItem;
                }
                else if (rel.ToItem != itm)
                {
                    relatedItem = rel.ToItem;
                }
                // Placing a shape recurses through PlaceRelatedItems, so the walk goes depth-first
                // along the relation graph.
                if (!placedItems.Contains(relatedItem))
                {
                    PlaceItem(relatedItem, rel, itm);
                }
            }
            
        }

        private void PlaceItem(IConcreteDiagramElement relatedItem, ConcreteRelation relation, IConcreteDiagramElement relatedWith)
        {
            if (relatedItem == null || !elements.Contains(relatedItem))
            {
                return;
            }

            if (relation is ConcreteUmlGeneralization)
            {
                ConcreteUmlGeneralization gen = (ConcreteUmlGeneralization)relation;

                // The FromItem end goes below relatedWith, and the other end goes above.
                if (gen.FromItem == relatedItem)
                {
                    // Centred under relatedWith with a 150-pixel gap: for bounds X=100, width 200
                    // and bottom 300, and a related width of 120, x = 140 and y = 450.
                    float x = relatedWith.Bounds.X + relatedWith.Bounds.Width / 2 - relatedItem.Bounds.Width / 2;
                    float y = relatedWith.Bounds.Bottom + 150;

                    PointF location = FoundFreeLocationUnder(new PointF(x, y), relatedItem.Size);
                    relatedItem.Location = location;
                }
                else
                {
                    float x = relatedWith.Bounds.X + relatedWith.Bounds.Width / 2 - relatedItem.Bounds.Width / 2;
                    float y = relatedWith.Bounds.Y - relatedItem.Bounds.Height - 150;

                    PointF location = FoundFreeLocationAbove(new PointF(x, y), relatedItem.Size);
                    relatedItem.Location = location;

                }
            }
            else
            {
                // The four side positions are tried first; the circular search is the fallback
                // when all four are taken.
                PointF? location = FoundFreeLocationAroundOrthogonal(relatedItem.Size, relatedWith.Bounds);
                if (location == null)
                {
                    location = FoundFreeLocationAround(relatedWith.Bounds, relatedItem.Size);
                }
                relatedItem.Location = (PointF)location;
            }

            // The new shape's cells are taken before recursing, so shapes placed next cannot
            // overlap it.
            OccupyPosition(relatedItem.Bounds);

            PlaceRelatedItems(relatedItem);
        }


        private PointF FoundFreeLocationAround(RectangleF centralItemBounds, SizeF itemSize)
        {
            PointF center = DrawingUtils.GetCenterOfRectangle(centralItemBounds);

            // The starting radius is half the central diagonal, plus 100, plus half the item
            // diagonal: a 200x150 centre and a 120x160 item give 125 + 100 + 100 = 325.
            float r = (float)Math.Sqrt(Math.Pow(centralItemBounds.Width, 2) + Math.Pow(centralItemBounds.Height, 2)) / 2;
            r += 100;
            r += (float)Math.Sqrt(Math.Pow(itemSize.Width, 2) + Math.Pow(itemSize.Height, 2)) / 2;
            //u radijusu r nadji prvu slobodnu poziciju

            float angle = (float)(cellSize * 360 / (2 * Math.PI*r));
            
            // A random start snapped to a multiple of the step; the int / float division is real
            // division. At r = 325 the step is 30*360/(2π*325) ≈ 5.3 degrees, so the arc between
            // tries is about one cell.
            float angleStart = (float)(Math.Round((double)(new Random().Next(360) / angle)) * angle);
            
            Rectangle roundedRect;
            PointF pointLocation;
            do
            {
                angleStart += angle;
                // After a full turn the ring grows by one cell and the step shrinks, so the search
                // spirals out; it ends once a ring reaches cells that are not taken.
                if (angleStart > 360)
                {
                    angleStart = 0;
                    r += cellSize;
                    angle = (float)(cellSize * 360 / (2 * Math.PI * r));
                }
                pointLocation = DrawingUtils.GetPointOnCircle(center, r, angleStart);
                roundedRect = GetRoundedRectangle(new RectangleF(pointLocation, itemSize));
            } while (!IsFreeArea(roundedRect));
            
            // The result is snapped down to the grid: the top-left cell of the rounded area, in
            // pixels.
            return new PointF(roundedRect.Location.X * cellSize, roundedRect.Location.Y * cellSize);
        }

        private PointF? FoundFreeLocationAroundOrthogonal(SizeF itemSize, RectangleF relatedItemBounds)
        {
            float xGap = 150;
            float yGap = 150;

            PointF location;

            List<int> numbers = new List<int>() {1,2,3,4};
            // The sides are tried in random order: 1 right, 2 left, 3 above, 4 below, each 150
            // pixels away and centred on the other axis.
            numbers = numbers.OrderBy(x => rnd.NextDouble()).ToList();
            for (int i = 0; i < 4; i++)
            {
                if (numbers[i] == 1)
                {
                    location = new PointF(relatedItemBounds.Right + xGap, relatedItemBounds.Y + (relatedItemBounds.Height - itemSize.Height) / 2);
                    if (IsFreeArea(GetRoundedRectangle(new RectangleF(location, itemSize))))
                    {
                        return location;
                    }
                }
                else if (numbers[i] == 2)
                {
                    location = new PointF(relatedItemBounds.X - itemSize.Width - xGap, relatedItemBounds.Y + (relatedItemBounds.Height - itemSize.Height) / 2);
                    if (IsFreeArea(GetRoundedRectangle(new RectangleF(location, itemSize))))
                    {
                        return location;
                    }
                    
                }
                else if (numbers[i] == 3)
                {
                    location = new PointF(relatedItemBounds.X + (relatedItemBounds.Width - itemSize.Width) / 2, relatedItemBounds.Y - itemSize.Height - yGap);
                    if (IsFreeArea(GetRoundedRectangle(new RectangleF(location, itemSize))))
                    {
                        return location;
                    }
                }
                else if (numbers[i] == 4)
                {
                    location = new PointF(relatedItemBounds.X + (relatedItemBounds.Width - itemSize.Width) / 2, relatedItemBounds.Bottom + yGap);
                    if (IsFreeArea(GetRoundedRectangle(new RectangleF(location, itemSize))))
                    {
                        return location;
                    }
                }
            }

            // Null only when all four sides overlap taken cells; these positions are not snapped
            // to the grid.
            return null;
           
        }

        private void OccupyPosition(RectangleF bounds)
        {
            // Left and top are floored and right and bottom are ceiled, and the loops are
            // inclusive. Bounds X=35, Y=0, 50x20 give columns 1..3 and rows 0..1, six cells, with
            // column 3 reaching past the right edge.
            int leftPos = (int)Math.Floor((double)(bounds.X / cellSize));
            int rightPos = (int)Math.Ceiling((double)(bounds.Right / cellSize));
            int topPos = (int)Math.Floor((double)(bounds.Y / cellSize));
            int bottomPos = (int)Math.Ceiling((double)(bounds.Bottom / cellSize));

            for (int i = topPos; i <= bottomPos; i++)
            {
                for (int j = leftPos; j <= rightPos; j++)
                {
                    occupiedPositions.Add(new Point(j, i));
                }
            }
        }

        private PointF FoundFreeLocationAbove(PointF location, SizeF size)
        {
            Rectangle roundedRect = GetRoundedRectangle(new RectangleF(location, size));

            PointF origin = location;
            bool leftSide = true;
            float gap = cellSize;
            float height = 0;

            // The search moves sideways in alternation, first right then left, each left try
            // widening the gap by one cell. Offsets run +30, -30, +60, -60 up to ±390; then the
            // gap reaches 420, resets to 0, and the row moves one cell higher. The loop has no
            // limit.
            while (!IsFreeArea(roundedRect))
            {
                if (leftSide)
                {
                    location = new PointF(origin.X + gap, origin.Y - height);
                    leftSide = false;
                    
                }
                else
                {
                    location = new PointF(origin.X - gap, origin.Y - height);
                   
                    gap += cellSize;
                    if (gap > 400)
                    {
                        gap = 0;
                        height += cellSize;
                    }

                    leftSide = true;
                }

                roundedRect = GetRoundedRectangle(new RectangleF(location, size));
            }
            
            return location;
        }

        private Rectangle GetRoundedRectangle(RectangleF bounds)
        {
            int leftPos = (int)Math.Floor((double)(bounds.X / cellSize));
            int rightPos = (int)Math.Ceiling((double)(bounds.Right / cellSize));
            int topPos = (int)Math.Floor((double)(bounds.Y / cellSize));
            int bottomPos = (int)Math.Ceiling((double)(bounds.Bottom / cellSize));

            // Width is right minus left, so Rectangle.Right and Bottom equal the ceiled indices,
            // and IsFreeArea's inclusive loops check the same cells OccupyPosition marks.
            return new Rectangle(leftPos, topPos, rightPos - leftPos, bottomPos - topPos);
        }

        private bool IsFreeArea(Rectangle area)
        {
            // The bounds are inclusive, matching OccupyPosition, so a gap of at least one cell is
            // kept between elements.
            for (int i = area.Y; i <= area.Bottom; i++)
            {
                for (int j = area.X; j <= area.Right; j++)
                {
                    if (occupiedPositions.Contains(new Point(j, i)))
                    {
                        return false;
                    }
                }

            }
            return true;
        }

        private PointF FoundFreeLocationUnder(PointF location, SizeF size)
        {
            Rectangle roundedRect = GetRoundedRectangle(new RectangleF(location, size));

            //gap = razlika izmedju prethodne i nove pozicije
            
            PointF origin = location;
            bool leftSide = true;
            float gap = cellSize;
            float height = 0;

            // The same alternating sideways search as FoundFreeLocationAbove, but each finished
            // row moves one cell down instead of up.
            while (!IsFreeArea(roundedRect))
            {
                if (leftSide)
                {
                    location = new PointF(origin.X + gap, origin.Y + height);
                    leftSide = false;
                }
                else
                {
                    location = new PointF(origin.X - gap, origin.Y + height);

                    gap += cellSize;

                    if (gap > 400)
                    {
                        gap = 0;
                        height += cellSize;
                    }

                    leftSide = true;
                }
                roundedRect = GetRoundedRectangle(new RectangleF(location, size));
            }

            // The location is returned unsnapped, offset from the start by whole cells.
            return location;
        }



    }
}
