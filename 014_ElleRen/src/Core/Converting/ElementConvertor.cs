/*
 * Converts a model element to another concrete model type and builds the commands that swap it
 * into the project. ConvertTo creates the new element, copies properties across and makes one new
 * diagram element for each existing reference, recording old-to-new pairs. GetConvertCommands then
 * deletes the original, adds the new diagram elements grouped by diagram, and points every
 * relation end that used an old diagram element at its replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;

namespace ElleRen.Core.Converting
{
	public class ElementConvertor
	{
		public Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> ConvertedElements
		{
			get
			{
				return convertedElements;
			}
		}
		
		private IModelElement result;
		private IModelElement target;
		private Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> convertedElements = new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();
		
		public ElementConvertor(IModelElement target)
		{
			this.target = target;
		}
		
		public IModelElement ConvertTo(Type type)
		{
			// Relations may convert only to relation types and non-relations only to non-relation
			// types; any other pairing returns null.
			if (target is IAbstractRelation && !ObjectUtils.HasInterface(type, typeof(IAbstractRelation))
			    || !(target is IAbstractRelation) && ObjectUtils.HasInterface(type, typeof(IAbstractRelation))) return null;
			// The type must be a concrete subclass of ModelElement. Passing true lets Activator
			// use a non-public parameterless constructor.
			if (!type.IsSubclassOf(typeof(ModelElement)) || type.IsAbstract) return null;
			
			var allDiagrams = target.Project.GetAllReferencesOf(target);
			
			var newElement = (ModelElement)Activator.CreateInstance(type, true);
			target.CopyPropertiesTo(newElement, true);
			
			foreach (var item in allDiagrams)
			{
				var oldDiagramElement = item.Key;
				var newDiagramElement = newElement.CreateDiagramElement(oldDiagramElement.Bounds);
				oldDiagramElement.CopyPropertiesTo(newDiagramElement);
				convertedElements.Add(oldDiagramElement, newDiagramElement);
			}
			
			result = newElement;
			return result;
		}
		
		public List<Command> GetConvertCommands(Type type)
		{
			var commands = new List<Command>();
			
			ConvertTo(type);
			var converted = this.ConvertedElements;
			
			commands.Add(new DeleteFromProjectCommand(new List<IModelElement>{target}, target.Project, false));
			
			foreach (var item in converted.Values.GroupBy(x => x.ParentDiagram))
			{
				var diagram = item.Key;
				commands.Add(new AddDiagramElementsCommand(diagram, item.ToList(), false, null, true));

			}
			
			foreach (var item in converted)
			{
				var oldDiagElement = item.Key;
				var newDiagElement = item.Value;
				foreach (ConcreteRelation relation in oldDiagElement.Relationships)
				{
					// A relation whose two ends both use the old element gets both a from command
					// and a to command.
					if (relation.FromItem == oldDiagElement) commands.Add(new SetFromItemCommand(relation, newDiagElement));
					if (relation.ToItem == oldDiagElement) commands.Add(new SetToItemCommand(relation, newDiagElement));
				}
			}
			return commands;
		}
		
		public static bool CanBeConvertedAtOnce(List<IModelElement> elements)
		{
			// A mixed list of relations and non-relations returns false; an empty list returns
			// true.
			if (elements.Any(x => x is IAbstractRelation) && elements.Any(x => !(x is IAbstractRelation))) return false;
			return true;
		}
		
	}
}
