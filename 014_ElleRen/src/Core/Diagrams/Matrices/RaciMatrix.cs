/*
 * Defines the "raci" matrix type, whose roles are R, A, C and I, each stored in a static
 * dictionary under its own code.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class RaciMatrix : Matrix
    {
        /// <summary>
        /// Static, so every RaciMatrix shares this one dictionary. The keys match each role's code.
        /// </summary>
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"R", new MatrixRole("R", "Responsible")},
            {"A", new MatrixRole("A", "Accountable")},
            {"C", new MatrixRole("C", "Consulted")},
            {"I", new MatrixRole("I", "Informed")}
        };

        public override string MatrixTypeName
        {
            get { return "raci"; }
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
        protected RaciMatrix() { }

        public RaciMatrix(Project project) : base(project) { }
    }
}
