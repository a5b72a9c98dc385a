using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    /// <summary>
    /// Driver, approver, contributors and informed, in decision order. The role table is static and shared across instances.
    /// </summary>
    [Serializable]
    public class DaciMatrix : Matrix
    {
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"D", new MatrixRole("D", "Driver")},
            {"A", new MatrixRole("A", "Approver")},
            {"C", new MatrixRole("C", "Contributors")},
            {"I", new MatrixRole("I", "Informed")}
        };

        public override string MatrixTypeName
        {
            get { return "daci"; }
        }

        public override Dictionary<string, MatrixRole> Roles
        {
            get { return roles; }
        }

        protected DaciMatrix() { }

        public DaciMatrix(Project project) : base(project) { }
    }
}
