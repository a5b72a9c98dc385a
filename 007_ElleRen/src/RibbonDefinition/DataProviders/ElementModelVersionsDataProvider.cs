/*
 * Lists every version of the model element in the current context selection as checkbox items for
 * a dynamic ribbon menu. Each item is labelled with the version and element names and shows a
 * thumbnail of the element's first diagram occurrence. It holds that version element as its data,
 * and the version that is the selected element itself is checked. The list is rebuilt on every
 * call.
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
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.Versioning;


namespace ElleRen.RibbonDefinition.DataProviders
{
	public class ElementModelVersionsDataProvider : DynamicItemsProvider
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
		/// Derived from the current time, so reads at different moments give different values.
		/// </summary>
		public override int CurrentDataVersion => DateTime.Now.ToBinary().GetHashCode();

		public ElementModelVersionsDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{

		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (Element == null)
			{
				dataVersion = CurrentDataVersion;
				return new List<IDataItem>();
			}

			// Rebuilt without comparing the incoming dataVersion, so the menu reflects the
			// versions as they are when it opens.
			ClearCache();
			cache = new List<IDataItem>();

			// The label is "versionName : elementName", and a version whose Version is null gives
			// an empty prefix, e.g. " : Order". The casts require each version to implement
			// IModelVersionable and INamedItem.
			List<DataItem> versions = ElementVersions.Select(element =>
				new DataItem(DataItemType.CheckBox, ((IModelVersionable)element).Version?.Name + " : " + ((INamedItem)element).Name, GetLayerImage(element, new Size(80, 80), dpi), null, IsChecked(element), element)).ToList();
			cache.AddRange(versions);

			dataVersion = CurrentDataVersion;
			return cache;
		}

		private bool IsChecked(IModelElement element)
		{
			return Element == element;
		}


		/// <summary>
		/// Returns null when the element has no diagram occurrence, so its item shows without an
		/// image.
		/// </summary>
		private Image GetLayerImage(IModelElement element, Size size, int dpi)
		{
			IConcreteDiagramElement firstConcrete = element.ConcreteElements.FirstOrDefault();
			if (firstConcrete != null) return BitmapDiagramExporter.GetThumbnail(firstConcrete, size, true, dpi);
			return null;
		}
	}
}
