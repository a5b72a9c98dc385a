/*
 * Defines the "racivs" matrix type. Its six roles extend the RACI set with V (Verify) and S
 * (Signatory), and all are kept in a static dictionary keyed by code.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class RaciVsMatrix : Matrix
    {
        /// <summary>
        /// Static, so every RaciVsMatrix shares this one dictionary. The keys match each role's
        /// code.
        /// </summary>
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"R", new MatrixRole("R", "Responsible")},
            {"A", new MatrixRole("A", "Accountable")},
            {"C", new MatrixRole("C", "Consulted")},
            {"I", new MatrixRole("I", "Informed")},
            {"V", new MatrixRole("V", "Verify")},
            {"S", new MatrixRole("S", "Signatory")}
        };

        public override string MatrixTypeName
        {
            get { return "racivs"; }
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
        protected RaciVsMatrix() { }

        public RaciVsMatrix(Project project) : base(project) { }
    }
}
