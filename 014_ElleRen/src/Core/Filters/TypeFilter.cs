/*
 * Matches model elements whose runtime class the meta model maps to the type id TypeName. The map
 * is loaded once and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches elements of the element type that the meta model names by <see cref="TypeName"/>
    /// (an id such as "class").
    /// </summary>
    public class TypeFilter : ElementValueFilter
    {
        /// <summary>
        /// Static and filled on the first Matches call of any instance; later calls reuse it.
        /// </summary>
        private static Dictionary<Type, string> elementTypeIds;

        public string TypeName { get; set; }

        protected override string Kind => "type";

        protected override string Value => TypeName;

        public TypeFilter(string typeName)
        {
            TypeName = typeName;
        }

        public override bool Matches(IModelElement item)
        {
            elementTypeIds ??= AllTypes.GetElementTypes();
            // The exact runtime type is looked up, so a class missing from the map never matches,
            // even if its base class is listed.
            return elementTypeIds.TryGetValue(item.GetType(), out string id) && id == TypeName;
        }

        public static TypeFilter Load(XElement xelem)
        {
            // The id is read from the same value attribute as the other element-value filters.
            return new TypeFilter(GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value")));
        }

        protected override Filter CloneFilter()
        {
            return new TypeFilter(TypeName);
        }
    }
}
