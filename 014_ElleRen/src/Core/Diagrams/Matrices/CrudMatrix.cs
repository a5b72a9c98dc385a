using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    /// <summary>
    /// Which element creates, reads, updates or deletes which. The role table is static and shared across instances.
    /// </summary>
    [Serializable]
    public class CrudMatrix : Matrix
    {
        private static Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>
        {
            {"C", new MatrixRole("C", "Create")},
            {"R", new MatrixRole("R", "Read")},
            {"U", new MatrixRole("U", "Update")},
            {"D", new MatrixRole("D", "Delete")}
        };

        public override string MatrixTypeName
        {
            get { return "crud"; }
        }

        public override Dictionary<string, MatrixRole> Roles
        {
            get { return roles; }
        }

        protected CrudMatrix() { }

        public CrudMatrix(Project project) : base(project) { }
    }
}
