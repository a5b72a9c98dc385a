/*
 * Turns a traced polyline into corner points of a path made only of horizontal and vertical runs.
 * Calculate walks the points in order and measures the path length since its last direction check.
 * Once that length passes Threshold, it classifies the net movement as mostly vertical or mostly
 * horizontal. A corner is emitted only when the direction changes. The corner's free coordinate is
 * snapped to a weighted average of the run that is ending.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.Layouts.Lines
{
    public class RectangularLineCalculator
    {
        #region Event Handlers
        #endregion

        #region Events
        #endregion

        #region Member Variables
        /// <summary>
        /// Path length, in point units, that must build up before the direction is checked again.
        /// </summary>
        private double threshold = 50;
        #endregion

        #region Constructors and Destructor
        #endregion

        #region Properties
        public double Threshold
        {
            get
            {
                return threshold;
            }
            set
            {
                threshold = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// An empty list throws at points[0], and a single point yields an empty result. The first
        /// point seeds the first corner but is never emitted unchanged; its X or Y is snapped.
        /// </summary>
        public List<PointF> Calculate(List<PointF> points)
        {
            List<PointF> result = new List<PointF>();
            double length = 0;
            double diffX = 0;
            double diffY = 0;

            PointF endPoint = points[0];

            double xWeighting = 0;
            double xTotalWeight = 0;
            double yWeighting = 0;
            double yTotalWeight = 0;

            bool? horizontal = null;

            for (int i = 1; i < points.Count; i++)
            {
                PointF lastPoint = points[i - 1];
                PointF currentPoint = points[i];

                double tempLength = Math.Sqrt(Math.Pow(lastPoint.X - currentPoint.X, 2) + Math.Pow(lastPoint.Y - currentPoint.Y, 2));
                length += tempLength;
                diffX += (lastPoint.X - currentPoint.X);
                diffY += (lastPoint.Y - currentPoint.Y);

                // Uses the net displacement since the last check, not just this step. Pure
                // vertical movement gives 0 and pure horizontal movement gives 90.
                double degree = Math.Atan2(Math.Abs(diffX), Math.Abs(diffY)) / Math.PI * 180;

                // Cubed weights favour clearly vertical steps for the X average and clearly
                // horizontal steps for the Y average. At 45 degrees each weight is 0.125, against
                // 1 at 0 or 90 degrees.
                double lengthWeight = 1 - degree / 90;
                lengthWeight = lengthWeight * lengthWeight * lengthWeight;
                xWeighting += lastPoint.X * lengthWeight;
                xTotalWeight += lengthWeight;

                double standardizedDegree = degree / 90;
                standardizedDegree = standardizedDegree * standardizedDegree * standardizedDegree;
                yWeighting += lastPoint.Y * standardizedDegree;
                yTotalWeight += standardizedDegree;

                if (length > threshold)
                {
                    // Angles from 40 to 60 are ambiguous, so they emit nothing, but the window
                    // below is still reset. For example, with threshold 50, (0,0),(0,30),(0,60)
                    // stays at 0 degrees, and the first vertical run emits (0,0).
                    if (degree < 40)
                    {
                        if (horizontal == null)
                        {
                            horizontal = false;
                            endPoint.X = (int)(xWeighting / xTotalWeight);
                            result.Add(endPoint);
                        }
                        else if (horizontal == true)
                        {
                            endPoint.X = (int)(xWeighting / xTotalWeight);
                            result.Add(endPoint);
                            horizontal = false;
                            // Starts a fresh Y average for the next horizontal run. The X sums are
                            // kept until the path turns horizontal.
                            yWeighting = 0;
                            yTotalWeight = 0;
                        }
                    }
                    else if (degree > 60)
                    {
                        if (horizontal == null)
                        {
                            horizontal = true;
                            endPoint.Y = (int)(yWeighting / yTotalWeight);
                            result.Add(endPoint);
                        }
                        else if (horizontal == false)
                        {
                            endPoint.Y = (int)(yWeighting / yTotalWeight);
                            result.Add(endPoint);
                            horizontal = true;
                            xWeighting = 0;
                            xTotalWeight = 0;
                        }
                    }

                    length = 0;
                    diffX = 0;
                    diffY = 0;
                }
                else if (points.Count == i + 1 && horizontal != null)
                {
                    if (horizontal == true)
                    {
                        endPoint.X = points[points.Count - 1].X;
                    }
                    else
                    {
                        endPoint.Y = points[points.Count - 1].Y;
                    }

                    result.Add(endPoint);
                }
            }

            return result;
        }
        #endregion

        #region Private Methods
        #endregion

        #region Protected Methods
        #endregion

        #region Operators

        #endregion
    }
}
