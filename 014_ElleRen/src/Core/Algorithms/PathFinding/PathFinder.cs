/*
 * Searches a DiagramMap grid for a path from StartNode to EndNode by growing a list of PathCursor
 * objects one cell at a time. FindPath seeds the list with the start cursor. It then calls
 * EvaluateCursors with a rising currentStep until a cursor reaches the end, the list runs dry, or
 * a step limit based on the map size is hit. ProcessCursor writes currentStep into a cell's Steps
 * when it first claims the cell, so zero means unclaimed and claimed cells are not entered again.
 * Steps written by one FindPath call stay in the map. Line cells are entered only in a second pass
 * per cursor, and a chain may take at most two of them without free cells in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Algorithms.PathFinding
{
    public class PathFinder
    {
        #region Private Members

        private DiagramMap map;

        private DiagramNode startNode;

        private DiagramNode endNode;

        /// <summary>
        /// Open cursors. EvaluateCursors removes each cursor it expands and appends the ones it
        /// creates, and ProcessCursor appends the final cursor last.
        /// </summary>
        private List<PathCursor> cursors = new List<PathCursor>();

        /// <summary>
        /// Stamped into Steps of newly claimed cells; it starts at 1 so that a claimed cell never
        /// reads as zero.
        /// </summary>
        private int currentStep;

        #endregion

        #region Public Properties

        public DiagramMap Map
        {
            get
            {
                return this.map;
            }
            set
            {
                this.map = value;
            }
        }

        public DiagramNode StartNode
        {
            get
            {
                return this.startNode;
            }
            set
            {
                this.startNode = value;
            }
        }

        public DiagramNode EndNode
        {
            get
            {
                return this.endNode;
            }
            set
            {
                this.endNode = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        public PathFinder(DiagramMap map)
        {
            this.map = map;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the list of nodes along the chain of the last cursor, running from the start, or
        /// null when no open cursors remain.
        /// </summary>
        public List<DiagramNode> FindPath()
        {
            cursors.Clear();

            var startCursor = new PathCursor(this.startNode);
            cursors.Add(startCursor);

            // make sure that there's always an end
            // condition
            int maxSteps = (int)((map.Width + map.Height) * 1.5f);
            currentStep = 1;

            // EvaluateCursors runs first in the condition, so a success stops the loop before the
            // other tests are made.
            while (! this.EvaluateCursors() &&
                   cursors.Count > 0 &&
                   currentStep < maxSteps)
            {
                ++currentStep;
            }

            // cursors empty? is is no possible path...
            if (cursors.Count == 0)
            {
                return null;
            }

            // we've got it, grab the path
            PathCursor bestCursor = cursors.Last();
            // When EvaluateCursors returned true, the last cursor is the copy ProcessCursor
            // appended on reaching the end node; its chain is reversed so the list runs from the
            // start.
            var path = bestCursor.GetPreviousCursors()
                                    .Reverse()
                                    .Select(x => x.Node)
                                    .ToList();

            return path;
        }

        /// <summary>
        /// Returns the first neighbour, tried left, up, right, then down, that lies on the map and
        /// has Steps equal to stepIndex, or null when none does.
        /// </summary>
        private DiagramNode? GetStepNode(DiagramNode cursor, int stepIndex)
        {
            DiagramNode newNode = cursor.Add(-1, 0);
            if (this.HasNodeStepIndex(newNode, stepIndex))
            {
                return newNode;
            }

            newNode = cursor.Add(0, -1);
            if (this.HasNodeStepIndex(newNode, stepIndex))
            {
                return newNode;
            }

            newNode = cursor.Add(1, 0);
            if (this.HasNodeStepIndex(newNode, stepIndex))
            {
                return newNode;
            }

            newNode = cursor.Add(0, 1);
            if (this.HasNodeStepIndex(newNode, stepIndex))
            {
                return newNode;
            }

            return null;
        }

        /// <summary>
        /// Bounds are checked before the map lookup, so GetDiagramNodeData is only asked for cells
        /// inside Width and Height.
        /// </summary>
        private bool HasNodeStepIndex(DiagramNode node, int stepIndex)
        {
            return node.X >= 0 && node.Y >= 0 &&
                   node.X < map.Width && node.Y < map.Height &&
                   map.GetDiagramNodeData(node.X, node.Y).Steps == stepIndex;
        }

        /// <summary>
        /// Returns true as soon as a neighbour of some cursor is the end node. Count is read again
        /// on every turn, so cursors appended during this call are also expanded within it.
        /// </summary>
        private bool EvaluateCursors()
        {
            var iteration = 0;
            while (iteration < this.cursors.Count)
            {
                PathCursor cursor = this.cursors[iteration];
                // A cursor outside the map is dropped without being expanded.
                if (cursor.Node.X >= 0 && cursor.Node.Y >= 0 &&
                    cursor.Node.X < map.Width && cursor.Node.Y < map.Height)
                {
                    // the first iteration we allow for first-line consideration
                    // but no crossing. On the second iteration we handle the
                    // first-line crossing logic.
                    for (var i = 0; i <= 1; ++i)
                    {
                        var wasLine = false;
                        // Tries the four directions starting at DirectionIndex and wrapping
                        // around; for example, a DirectionIndex of 2 gives right, down, left, up.
                        for (var j = cursor.DirectionIndex; j < cursor.DirectionIndex+4; ++j)
                        {
                            switch (j % 4)
                            {
                                case 0:

                                    PathCursor leftCursor = cursor.Add(-1, 0);
                                    // Children always get DirectionIndex 0, so their own expansion
                                    // starts with left.
                                    leftCursor.DirectionIndex = 0;
                                    if (this.ProcessCursor(leftCursor, i == 0, ref wasLine))
                                    {
                                        return true;
                                    }

                                    break;

                                case 1:

                                    PathCursor upCursor = cursor.Add(0, -1);
                                    upCursor.DirectionIndex = 0;
                                    if (this.ProcessCursor(upCursor, i == 0, ref wasLine))
                                    {
                                        return true;
                                    }

                                    break;

                                case 2:

                                    PathCursor rightCursor = cursor.Add(1, 0);
                                    rightCursor.DirectionIndex = 0;
                                    if (this.ProcessCursor(rightCursor, i == 0, ref wasLine))
                                    {
                                        return true;
                                    }

                                    break;

                                case 3:

                                    PathCursor downCursor = cursor.Add(0, 1);
                                    downCursor.DirectionIndex = 0;
                                    if (this.ProcessCursor(downCursor, i == 0, ref wasLine))
                                    {
                                        return true;
                                    }

                                    break;
                            }
                        }

                        // The crossing pass runs only when the first pass met an unclaimed line
                        // cell. Free cells claimed in the first pass already have a nonzero Steps,
                        // so the second pass skips them.
                        if (!wasLine)
                        {
                            break;
                        }
                    }
                }

                // Removing at this index shifts the next cursor into it, so the index, left
                // unchanged, visits that cursor next.
                this.cursors.Remove(cursor);
                --iteration;
                ++iteration;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when cursor is on the end node; otherwise it may claim the cell,
        /// append a child cursor or set wasLine.
        /// </summary>
        private bool ProcessCursor(PathCursor cursor, bool firstIteration, ref bool wasLine)
        {
            // The end check comes before the bounds and type checks, so the end node is accepted
            // whatever its type or Steps.
            if (cursor.Node.Equals(this.endNode))
            {
                // The copy links back to cursor, and FindPath reads it from the end of the list.
                PathCursor mostFitCursor = new PathCursor(cursor);
                this.cursors.Add(mostFitCursor);
                return true;
            }

            // within bounds?
            if (cursor.Node.X >= 0 &&
                cursor.Node.Y >= 0 &&
                cursor.Node.X < map.Width &&
                cursor.Node.Y < map.Height)
            {
                var data = map.GetDiagramNodeData(cursor.Node.X, cursor.Node.Y);

                // empty yet?
                if (data.Steps == 0)
                {
                    // nothing blocking this cursor?
                    if (data.Type == DiagramNodeType.FreeSpace)
                    {
                        // Claiming the cell here keeps other cursors from adding it again, in this
                        // step or later ones.
                        data.Steps = currentStep;
                        var newCursor = new PathCursor(cursor);
                        // Each free cell lowers the crossing count by one, never below zero; for
                        // example, a count of 2 becomes 1 after one free step.
                        newCursor.CrossLineSteps = Math.Max(newCursor.CrossLineSteps - 1, 0);
                        this.cursors.Add(newCursor);
                    }
                    else
                        // first (or second) iteration
                        if (firstIteration)
                    {
                        // In the first pass an unclaimed line cell is left unclaimed and only
                        // reported. A cell whose type is neither FreeSpace nor Line is never
                        // entered.
                        if (data.Type == DiagramNodeType.Line)
                        {
                            // mark it as a line so that the outer
                            // logic can decide if a crossed iteration
                            // makes sense
                            wasLine = true;
                            return false;
                        }
                    }
                    else
                    {
                        // for the second iteration
                        if (data.Type == DiagramNodeType.Line && cursor.CrossLineSteps < 2)
                        {
                            // Example: two line cells in a row take the count from 0 to 1 to 2,
                            // and a third line cell is then refused until a free step lowers the
                            // count.
                            data.Steps = currentStep;
                            PathCursor newCursor = new PathCursor(cursor);
                            newCursor.CrossLineSteps++;
                            this.cursors.Add(newCursor);
                        }
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
