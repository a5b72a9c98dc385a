using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Management;

namespace ElleRen.Core.Projecting.Cooperation
{
    /// <summary>A team member's comment on a model element (its <see cref="CooperationData"/>).</summary>
    public class Comment
    {
        public Person Author { get; set; }
        public DateTime CreationDate { get; set; } = DateTime.Now;
        public FormattedText Text { get; set; } = new FormattedText();
    }
}
