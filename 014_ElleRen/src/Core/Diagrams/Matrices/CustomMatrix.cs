using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Matrices
{
    /// <summary>
    /// A matrix whose roles are its own: each instance keeps its own role table, empty until roles are added to it.
    /// </summary>
    [Serializable]
    public class CustomMatrix : Matrix
    {
        private readonly Dictionary<string, MatrixRole> roles = new Dictionary<string, MatrixRole>();

        public override string MatrixTypeName
        {
            get { return "custom"; }
        }

        public override Dictionary<string, MatrixRole> Roles
        {
            get { return roles; }
        }

        protected CustomMatrix() { }

        public CustomMatrix(Project project) : base(project) { }
    }
}
