using System.Linq;
using System.Xml.Linq;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches the collaborations whose name matches and the elements that a relationship joins
    /// to one of them (its roles).
    /// </summary>
    public class CollaborationFilter : ElementValueFilter
    {
        public string Collaboration { get; set; }

        protected override string Kind => "collaboration";

        protected override string Value => Collaboration;

        public CollaborationFilter(string collaboration)
        {
            Collaboration = collaboration;
            MatchWhole = true;
        }

        public override bool Matches(IModelElement item)
        {
            if (item is UmlCollaboration)
                return MatchesString(item.Name, Collaboration);
            return item.Relations.Any(x => (x.FromItem == item ? x.ToItem : x.FromItem) is UmlCollaboration other
                && MatchesString(other.Name, Collaboration));
        }

        public static CollaborationFilter Load(XElement xelem)
        {
            return new CollaborationFilter(GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value")));
        }

        protected override Filter CloneFilter()
        {
            return new CollaborationFilter(Collaboration);
        }
    }
}
