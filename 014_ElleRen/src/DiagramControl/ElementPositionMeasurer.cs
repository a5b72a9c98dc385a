/*
 * Tallies where related elements sit around a main element and how far away they are, then
 * proposes a side and a gap for placing another element. Add is called once per related element.
 * It picks the axis with the larger gap, increments one of the Left, Right, Above or Below
 * counters and records the gap under the relation's runtime type for that side.
 * GetPreferredPosition reads only the counters. GetPreferredDistance reads only the recorded gaps
 * and returns the most frequent one, with fallbacks and a default of 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    public class ElementPositionMeasurer
    {
        public enum Position
        {
            Left,
            Right,
            Above,
            Below
        }

        /// <summary>
        /// One map per side, keyed by relation runtime type; a key is added only together with its
        /// first distance, so no stored list is ever empty.
        /// </summary>
        private Dictionary<Type, List<float>> leftDistances = new Dictionary<Type, List<float>>();
        private Dictionary<Type, List<float>> rightDistances = new Dictionary<Type, List<float>>();
        private Dictionary<Type, List<float>> topDistances = new Dictionary<Type, List<float>>();
        private Dictionary<Type, List<float>> bottomDistances = new Dictionary<Type, List<float>>();

        public int Left { private get; set; }
        public int Right { private get; set; }
        public int Above { private get; set; }
        public int Below { private get; set; }


        public void Add(IConcreteDiagramElement mainElement, IConcreteDiagramElement relatedElement, ConcreteRelation relationship)
        {
            // Each gap stays 0 when the bounds overlap or touch on that axis; for example, main X
            // 100–150 and related X 120–200 give leftDistance 0.
            float leftDistance = 0;
            float topDistance = 0;

            if (relatedElement.Bounds.Right < mainElement.Bounds.X)
            {
                // leftDistance holds the horizontal gap on either side and topDistance the
                // vertical gap on either side; both are non-negative.
                leftDistance = mainElement.Bounds.X - relatedElement.Bounds.Right;
            }
            else if (relatedElement.Bounds.Left > mainElement.Bounds.Right)
            {                
                leftDistance = relatedElement.Bounds.X - mainElement.Bounds.Right;
            }

            if (relatedElement.Bounds.Bottom < mainElement.Bounds.Y)
            {                
                topDistance = mainElement.Bounds.Y - relatedElement.Bounds.Bottom;
            }
            else if (relatedElement.Bounds.Top > mainElement.Bounds.Bottom)
            {                
                topDistance = relatedElement.Bounds.Y - mainElement.Bounds.Bottom;
            }

            // The larger gap picks the axis. Example: main at X 100–150, Y 100–140 and related at
            // X 300–350, Y 110–130 give a horizontal gap of 150 and a vertical gap of 0, so Right
            // is incremented with distance 150. Equal gaps fall to the horizontal branch, and an
            // element overlapping on both axes is not recorded at all.
            if (topDistance > leftDistance)
            {
                // topDistance is positive here, so one of these two tests always holds.
                if (relatedElement.Bounds.Bottom < mainElement.Bounds.Y)
                {
                    this.Above++;
                    this.AddDistance(this.topDistances, relationship, topDistance);
                }
                else if (relatedElement.Bounds.Top > mainElement.Bounds.Bottom)
                {
                    this.Below++;
                    this.AddDistance(this.bottomDistances, relationship, topDistance);
                }
            }
            else
            {
                if (relatedElement.Bounds.Right < mainElement.Bounds.X)
                {
                    leftDistance = mainElement.Bounds.X - relatedElement.Bounds.Right;

                    this.Left++;
                    this.AddDistance(this.leftDistances, relationship, leftDistance);
                }
                else if (relatedElement.Bounds.Left > mainElement.Bounds.Right)
                {
                    leftDistance = relatedElement.Bounds.X - mainElement.Bounds.Right;
                    
                    this.Right++;
                    this.AddDistance(this.rightDistances, relationship, leftDistance);
                }
            }
        }

        private void AddDistance(Dictionary<Type, List<float>> distances, ConcreteRelation relationship, float distance)
        {
            // Keys use the concrete runtime type, so different ConcreteRelation subclasses are
            // tallied separately.
            var type = relationship.GetType();
            if (!distances.ContainsKey(type))
            {
                distances.Add(type, new List<float>());
            }
            distances[type].Add(distance);
        }

        public Position GetPreferredPosition()
        {
            // When Left equals Right, the else branch runs. A horizontal side must strictly beat
            // both Above and Below; otherwise Above wins only if it is strictly greater than
            // Below, so all-zero counters yield Below. Example: Left 3, Right 1, Above 3, Below 0
            // returns Above.
            if (this.Left > this.Right)
            {
                if (this.Left > this.Above && this.Left > this.Below)
                {
                    return Position.Left;
                }
                else if (this.Above > this.Below)
                {
                    return Position.Above;
                }
                else
                {
                    return Position.Below;
                }
            }
            else
            {
                if (this.Right > this.Above && this.Right > this.Below)
                {
                    return Position.Right;
                }
                else if (this.Above > this.Below)
                {
                    return Position.Above;
                }
                else
                {
                    return Position.Below;
                }
            }            
        }

        public float GetPreferredDistance(Type relationshipType, Position position)
        {
            List<float> distances = null;

            // Lookup order: that side's distances for the exact relationship type, then all types
            // on that side, then all distances from the opposite side of the same axis. A base
            // type does not find entries stored under a derived type's key.
            switch (position)
            {
                case Position.Left:
                    if (this.leftDistances.Count > 0)
                    {
                        if (this.leftDistances.ContainsKey(relationshipType))
                        {
                            distances = this.leftDistances[relationshipType];
                        }
                        else
                        {
                            distances = this.leftDistances.SelectMany(x => x.Value).ToList();                            
                        }
                    }
                    else if (this.rightDistances.Count > 0)
                    {
                        distances = this.rightDistances.SelectMany(x => x.Value).ToList();
                    }
                    break;
                case Position.Right:
                    if (this.rightDistances.Count > 0)
                    {
                        if (this.rightDistances.ContainsKey(relationshipType))
                        {
                            distances = this.rightDistances[relationshipType];
                        }
                        else
                        {
                            distances = this.rightDistances.SelectMany(x => x.Value).ToList();
                        }
                    }
                    else if (this.leftDistances.Count > 0)
                    {
                        distances = this.leftDistances.SelectMany(x => x.Value).ToList();
                    }
                    break;
                case Position.Above:
                    if (this.topDistances.Count > 0)
                    {
                        if (this.topDistances.ContainsKey(relationshipType))
                        {
                            distances = this.topDistances[relationshipType];
                        }
                        else
                        {
                            distances = this.topDistances.SelectMany(x => x.Value).ToList();
                        }
                    }
                    else if (this.bottomDistances.Count > 0)
                    {
                        distances = this.bottomDistances.SelectMany(x => x.Value).ToList();
                    }
                    break;
                case Position.Below:
                    if (this.bottomDistances.Count > 0)
                    {
                        if (this.bottomDistances.ContainsKey(relationshipType))
                        {
                            distances = this.bottomDistances[relationshipType];
                        }
                        else
                        {
                            distances = this.bottomDistances.SelectMany(x => x.Value).ToList();
                        }
                    }
                    else if (this.topDistances.Count > 0)
                    {
                        distances = this.topDistances.SelectMany(x => x.Value).ToList();
                    }
                    break;
            }

            // Reached when neither side of the requested axis has data; every recorded distance
            // from all four sides is then pooled.
            if (distances == null)
            {
                distances = new List<float>();
                distances.AddRange(this.leftDistances.SelectMany(x => x.Value));
                distances.AddRange(this.rightDistances.SelectMany(x => x.Value));
                distances.AddRange(this.topDistances.SelectMany(x => x.Value));
                distances.AddRange(this.bottomDistances.SelectMany(x => x.Value));
            }

            // If nothing was recorded at all, the fixed default of 100 is returned.
            if (distances.Count == 0)
            {
                return 100;
            }
            else
            {
                // Returns the mode, with values grouped by exact float equality, so 40 and 40.5
                // count as different. OrderByDescending is stable and GroupBy keeps
                // first-appearance order, so a tie goes to the value that comes first in the
                // chosen list; [60, 40, 40, 60] returns 60.
                return distances.GroupBy(x => x).OrderByDescending(x => x.Count()).Select(x => x.Key).FirstOrDefault();
            }
        }
    }
}
