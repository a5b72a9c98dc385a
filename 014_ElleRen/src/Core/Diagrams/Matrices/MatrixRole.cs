/*
 * Defines a role a matrix can assign, identified by a short code. The display name is the code
 * alone, while the tooltip and ToString combine code and name, as in "R - Responsible". Equality
 * and hashing use only the code, so two roles with the same code but different names or colors are
 * equal.
 */
using System;
using System.Drawing;
using GarreTix.Common.CommonInterfaces;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class MatrixRole : IMultiCheckItem
    {
        private string code;
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it holds default(Color) until assigned.
        /// </summary>
        private Color defaultColor;
        public Color DefaultColor
        {
            get
            {
                return defaultColor;
            }
            set
            {
                defaultColor = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return code;
            }
        }

        public string TooltipText
        {
            get
            {
                return code + " - " + name;
            }
        }

        public MatrixRole(string code, string name)
        {
            this.code = code;
            this.name = name;
        }

        public override string ToString()
        {
            return code + " - " + name;
        }

        public override int GetHashCode()
        {
            // Hashes the code only, consistent with Equals. A null code throws here.
            return code.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null argument also fails this test, so Equals(null) returns false.
            if (!(obj is MatrixRole))
            {
                return false;
            }
            else
            {
                return (obj as MatrixRole).code == code;
            }
        }
    }
}
