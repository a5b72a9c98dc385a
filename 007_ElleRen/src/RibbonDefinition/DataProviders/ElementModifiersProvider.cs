/*
 * Builds toggle buttons for the boolean properties of the selected model element, for a dynamic
 * ribbon menu. GetData reads the element's boolean model parts with a localizer for global
 * property names and drops parts that have a custom editor or are system properties. It makes one
 * button per remaining property, checked when the property is true. Each button carries the
 * property name and the negated value as command arguments, so invoking it flips the property. The
 * cache is kept until the element or its change revision alters the version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Ribbon;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Types;


namespace ElleRen.RibbonDefinition.DataProviders
{
	public class ElementModifiersProvider : DynamicItemsProvider
	{
		public enum SelectionMode
		{
			None,
			ActiveLayer,
			OwningLayerOfSelectedElement
		}

		private IModelElement Element => Processor?.ContextSelection?.ModelElement;
		private IList<IModelElement> ElementVersions => Element?.Project.GetModelElementVersions(Element);

		/// <summary>
		/// Adds the element's hash code and ChangeRevision in long arithmetic, then reduces modulo
		/// Int32.MaxValue to fit an int; e.g. 2147483000 + 1000 gives 353. Zero when nothing is
		/// selected.
		/// </summary>
		public override int CurrentDataVersion => Element == null ? 0 : (int)(((long)Element.GetHashCode() + (long)Element.ChangeRevision) % Int32.MaxValue);

		public ElementModifiersProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{

		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (Element == null)
			{
				dataVersion = CurrentDataVersion;
				return new List<IDataItem>();
			}

			// A caller passing -1 forces a rebuild even if that value happens to equal the
			// computed version.
			if (dataVersion != CurrentDataVersion || dataVersion == -1)
			{
				ClearCache();
				cache = new List<IDataItem>();
				var localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Properties");

				var elementProperties = PropertyModelPart.GetBooleanModelParts(Element, localizer, false);
				var items = elementProperties
					.Where(x => !x.ModelPart.HasCustomEditor && !x.ModelPart.IsSystemProperty)
					.Select(element =>
						new DataItem(DataItemType.Button, element.LocalizedName, null, null, (bool)element.Value,
							new CommandArgument[]
							{
								new CommandArgument((object)element.Name),
								new CommandArgument((object)(!(bool)element.Value))
							})).ToList();
				cache.AddRange(items);
			}

			dataVersion = CurrentDataVersion;
			return cache;
		}

		private bool IsChecked(IModelElement element)
		{
			return Element == element;
		}


		private Image GetLayerImage(IModelElement element, Size size, int dpi)
		{
			IConcreteDiagramElement firstConcrete = element.ConcreteElements.FirstOrDefault();
			if (firstConcrete != null) return BitmapDiagramExporter.GetThumbnail(firstConcrete, size, true, dpi);
			return null;
		}
	}
}
