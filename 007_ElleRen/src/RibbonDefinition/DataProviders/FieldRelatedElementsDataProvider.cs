/*
 * Collects the diagram elements that a field's type refers to, for a dynamic ribbon menu linking a
 * field to related elements. For a typed field it walks the field's type, and for an operation
 * field it also walks every parameter type. AddItemForType resolves each referenced model element
 * to a diagram element, preferring the context diagram over the rest of the context project. It
 * adds one button per diagram element, with its icon and the element as data.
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
using GarreTix.Localization;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Icons;


namespace ElleRen.RibbonDefinition.DataProviders
{
	public class FieldRelatedElementsDataProvider : DynamicItemsProvider
	{
		private ConcreteField ConcreteField => Processor?.ContextConcreteField;
		private IElementField Field => Processor?.ContextField;

		/// <summary>
		/// Every read advances the counter, so GetData's compare and its final assignment each
		/// consume a value. E.g. from 0 the compare reads 1 and the caller receives 2; passing 2
		/// back compares against 3, so the list is rebuilt.
		/// </summary>
		public override int CurrentDataVersion
		{
			get
			{
				version++;
				return version;
			}
		}
		private int version = 0;

		public FieldRelatedElementsDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				var localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Roles");
				var elementWithRoleFormat = localizer.Get("ElementWithRole", false) ?? "{0} ({1} in {2})";

				var items = new List<DataItem>();
				// A typed field qualifies when its type references an element or has template
				// parameters, since those parameters may reference elements.
				if (Field is ITypedField typedField && (typedField.Type?.ReferencedElement != null || (typedField.Type != null && typedField.Type.TemplateParameters.Count > 0)))
				{
					AddItemForType(items, typedField.Type, dpi);
				}

				if (Field is OperationField operationField)
				{
					foreach (var parameter in operationField.Parameters)
					{
						AddItemForType(items, parameter.Type, dpi);
					}
				}

				cache = new List<IDataItem>();
				cache.AddRange(items);
			}

			dataVersion = CurrentDataVersion;
			return cache;
		}

		/// <summary>
		/// Descends into the base type and template parameters only when this level adds no new
		/// item. An element already listed, or not on any diagram, falls through to that deeper
		/// search; e.g. for a generic whose own element is not shown anywhere, its parameters are
		/// searched next.
		/// </summary>
		private DataItem AddItemForType(List<DataItem> items, UmlType type, int dpi)
		{
			var element = type?.ReferencedElement;
			if (element != null)
			{
				var diagramElement = Processor.ContextDiagram.FindElements(x =>
					x.ModelElement == element).FirstOrDefault() ?? Processor.ContextProject.FindDiagramElements(
					x => x.ModelElement == element).FirstOrDefault();
				if (diagramElement != null)
				{
					if (!items.Any(x => x.Data == diagramElement))
					{
						var name = diagramElement.Name;
						var rel = new DataItem(DataItemType.Button, name, null, null);
						rel.Data = diagramElement;
						rel.Image = ProjectTreeIcons.ImageList.GetImage(diagramElement.GetIconKey(), GarreTix.Common.Collections.IconSize.Size16, dpi);
						items.Add(rel);
						return rel;
					}
				}
			}

			if (type == null) return null;
			if (type.BaseType != null) AddItemForType(items, type.BaseType, dpi);
			foreach (var parameter in type.TemplateParameters)
			{
				AddItemForType(items, parameter, dpi);
			}

			return null;
		}
	}
}
