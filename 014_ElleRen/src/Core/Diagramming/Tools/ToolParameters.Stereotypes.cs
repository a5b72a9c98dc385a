using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// The stereotypes a tool gives to every element it creates (the ArchiMate business actor,
    /// say).
    /// </summary>
    public partial class ToolParameters
    {
        private readonly List<Stereotype> stereotypes = new List<Stereotype>();

        public ToolParameters()
        {
        }

        public ToolParameters(IEnumerable<Stereotype> stereotypes)
        {
            this.stereotypes.AddRange(stereotypes);
        }

        public IReadOnlyList<Stereotype> Stereotypes => stereotypes;

        /// <summary>
        /// The one stereotype of tools that give a single one; setting it replaces the others.
        /// </summary>
        public Stereotype Stereotype
        {
            get { return stereotypes.FirstOrDefault(); }
            set
            {
                stereotypes.Clear();
                if (value != null)
                    stereotypes.Add(value);
            }
        }
    }
}
