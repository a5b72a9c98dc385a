/*
 * Matches model elements by the name of their runtime class, compared with TypeName.
 */
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches elements whose class (the system type, by its name) is TypeName.
    /// </summary>
    public class SystemTypeFilter : ElementValueFilter
    {
        public string TypeName { get; set; }

        protected override string Kind => "system-type";

        protected override string Value => TypeName;

        public SystemTypeFilter(string typeName)
        {
            TypeName = typeName;
        }

        public override bool Matches(IModelElement item)
        {
            // Accepts either the short or the namespace-qualified name, e.g. "Foo" or "Ns.Foo",
            // compared exactly with case; null never matches.
            return item != null && (item.GetType().Name == TypeName || item.GetType().FullName == TypeName);
        }

        public static SystemTypeFilter Load(XElement xelem)
        {
            return new SystemTypeFilter(GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value")));
        }

        protected override Filter CloneFilter()
        {
            return new SystemTypeFilter(TypeName);
        }
    }
}
