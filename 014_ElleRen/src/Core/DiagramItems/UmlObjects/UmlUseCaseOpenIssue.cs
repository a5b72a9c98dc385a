using System;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// A question about a use case that is still to be settled: its ID within the use case and
    /// its formatted description.
    /// </summary>
    [Serializable]
    public class UmlUseCaseOpenIssue
    {
        public string CustomID { get; set; }

        public FormattedText Description { get; set; }

        public override string ToString()
        {
            return CustomID;
        }
    }
}
