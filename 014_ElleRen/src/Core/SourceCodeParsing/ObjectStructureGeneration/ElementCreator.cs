using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// Puts generated elements (made in a project of their own) into a project's diagrams: their
    /// diagram elements, a free place for them, and the types their fields use that the project
    /// lacks.
    /// </summary>
    public static class ElementCreator
    {
        /// <summary>
        /// The diagram element of a model element at its default size; a relation's ends are the
        /// diagram elements made of its ends in the same run (allElements), else the first ones of
        /// them that the diagram shows.
        /// </summary>
        public static IConcreteDiagramElement CreateConcreteItem(Diagram diagram, IModelElement element, IDictionary<IModelElement, IConcreteDiagramElement> allElements)
        {
            IConcreteDiagramElement item = element.CreateDiagramElement();
            if (item is ConcreteRelation relation && element is IAbstractRelation abstractRelation)
            {
                relation.FromItem = GetEnd(diagram, abstractRelation.FromItem, allElements);
                relation.ToItem = GetEnd(diagram, abstractRelation.ToItem, allElements);
            }
            else if (item != null && item.Bounds.Size.IsEmpty)
                item.SetDefaultSize();
            return item;
        }

        private static IConcreteDiagramElement GetEnd(Diagram diagram, IModelElement end, IDictionary<IModelElement, IConcreteDiagramElement> allElements)
        {
            if (end == null)
                return null;
            return allElements.TryGetValue(end, out IConcreteDiagramElement item) && item != null ? item : diagram.GetFirstItem(end.Uid);
        }

        /// <summary>
        /// Moves the element to the first place of the area (the diagram's visible part) where it
        /// covers no other element; to the area's top left corner when there is none.
        /// </summary>
        public static void FindFreePosition(IConcreteDiagramElement element, Diagram diagram, RectangleF area)
        {
            const float step = 20;
            SizeF size = element.Bounds.Size;
            for (float y = area.Top + step; y + size.Height <= area.Bottom; y += step)
                for (float x = area.Left + step; x + size.Width <= area.Right; x += step)
                    if (diagram.IsEmptySpace(new RectangleF(new PointF(x, y), size)))
                    {
                        element.Bounds = new RectangleF(new PointF(x, y), size);
                        return;
                    }
            element.Bounds = new RectangleF(new PointF(area.Left + step, area.Top + step), size);
        }

        /// <summary>
        /// The commands that add to the project the types that the element's fields use and the
        /// project lacks; a type of a name the project has is replaced by the project's one. Types in
        /// createdTypes are taken as added already, and the added ones join them.
        /// </summary>
        public static List<Command> CreateNewTypeCommands(Project project, IModelElement element, HashSet<UmlType> createdTypes = null)
        {
            var knownTypes = new HashSet<UmlType>(project.TypeManager.GetAllTypes(true));
            var newTypes = new List<UmlType>();
            UmlType Resolve(UmlType type)
            {
                if (UmlType.IsEmpty(type) || knownTypes.Contains(type))
                    return type;
                UmlType existing = project.TypeManager.GetTypeByName(type.Name);
                if (existing != null)
                    return existing;
                if (createdTypes == null || createdTypes.Add(type))
                    newTypes.Add(type);
                knownTypes.Add(type);
                return type;
            }
            foreach (INamedField field in element.GetAllNamedFields())
            {
                if (field is ITypedField typed)
                    typed.Type = Resolve(typed.Type);
                if (field is OperationField operation)
                {
                    operation.ReturnType = Resolve(operation.ReturnType);
                    operation.Parameters.ForEach(x => x.Type = Resolve(x.Type));
                }
            }
            return newTypes.Count == 0 ? new List<Command>() : new List<Command> { new AddTypesCommand(project, newTypes) };
        }

        /// <summary>Adds types to the project's custom types; undo takes them out.</summary>
        private class AddTypesCommand(Project project, List<UmlType> types) : Command(types)
        {
            public override Command Execute()
            {
                Redo();
                return this;
            }

            public override void Undo()
            {
                types.ForEach(project.TypeManager.CustomTypes.RemoveType);
            }

            public override void Redo()
            {
                types.ForEach(project.TypeManager.CustomTypes.AddType);
            }
        }
    }
}
