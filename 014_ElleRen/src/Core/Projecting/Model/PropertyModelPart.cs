using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarreTix.Localization;

namespace ElleRen.Core.Projecting.Model;

/// <summary>
/// A property of a model element that is marked as a model part: its name, its caption, its
/// present value and how the part is shown.
/// </summary>
public class PropertyModelPart
{
	public PropertyModelPart(string name, string localizedName, object value, ModelPartAttribute modelPart)
	{
		Name = name;
		LocalizedName = localizedName;
		Value = value;
		ModelPart = modelPart;
	}

	public string Name { get; }

	public string LocalizedName { get; }

	public object Value { get; }

	public ModelPartAttribute ModelPart { get; }

	/// <summary>
	/// One part for each bool property of the element marked [ModelPart] (system properties only
	/// when asked), captioned by the localizer's text for its name, else by the attribute's name,
	/// else by the property name.
	/// </summary>
	public static IEnumerable<PropertyModelPart> GetBooleanModelParts(IModelElement element, SpecializedLocalizer localizer, bool includeSystemProperties)
	{
		if (element == null)
			return Enumerable.Empty<PropertyModelPart>();
		return element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
			.Where(p => p.PropertyType == typeof(bool) && p.CanRead)
			.Select(p => new { Property = p, Part = p.GetCustomAttribute<ModelPartAttribute>(true) })
			.Where(x => x.Part != null && (includeSystemProperties || !x.Part.IsSystemProperty))
			.Select(x =>
			{
				string localized = localizer?.Get(x.Property.Name, false);
				string caption = !string.IsNullOrEmpty(localized) ? localized : x.Part.Name ?? x.Property.Name;
				return new PropertyModelPart(x.Property.Name, caption, x.Property.GetValue(element), x.Part);
			})
			.OrderBy(x => x.ModelPart.Priority)
			.ToList();
	}
}
