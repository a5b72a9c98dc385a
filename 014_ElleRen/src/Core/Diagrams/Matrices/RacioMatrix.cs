/*
 * Defines the "racio" matrix type. Its five roles add O (Omitted) to the RACI set, all kept in a
 * static dictionary keyed by code.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class RacioMatrix : Matrix
    {
        /// <summary>
        /// Static, so every RacioMatrix shares this one dictionary. The keys match each role's
        /// code.
        /// </summary>
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"R", new MatrixRole("R", "Responsible")},
            {"A", new MatrixRole("A", "Accountable")},
            {"C", new MatrixRole("C", "Consulted")},
            {"I", new MatrixRole("I", "Informed")},
            {"O", new MatrixRole("O", "Omitted")}
        };

        public override string MatrixTypeName
        {
            get { return "racio"; }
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
        protected RacioMatrix() { }

        public RacioMatrix(Project project) : base(project) { }
    }
}
