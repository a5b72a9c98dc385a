using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// Makes entity relationship elements of the parsed classes: an entity of each class or struct
    /// with a column of each field and property (nullable where its type is marked so; the primary
    /// key is the one named Id or the entity's name and Id), and a relation from an entity to each
    /// entity that one of its columns is typed with (many to one). Interfaces, enums and methods
    /// make nothing.
    /// </summary>
    public class ErdObjectStructureGenerator : UmlObjectStructureGenerator
    {
        public ErdObjectStructureGenerator(string language, Project project, Folder targetFolder, List<ParsedFile> files)
            : base(language, project, targetFolder, files)
        {
        }

        public override List<IModelElement> Generate()
        {
            List<IModelElement> elements = base.Generate();
            var entities = elements.OfType<ErdEntity>().ToList();
            foreach (ErdEntity entity in entities)
            {
                foreach (ErdEntityAttribute attribute in entity.Attributes)
                {
                    ErdEntity target = entities.FirstOrDefault(x => x.Name == attribute.Type?.Name);
                    if (target == null)
                        continue;
                    var relation = new ErdRelation(Project, "") { FromItem = entity, ToItem = target, StartMultiplicity = "*", EndMultiplicity = "1" };
                    Add(entity.GetTaggedValueText("namespace") ?? "", relation);
                    elements.Add(relation);
                }
            }
            return elements;
        }

        protected override ModelElement CreateClassifier(ParsedPart part, string nmspace)
        {
            return part.Type == UnitType.Interface || Has(part, UnitType.InterfaceModifier) ? null : new ErdEntity(Project, GetName(part));
        }

        protected override ModelElement CreateEnumeration(ParsedPart part)
        {
            return null;
        }

        protected override IEnumerable<BaseField> CreateFields(ModelElement element, ParsedPart member)
        {
            if (!(element is ErdEntity entity) || member.Type != UnitType.Field && member.Type != UnitType.Property)
                yield break;
            ParsedPart type = Direct(member, UnitType.Type).FirstOrDefault();
            foreach (ParsedPart declared in new[] { member }.Concat(Direct(member, UnitType.Field)))
            {
                string name = GetName(declared);
                var attribute = new ErdEntityAttribute(name);
                attribute.Type = Project.TypeManager.GetTypeByName(GetTypeName(member).TrimEnd('?').Trim(), true);
                attribute.IsNullable = type != null && type.SubParts.Any(x => x.Type == UnitType.NullableType);
                attribute.IsPrimaryKey = string.Equals(name, "Id", StringComparison.OrdinalIgnoreCase) || string.Equals(name, entity.Name + "Id", StringComparison.OrdinalIgnoreCase);
                entity.AddAttribute(attribute);
                yield return attribute;
            }
        }

        protected override IModelElement CreateRelation(ModelElement element, IModelElement baseElement)
        {
            return null;
        }
    }
}
