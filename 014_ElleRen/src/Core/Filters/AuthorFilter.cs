using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Lets through the elements that the person of the given uid created (their Creator).
    /// </summary>
    public class AuthorFilter : ElementValueFilter
    {
        public string AuthorUid { get; set; }

        protected override string Kind => "author";

        protected override string Value => AuthorUid;

        public AuthorFilter(string authorUid, bool useRegex = false)
        {
            AuthorUid = authorUid;
            UseRegex = useRegex;
            MatchWhole = true;
        }

        public override bool Matches(IModelElement item)
        {
            return item?.Creator != null && MatchesString(item.Creator.Uid, AuthorUid);
        }

        public static AuthorFilter Load(XElement xelem)
        {
            return new AuthorFilter(GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value")), false);
        }

        protected override Filter CloneFilter()
        {
            return new AuthorFilter(AuthorUid, UseRegex);
        }
    }
}
