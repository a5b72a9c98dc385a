/*
 * Base contract for fields shown in element compartments. Each field has an identifier, an owning
 * model element and compartment, and a filtered-out flag. It also answers whether a dragged
 * element or field can be dropped on it, and what the drop results in.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Fields;

    public interface IElementField
    {
        DiagramItems.Common.FieldPartType DefaultFieldPart { get; }
        string Uid { get; set; }
        ModelElementBase OwnerElement { get; set; }
        DiagramItems.MultiPartElements.IElementCompartment OwningCompartment { get; set; }
        bool IsFilteredOut { get; set; } //It should be filtered out, but we leave it in the project to be compatible with other older versions
        /// <summary>
        /// Sets the field's value from an untyped object.
        /// </summary>
        void SetValue(object newValue);
        string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element);
        string GetActionNameForRepresentingElementSetting(IModelElement element);
        /// <summary>
        /// Each drop check has a matching drop method below, for diagram elements, model elements
        /// and other fields.
        /// </summary>
        bool CanBeElementDroppedToThisField(IConcreteDiagramElement element);
        bool CanBeElementDroppedToThisField(IModelElement element);
        bool CanBeFieldDroppedToThisField(IElementField element);
        DropElementResult DropElementToThisField(IConcreteDiagramElement element);
        DropElementResult DropElementToThisField(IModelElement element);
        DropElementResult DropFieldToThisField(IElementField element);
        /// <summary>
        /// Lists the model elements the field refers to.
        /// </summary>
        List<IModelElement> GetAllReferencedElements();
        bool IsConditionFulfilled(string condition);
    }
