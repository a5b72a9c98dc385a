/*
 * Pairs a model part property with an optional context object; both can be replaced after
 * construction.
 */
namespace ElleRen.Core.Generation.TemplateEvaluating;

public class ModelPartPropertyWithContext
{
	public object? Context { get; set; }
	public ModelPartProperty Property { get; set; }

	public ModelPartPropertyWithContext(object? context, ModelPartProperty property)
	{
		Context = context;
		Property = property;
	}
}
