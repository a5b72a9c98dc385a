/*
 * Defines the "rasci" matrix type. Its five roles insert S (Support) between A and C, and all are
 * kept in a static dictionary keyed by code.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class RasciMatrix : Matrix
    {
        /// <summary>
        /// Static, so every RasciMatrix shares this one dictionary. The keys match each role's
        /// code.
        /// </summary>
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"R", new MatrixRole("R", "Responsible")},
            {"A", new MatrixRole("A", "Accountable")},
            {"S", new MatrixRole("S", "Support")},
            {"C", new MatrixRole("C", "Consulted")},
            {"I", new MatrixRole("I", "Informed")}
        };

        public override string MatrixTypeName
        {
            get { return "rasci"; }
        }

        public override Dictionary<string, MatrixRole> Roles
        {
            // Returns the shared dictionary itself, so any change made through it affects all
            // instances.
            get { return roles; }
        }

        /// <summary>
        /// Creates an instance without a project.
        /// </summary>
        protected RasciMatrix() { }

        public RasciMatrix(Project project) : base(project) { }
    }
}
