using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.TaggedValues
{
    /// <summary>
    /// More about a tagged value's type than TaggedValueType says: the items of an enumeration.
    /// </summary>
    public abstract class AddionalTypeDefinition
    {
        public abstract AddionalTypeDefinition Clone();

        public abstract XElement ToXElement();

        public static AddionalTypeDefinition FromXElement(XElement elem)
        {
            if (elem?.Name.LocalName == "enumeration")
                return new EnumerationDefinition { Items = elem.Elements("item").Select(x => new EnumerationItem(x.Value)).ToList() };
            return null;
        }
    }

    /// <summary>The values that a tagged value of a list of values may take.</summary>
    public class EnumerationDefinition : AddionalTypeDefinition
    {
        public List<EnumerationItem> Items { get; set; } = new List<EnumerationItem>();

        public override AddionalTypeDefinition Clone()
        {
            return new EnumerationDefinition { Items = Items.Select(x => new EnumerationItem(x.Text)).ToList() };
        }

        public override XElement ToXElement()
        {
            return new XElement("enumeration", Items.Select(x => new XElement("item", x.Text)));
        }
    }

    /// <summary>
    /// A tagged value that elements of the types it applies to get by default; the tagged values
    /// made from it name it as their Definition.
    /// </summary>
    public class DefaultTaggedValue
    {
        public DefaultTaggedValue(TaggedValue taggedValue)
        {
            TaggedValue = taggedValue;
        }

        /// <summary>A copy to edit; it keeps the Id, so saving it replaces the original.</summary>
        public DefaultTaggedValue(DefaultTaggedValue other)
            : this(other.TaggedValue.Clone())
        {
            Id = other.Id;
            TaggedValue.MultipleValues = other.TaggedValue.MultipleValues;
            TaggedValue.IsHidden = other.TaggedValue.IsHidden;
            TaggedValue.TypeDefinition = other.TaggedValue.TypeDefinition?.Clone();
            AppliesTo.Set(other.AppliesTo, false);
        }

        public string Id { get; set; } = Guid.NewGuid().ToString();

        /// <summary>The name, type, default value and settings of the tagged value.</summary>
        public TaggedValue TaggedValue { get; }

        /// <summary>The element types (with a stereotype, or any stereotype when it is null) that get it.</summary>
        public NotifyingList<StereotypedType> AppliesTo { get; } = new NotifyingList<StereotypedType>(null, "AppliesTo");

        public bool AppliesToElement(ElementType type, IEnumerable<Stereotype> stereotypes)
        {
            return AppliesTo.Any(x => x.Type == type?.Type && (string.IsNullOrEmpty(x.Stereotype) || stereotypes.Any(s => s?.Name == x.Stereotype)));
        }

        /// <summary>A tagged value of an element made from this one.</summary>
        public TaggedValue CreateTaggedValue()
        {
            TaggedValue result = TaggedValue.Clone();
            result.Definition = this;
            result.MultipleValues = TaggedValue.MultipleValues;
            result.IsHidden = TaggedValue.IsHidden;
            result.TypeDefinition = TaggedValue.TypeDefinition;
            return result;
        }

        public XElement ToXElement()
        {
            return new XElement("tagged-value",
                new XAttribute("id", Id),
                new XAttribute("name", TaggedValue.Name ?? ""),
                new XAttribute("type", TaggedValue.Type.ToString()),
                new XAttribute("value", TaggedValue.Value?.ToString() ?? ""),
                new XAttribute("multiple", TaggedValue.MultipleValues),
                new XAttribute("hidden", TaggedValue.IsHidden),
                AppliesTo.Select(x => new XElement("applies-to", new XAttribute("type", x.Type?.FullName ?? ""), new XAttribute("stereotype", x.Stereotype ?? ""))),
                TaggedValue.TypeDefinition?.ToXElement());
        }

        public static DefaultTaggedValue FromXElement(XElement elem)
        {
            Enum.TryParse((string)elem.Attribute("type"), out TaggedValueType type);
            var taggedValue = new TaggedValue((string)elem.Attribute("name"), type == 0 ? TaggedValueType.Text : type, (string)elem.Attribute("value"))
            {
                MultipleValues = (bool?)elem.Attribute("multiple") ?? false,
                IsHidden = (bool?)elem.Attribute("hidden") ?? false,
                TypeDefinition = AddionalTypeDefinition.FromXElement(elem.Element("enumeration"))
            };
            var result = new DefaultTaggedValue(taggedValue) { Id = (string)elem.Attribute("id") ?? Guid.NewGuid().ToString() };
            foreach (XElement appliesTo in elem.Elements("applies-to"))
            {
                Type elementType = typeof(TaggedValue).Assembly.GetType((string)appliesTo.Attribute("type") ?? "");
                string stereotype = (string)appliesTo.Attribute("stereotype");
                if (elementType != null)
                    result.AppliesTo.Add(new StereotypedType(elementType, string.IsNullOrEmpty(stereotype) ? null : stereotype));
            }
            return result;
        }

        public override string ToString()
        {
            return TaggedValue.Name;
        }
    }

    /// <summary>
    /// The default tagged values of the profile (its DefaultTaggedValues list), read on first use.
    /// </summary>
    public class TaggedValueManager
    {
        private List<DefaultTaggedValue> allTaggedValues;

        public static TaggedValueManager Instance { get; } = new TaggedValueManager();

        public List<DefaultTaggedValue> AllTaggedValues
        {
            get { Reload(false); return allTaggedValues; }
        }

        /// <summary>The names of all default tagged values.</summary>
        public IEnumerable<string> AllTags => AllTaggedValues.Select(x => x.TaggedValue.Name).Where(x => !string.IsNullOrEmpty(x)).Distinct();

        /// <summary>Reads the list unless it was read before; with force, again.</summary>
        public void Reload(bool force)
        {
            if (allTaggedValues != null && !force) return;
            var result = new List<DefaultTaggedValue>();
            GarreTixPath path = ApplicationProfile.Default.GetStandardFilePath(ApplicationProfileFileKind.DefaultTaggedValues, CommonDataMode.Default);
            string text = ApplicationProfile.Default.FileExists(path) ? ApplicationProfile.Default.LoadTextFile(path, false) : null;
            if (!string.IsNullOrWhiteSpace(text))
                result.AddRange(XDocument.Parse(text).Root.Elements("tagged-value").Select(DefaultTaggedValue.FromXElement));
            allTaggedValues = result;
        }

        /// <summary>The default tagged values that elements of the type with the stereotypes get.</summary>
        public List<DefaultTaggedValue> GetDefaultTaggedValuesFor(ElementType type, Stereotype[] stereotypes)
        {
            return AllTaggedValues.Where(x => x.AppliesToElement(type, stereotypes ?? new Stereotype[0])).ToList();
        }

        /// <summary>Replaces the list (Save writes it).</summary>
        public void UpdateTaggedValues(IEnumerable<DefaultTaggedValue> taggedValues)
        {
            allTaggedValues = taggedValues.ToList();
        }

        public void Save()
        {
            GarreTixPath path = ApplicationProfile.Default.GetStandardFilePath(ApplicationProfileFileKind.DefaultTaggedValues, CommonDataMode.Default);
            ApplicationProfile.Default.SaveTextFile(path, new XDocument(new XElement("default-tagged-values", AllTaggedValues.Select(x => x.ToXElement()))).ToString());
        }
    }
}
