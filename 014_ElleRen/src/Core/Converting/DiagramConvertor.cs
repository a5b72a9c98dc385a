using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Converting
{
	/// <summary>
	/// Converts a diagram into a diagram of another notation beside it in its folder: each element
	/// becomes a new element of the other notation, with its name, its attributes and its place,
	/// and each connector between two converted elements a connector of the other notation.
	/// The source diagram stays as it is; one undo takes the new diagram away.
	/// </summary>
	public static class DiagramConvertor
	{
		/// <summary>Classes become entities with their attributes, associations relationships with their multiplicities.</summary>
		public static Command ToEntityRelationshipDiagram(Diagram diagram)
		{
			if (!(diagram is UmlClassDiagram)) return null;
			return Convert(diagram, new EntityRelationshipDiagram(diagram.Folder), e => e.ModelElement is UmlClass umlClass ? ToEntity(umlClass) : null,
				r => r.ModelElement is UmlAssociation association ? new ErdRelation(diagram.Project, association.Name)
				{
					StartMultiplicity = association.StartRole?.Multiplicity,
					EndMultiplicity = association.EndRole?.Multiplicity
				} : null);
		}

		/// <summary>Entities become classes with their attributes, relationships associations with their multiplicities.</summary>
		public static Command ToUmlClassDiagram(Diagram diagram)
		{
			if (!(diagram is EntityRelationshipDiagram)) return null;
			return Convert(diagram, new UmlClassDiagram(diagram.Folder), e => e.ModelElement is ErdEntity entity ? ToClass(entity) : null,
				r => r.ModelElement is ErdRelation relation ? ToAssociation(diagram.Project, relation.Name, relation.StartMultiplicity, relation.EndMultiplicity) : null);
		}

		/// <summary>
		/// Chen entities become entities holding the attributes joined to them (a key attribute is a
		/// primary key); a Chen relationship between two entities becomes a relationship, with the
		/// cardinalities that the participations joined to it give each entity.
		/// </summary>
		public static Command ChenToEntityRelationshipDiagram(Diagram diagram)
		{
			if (!(diagram is ChenEntityRelationshipDiagram)) return null;
			return Convert(diagram, new EntityRelationshipDiagram(diagram.Folder), e => e.ModelElement is ErdChenEntity chenEntity ? ChenToEntity(e, chenEntity) : null,
				r =>
				{
					if (!(r.ModelElement is ErdChenRelationship relationship)) return null;
					List<ConcreteRelation> participations = r.Relationships.OfType<ConcreteRelation>().Where(p => p.ModelElement is ErdChenParticipation).ToList();
					string Cardinality(IConcreteDiagramElement end) => ChenCardinality((participations.FirstOrDefault(p => p.FromItem == end || p.ToItem == end)?.ModelElement as ErdChenParticipation)?.Multiplicity);
					return new ErdRelation(diagram.Project, relationship.Name) { StartMultiplicity = Cardinality(r.FromItem), EndMultiplicity = Cardinality(r.ToItem) };
				});
		}

		private static Command Convert(Diagram diagram, Diagram target, Func<IConcreteDiagramElement, IModelElement> convertElement, Func<ConcreteRelation, IModelElement> convertRelation)
		{
			if (diagram.Folder == null) return null;
			target.Name = diagram.Name;
			var converted = new Dictionary<IConcreteDiagramElement, IConcreteDiagramElement>();
			foreach (IConcreteDiagramElement element in diagram.AllElements.Where(e => !(e is ConcreteRelation)))
			{
				IModelElement model = convertElement(element);
				if (model != null)
					converted[element] = model.CreateDiagramElement(element.Bounds);
			}
			var elements = converted.Values.ToList();
			foreach (ConcreteRelation relation in diagram.AllElements.OfType<ConcreteRelation>())
			{
				if (relation.FromItem == null || relation.ToItem == null || !converted.TryGetValue(relation.FromItem, out var from) || !converted.TryGetValue(relation.ToItem, out var to))
					continue;
				if (convertRelation(relation) is IAbstractRelation model && model.CreateDiagramElement(relation.Bounds) is ConcreteRelation copy)
				{
					model.FromItem = from.ModelElement;
					model.ToItem = to.ModelElement;
					copy.FromItem = from;
					copy.ToItem = to;
					elements.Add(copy);
				}
			}
			if (elements.Count == 0) return null;
			return new CombinedCommand("ConvertDiagram", new List<GarreTix.Common.Commands.Command>
			{
				new AddNewDiagramCommand(diagram.Folder, target, false),
				new AddDiagramElementsCommand(target, elements)
			});
		}

		private static ErdEntity ToEntity(UmlClass umlClass)
		{
			var entity = new ErdEntity(umlClass.Project, umlClass.Name);
			foreach (AttributeField attribute in umlClass.Attributes)
				entity.AddAttribute(new ErdEntityAttribute(attribute.Name) { Type = attribute.Type, DefaultValue = attribute.DefaultValue });
			return entity;
		}

		private static UmlClass ToClass(ErdEntity entity)
		{
			var umlClass = new UmlClass(entity.Project, entity.Name);
			foreach (ErdEntityAttribute attribute in entity.Attributes)
				umlClass.AddAttribute(new AttributeField(attribute.Name) { Type = attribute.Type, DefaultValue = attribute.DefaultValue });
			return umlClass;
		}

		private static UmlAssociation ToAssociation(Project project, string name, string startMultiplicity, string endMultiplicity)
		{
			var association = new UmlAssociation(project, name);
			if (association.StartRole != null) association.StartRole.Multiplicity = startMultiplicity;
			if (association.EndRole != null) association.EndRole.Multiplicity = endMultiplicity;
			return association;
		}

		private static ErdEntity ChenToEntity(IConcreteDiagramElement element, ErdChenEntity chenEntity)
		{
			var entity = new ErdEntity(chenEntity.Project, chenEntity.Name);
			foreach (ConcreteRelation connector in element.Relationships.OfType<ConcreteRelation>().Where(c => c.ModelElement is ErdChenAttributeConnector))
				if ((connector.FromItem == element ? connector.ToItem : connector.FromItem)?.ModelElement is ErdChenAttribute attribute)
					entity.AddAttribute(new ErdEntityAttribute(attribute.Name) { IsPrimaryKey = attribute.AttributeType == ErdChenAttributeType.Key });
			return entity;
		}

		/// <summary>"1" stays one; the many of the notation (N, M) is many.</summary>
		private static string ChenCardinality(string multiplicity)
		{
			if (string.IsNullOrEmpty(multiplicity)) return null;
			return multiplicity == "1" ? ErdRelationMultiplicities.One : ErdRelationMultiplicities.Many;
		}
	}
}
