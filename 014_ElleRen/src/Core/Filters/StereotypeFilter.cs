/*
 * Matches model elements that carry a stereotype whose name passes MatchesString against
 * Stereotype. Kind and Value give the base class this filter's kind and text.
 */
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches elements that have a stereotype whose name matches.
    /// </summary>
    public class StereotypeFilter : ElementValueFilter
    {
        public string Stereotype { get; set; }

        protected override string Kind => "stereotype";

        protected override string Value => Stereotype;

        public StereotypeFilter(string stereotype)
        {
            Stereotype = stereotype;
            // Load and CloneFilter both build through this constructor, so each gets MatchWhole
            // set to true whatever the source filter held.
            MatchWhole = true;
        }

        public override bool Matches(IModelElement item)
        {
            // Only ModelElement instances are checked; any other IModelElement, or null, gives
            // false.
            return item is ModelElement element && element.Stereotypes.Any(x => MatchesString(x.Name, Stereotype));
        }

        public static StereotypeFilter Load(XElement xelem)
        {
            return new StereotypeFilter(GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value")));
        }

        protected override Filter CloneFilter()
        {
            return new StereotypeFilter(Stereotype);
        }
    }
}
