/*
 * Turns a flat sequence of parsed code units into UML model elements (classes, interfaces,
 * enumerations with their attributes and operations) and the relationships between them. Generate
 * walks the units once. It keeps a current class context, a stack of suspended outer contexts for
 * nested types, and a stack of block kinds that tells which closing brace ends a class. Member
 * units are handed to ResolveClassContent or ResolveEnumContent, which add members and rebuild
 * each type's body text with placeholders such as "<#Attribute:uid>" where members were lifted
 * out. When a class closes, the type names its members use become pending relationship
 * definitions, which BuildRelationships matches by name against the generated elements once the
 * walk ends; the static CreateConcreteItem separately turns a model element into a diagram item
 * and wires a relation's ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.SourceCodeParsing.DefaultParser;
using ElleRen.Types;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    public class ObjectStructureGenerator
    {
        #region Properties
        private ParsedResult parsedResult;
        public ParsedResult ParsedResult
        {
            get { return parsedResult; }
            set { parsedResult = value; }
        }

        /// <summary>
        /// Used as the key into every SourceCodeBody dictionary written here, so it should be set
        /// before Generate runs.
        /// </summary>
        private string language = "Undefined";
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Supplies the TypeManager that resolves type names and is handed to every UML element
        /// created here.
        /// </summary>
        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        #endregion

        /// <summary>
        /// Pending relationships recorded by name: generalizations when a class starts,
        /// member-derived ones when it closes; BuildRelationships resolves them at the end of
        /// Generate.
        /// </summary>
        private List<RelationshipDefinition> relationships = new List<RelationshipDefinition>();
        /// <summary>
        /// One entry per open brace, holding the context's CurrentType at the moment the brace
        /// opened (ClassEnd for a class body, MethodEnd for a method body, EnumEnd for an enum
        /// body, Unknown otherwise); a ClassEnd on top means the next BlockEnd closes a class.
        /// </summary>
        private Stack<CodeUnitType> nesting = new Stack<CodeUnitType>();

        public ObjectStructureGenerator(Project project, ParsedResult parsedResult)
        {
            this.project = project;
            this.parsedResult = parsedResult;
        }

        public List<ModelElement> Generate()
        {
            var result = new List<ModelElement>();
            // Outer contexts suspended while a nested class or enum is parsed; each is popped back
            // when the inner type closes.
            var nestedClasses = new Stack<ClassParserContext>();

            // Starts as a standalone builder and is pointed at the open type's builder once a
            // class or enum starts.
            StringBuilder currentCodeBuilder = new StringBuilder();
            ClassParserContext currentClassContext = null;
            nesting = new Stack<CodeUnitType>();

            foreach (ParsedUnit unit in parsedResult.ParsedUnits)
            {
                CodeUnitType parsedType = unit.ParsedBy.Type;
                if (parsedType == CodeUnitType.ClassStart)
                {
                    // A class opening while another is open is nested, so the outer context is
                    // parked until the inner one closes.
                    if (currentClassContext != null)
                    {
                        nestedClasses.Push(currentClassContext);
                    }
                    currentClassContext = new ClassParserContext();
                    currentClassContext.ClassElement = new UmlClass(project, unit.GetFirstValueFor("Name"));
                    currentClassContext.ClassElement.Visibility = GetVisibility(unit.GetFirstValueFor("Visibility"));

                    // Interfaces arrive as a ClassStart unit; only the parser rule name tells them
                    // apart, and the stereotype later turns generalizations toward them into
                    // realizations.
                    if (unit.ParsedBy.Name == "BeginInterface")
                    {
                        currentClassContext.ClassElement.AddStereotype("interface");
                    }

                    result.Add(currentClassContext.ClassElement);

                    // Writes a "<#Class:uid>" placeholder into the builder that was current before
                    // the switch, which for a nested class is the enclosing class body, marking
                    // where the inner class sat.
                    if (currentCodeBuilder != null && currentClassContext.ClassElement.Uid != null)
                    {
                        currentCodeBuilder.Append("<#Class:");
                        currentCodeBuilder.Append(currentClassContext.ClassElement.Uid);
                        currentCodeBuilder.Append(">");
                    }
                    currentCodeBuilder = currentClassContext.Builder;
                    // Records the brace depth outside this class; class-level code is later
                    // recognised as depth NestingLevel + 1.
                    currentClassContext.NestingLevel = nesting.Count;

                    if (unit.Values.ContainsKey("Base"))
                    {
                        List<string> bases = unit.Values["Base"];

                        // Each base name becomes a generalization by name only; it turns into a
                        // diagram relation only if a type of that name is among the generated
                        // elements.
                        foreach (string baseClass in bases)
                        {
                            relationships.Add(new RelationshipDefinition { Type = RelationshipType.Generalization, FromElement = currentClassContext.ClassElement, FromName = currentClassContext.ClassElement.Name, ToName = baseClass });
                        }
                    }

                    // Makes the class's opening brace push ClassEnd onto nesting, so the matching
                    // closing brace is recognised as the end of the class.
                    currentClassContext.CurrentType = CodeUnitType.ClassEnd;
                }
                else if (parsedType == CodeUnitType.ClassEnd || (parsedType == CodeUnitType.BlockEnd && nesting.Count > 0 && nesting.Peek() == CodeUnitType.ClassEnd))
                {
                    if (currentClassContext != null)
                    {
                        // The assembled body text, containing placeholders for members and nested
                        // classes, is stored under Language.
                        currentClassContext.ClassElement.SourceCodeBody.Add(Language, currentCodeBuilder.ToString());
                        // Member type usage is known only once the whole class is read, so
                        // relationships are derived here and not as members appear.
                        AddRelationships(currentClassContext);
                        currentClassContext = null;
                    }
                    if (nestedClasses.Count != 0)
                    {
                        currentClassContext = nestedClasses.Pop();
                    }
                }
                else if (parsedType == CodeUnitType.EnumStart)
                {
                    // Enumerations are parked and opened like classes but write no placeholder
                    // into an enclosing body and record no base types.
                    if (currentClassContext != null)
                    {
                        nestedClasses.Push(currentClassContext);
                    }
                    currentClassContext = new ClassParserContext();
                    currentClassContext.EnumerationElement = new UmlEnumeration(project, unit.GetFirstValueFor("Name"));
                    currentClassContext.EnumerationElement.Visibility = GetVisibility(unit.GetFirstValueFor("Visibility"));

                    result.Add(currentClassContext.EnumerationElement);
                    currentCodeBuilder = currentClassContext.Builder;
                    currentClassContext.NestingLevel = nesting.Count;
                    currentClassContext.CurrentType = CodeUnitType.EnumEnd;
                }

                // The unit that opened or closed a type is also passed to the content resolver of
                // whichever context is now current.
                if (currentClassContext != null)
                {
                    if (currentClassContext.ClassElement != null)
                    {
                        this.ResolveClassContent(currentClassContext, currentCodeBuilder, parsedType, unit);
                    }
                    else if (currentClassContext.EnumerationElement != null)
                    {
                        this.ResolveEnumContent(currentClassContext, currentCodeBuilder, parsedType, unit);
                    }

                    // The kind recorded for this brace is pushed and reset to Unknown, so braces
                    // inside it are marked Unknown unless a new class or method start sets the
                    // kind again.
                    if (parsedType == CodeUnitType.BlockStart)
                    {
                        nesting.Push(currentClassContext.CurrentType);
                        currentClassContext.CurrentType = CodeUnitType.Unknown;
                    }
                    else if (nesting.Count > 0 && parsedType == CodeUnitType.BlockEnd)
                    {
                        nesting.Pop();
                    }
                }
            }

            // Runs after every unit is read, so base names can match types declared later in the
            // source.
            BuildRelationships(result);

            return result;
        }

        private void ResolveEnumContent(ClassParserContext currentClassContext, StringBuilder classCode, CodeUnitType parsedType, ParsedUnit unit)
        {
           // Only EnumItem units produce output; every other unit inside an enumeration adds
           // nothing to its body text.
           if (parsedType == CodeUnitType.EnumItem)
            {
                string owner = unit.GetFirstValueFor("Name");
                string defaultValue = unit.GetFirstValueFor("DefaultValue");

                var enumerationItemField = new EnumerationItemField(owner);
                enumerationItemField.Value = defaultValue;

                currentClassContext.EnumerationElement.AddEnumerationItem(enumerationItemField);

                classCode.Append("<#Attribute:");
                classCode.Append(enumerationItemField.Uid);
                classCode.Append(">");
            }
       
        }

        private void ResolveClassContent(ClassParserContext currentClassContext, StringBuilder classCode, CodeUnitType parsedType, ParsedUnit unit)
        {
           // Fields and properties are treated alike and both become attributes.
           if (parsedType == CodeUnitType.FieldDefinition || parsedType == CodeUnitType.PropertyStart)
            {
                string owner = unit.GetFirstValueFor("Name");
                string typeName = unit.GetFirstValueFor("TypeName");
                // The full type name is the concatenation of the base name, generic part and array
                // part in that order; missing parts are not checked for here.
                typeName += unit.GetFirstValueFor("GenericParam");
                typeName += unit.GetFirstValueFor("ArrayType");
                UmlType fieldType = project.TypeManager.GetTypeByName(typeName, true);
                VisibilityType visibility = this.GetVisibility(unit.GetFirstValueFor("Visibility"));

                string defaultValue = unit.GetFirstValueFor("DefaultValue");
                bool isStatic = unit.HasValueFor("Modifier", "static");
                
                this.AddAttributeField(classCode, currentClassContext, owner, fieldType, visibility, defaultValue, isStatic);


                // Extra names from one declaration share its type, visibility, default value and
                // static flag; each still becomes its own attribute with its own placeholder.
                if (unit.Values.ContainsKey("OtherName"))
                {
                    List<string> otherNames = unit.Values["OtherName"];
                    foreach (string otherName in otherNames)
                    {
                        this.AddAttributeField(classCode, currentClassContext, otherName, fieldType, visibility, defaultValue, isStatic); 
                    }
                }
            }
            else if (parsedType == CodeUnitType.MethodStart)
            {
                var operation = new OperationField(unit.GetFirstValueFor("Name"));
                string returnType = unit.GetFirstValueFor("ReturnType");
                returnType += unit.GetFirstValueFor("GenericParam");
                returnType += unit.GetFirstValueFor("ArrayType");
                 
                operation.IsStatic = unit.HasValueFor("Modifier", "static");
                operation.IsVirtual = unit.HasValueFor("Modifier", "virtual");
                operation.IsAbstract = unit.HasValueFor("Modifier", "abstract");

                operation.ReturnType = project.TypeManager.GetTypeByName(returnType, true);


                if (unit.Values.ContainsKey("ParamName"))
                {
                    List<string> paramNames = unit.Values["ParamName"];
                    // A missing ParamType list is treated as empty so the branches below can
                    // compare counts.
                    List<string> paramTypes = unit.Values.ContainsKey("ParamType") ? unit.Values["ParamType"] : new List<string>();

                    // Names and types are paired by index only when the counts match; each
                    // parameter type is marked as outside changeable, which later yields a
                    // dependency or aggregation.
                    if (paramNames.Count == paramTypes.Count)
                    {
                        for (int i = 0; i < paramNames.Count; i++)
                        {
                            string type = paramTypes[i];
                            var param = new OperationParameter(paramNames[i]);
                            param.Type = project.TypeManager.GetTypeByName(type, true);
                            this.IsOutsideChangeable(currentClassContext, type);
                            operation.Parameters.Add(param);
                        }
                    }
                    else if (paramTypes.Count == 0)
                    {
                        for (int i = 0; i < paramNames.Count; i++)
                        {
                            var param = new OperationParameter(paramNames[i]);
                            operation.Parameters.Add(param);
                        }
                    }
                    
                }

                operation.Visibility = this.GetVisibility(unit.GetFirstValueFor("Visibility"));

                currentClassContext.ClassElement.AddOperation(operation);

                currentClassContext.CurrentOperation = operation;
                // Makes the method's opening brace push MethodEnd onto nesting and lets this
                // branch's sibling recognise a BlockEnd while the kind is still MethodEnd.
                currentClassContext.CurrentType = CodeUnitType.MethodEnd;
                classCode.Append("<#Operation:");
                classCode.Append(currentClassContext.CurrentOperation.Uid);
                classCode.Append(">");
            }

            else if (parsedType == CodeUnitType.MethodEnd || (unit.ParsedBy.Type == CodeUnitType.BlockEnd && currentClassContext.CurrentType == CodeUnitType.MethodEnd))
            {
                currentClassContext.CurrentOperation = null;
            }

            else if (parsedType == CodeUnitType.Unknown || ((parsedType == CodeUnitType.BlockStart || parsedType == CodeUnitType.BlockEnd) && currentClassContext.CurrentOperation != null))
            {
                string code = unit.ParsedFrom;
                if (currentClassContext.CurrentOperation != null)
                {
                    // The first piece of code creates the entry under Language; later pieces are
                    // appended to it.
                    if (currentClassContext.CurrentOperation.SourceCodeBody.ContainsKey(Language))
                    {
                        currentClassContext.CurrentOperation.SourceCodeBody[Language] += code;
                    }
                    else
                    {
                        currentClassContext.CurrentOperation.SourceCodeBody.Add(Language, code);
                    }
                }
                // Only code sitting directly in the class body is kept in the class text. Example:
                // class at NestingLevel 0, body brace pushed so the depth is 1, and a line there
                // passes 0 + 1 == 1; a line inside a method body is seen at depth 2 and goes only
                // into the operation.
                if (currentClassContext != null && currentClassContext.NestingLevel + 1 == nesting.Count)
                {
                    classCode.Append(code);
                }
            }
       }

        private void BuildRelationships(List<ModelElement> result)
        {
            foreach (RelationshipDefinition relationship in relationships)
            {
                // Name lookup takes the first generated element with that name; types not among
                // the parsed elements, such as framework types, leave ToElement null and the
                // definition is skipped.
                if (relationship.ToElement == null) relationship.ToElement = result.FirstOrDefault(x => x.Name == relationship.ToName);
                if (relationship.ToElement == null) continue;

                if (relationship.FromElement == null) relationship.FromElement = result.FirstOrDefault(x => x.Name == relationship.ToName);
                if (relationship.FromElement == null) continue;

                switch (relationship.Type)
                {
                    // Aggregation and composition both become associations whose start role is
                    // marked shared or composite; they differ only in the aggregation kind.
                    case RelationshipType.Aggregation:
                        var association = new UmlAssociation(project, String.Empty);
                        association.StartRole.AssociationType = UmlAggregationKind.Shared;

                        association.FromItem = relationship.FromElement;
                        association.StartRole.RoleName = relationship.StartRole;
                        association.ToItem = relationship.ToElement;
                        association.EndRole.RoleName = relationship.EndRole;

                        result.Add(association);
                        break;
                    case RelationshipType.Composition:
                        var association2 = new UmlAssociation(project, String.Empty);
                        association2.StartRole.AssociationType = UmlAggregationKind.Composite;

                        association2.FromItem = relationship.FromElement;
                        association2.StartRole.RoleName = relationship.StartRole;
                        association2.ToItem = relationship.ToElement;
                        association2.EndRole.RoleName = relationship.EndRole;

                        result.Add(association2);
                        break;
                    case RelationshipType.Generalization:
                        // Whether a base is an interface is read from the stereotype set when it
                        // was parsed, so a base found by name is drawn as realization or
                        // generalization accordingly.
                        if (relationship.ToElement != null && relationship.ToElement.Stereotypes.Contains("interface"))
                        {
                            var realization = new UmlRealization(project, String.Empty);

                            realization.FromItem = relationship.FromElement;
                            realization.ToItem = relationship.ToElement;

                            result.Add(realization);
                        }
                        else
                        {
                            var generalization = new UmlGeneralization(project, String.Empty);

                            generalization.FromItem = relationship.FromElement;
                            generalization.ToItem = relationship.ToElement;

                            result.Add(generalization);
                        }
                        break;
                    case RelationshipType.Dependency:
                        var dependency = new UmlDependency(project, String.Empty);

                        dependency.FromItem = relationship.FromElement;
                        dependency.ToItem = relationship.ToElement;

                        result.Add(dependency);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each type name a class uses to a relationship kind. Example: a type seen only in
        /// private fields gives Composition, a type in a non-private field or property gives
        /// Aggregation, and a type seen only as a parameter type gives Dependency.
        /// </summary>
        private void AddRelationships(ClassParserContext context)
        {
            foreach (KeyValuePair<string, bool> element in context.OutsideChangeableElements)
            {
                var relationship = new RelationshipDefinition();
                relationship.FromElement = context.ClassElement;
                relationship.FromName = context.ClassElement.Name;
                relationship.ToName = element.Key;

                if (element.Value)
                {
                    // InternallyDefinedElements holds every field or property type, so a true flag
                    // on a name absent from it came only from parameters.
                    if (context.InternallyDefinedElements.Contains(element.Key))
                    {
                        relationship.Type = RelationshipType.Aggregation;
                    }
                    else
                    {
                        relationship.Type = RelationshipType.Dependency;
                    }
                }
                else
                {
                    relationship.Type = RelationshipType.Composition;
                }

                relationships.Add(relationship);
            }
        }

        private void AddAttributeField(StringBuilder classCode, ClassParserContext currentClassContext, string name, UmlType type, VisibilityType visibility, string defaultValue, bool isStatic)
        {
            var attributeField = new AttributeField(name);
            attributeField.Type = type;
            attributeField.Visibility = visibility;
            attributeField.DefaultValue = defaultValue;
            attributeField.IsStatic = isStatic;

            // A type that did not resolve contributes no relationship, though the attribute is
            // still added.
            if (type != null)
            {
                this.IsInternallyDefined(currentClassContext, type.Name);
                if (attributeField.Visibility == VisibilityTypes.Private)
                {
                    // Private attributes mark the type false, but IsNotOutsideChangeable never
                    // overwrites an existing true, so a type used publicly anywhere in the class
                    // stays outside changeable.
                    this.IsNotOutsideChangeable(currentClassContext, attributeField.Type.Name);
                }
                else
                {
                    this.IsOutsideChangeable(currentClassContext, attributeField.Type.Name);
                }
            }

            currentClassContext.ClassElement.AddAttribute(attributeField);
            classCode.Append("<#Attribute:");
            classCode.Append(attributeField.Uid);
            classCode.Append(">");
        }

        /// <summary>
        /// Records a field or property type name once; duplicates are ignored.
        /// </summary>
        private void IsInternallyDefined(ClassParserContext context, string name)
        {
            if (!context.InternallyDefinedElements.Contains(name))
            {
                context.InternallyDefinedElements.Add(name);
            }
        }

        /// <summary>
        /// Sets the flag to true whether or not the name was already present, so true always wins
        /// over an earlier false.
        /// </summary>
        private void IsOutsideChangeable(ClassParserContext context, string name)
        {
            if (context.OutsideChangeableElements.ContainsKey(name))
            {
                context.OutsideChangeableElements[name] = true;
            }
            else
            {
                context.OutsideChangeableElements.Add(name, true);
            }
        }

        private void IsNotOutsideChangeable(ClassParserContext context, string name)
        {
            if (!context.OutsideChangeableElements.ContainsKey(name))
            {
                context.OutsideChangeableElements.Add(name, false);
            }
        }

        /// <summary>
        /// Any other value, including null or an empty string, matches no case and falls through to
        /// Package.
        /// </summary>
        private VisibilityType GetVisibility(string visibilityName)
        {
            switch (visibilityName)
            {
                case "public": return VisibilityTypes.Public;
                case "private": return VisibilityTypes.Private;
                case "protected": return VisibilityTypes.Protected;
                case "package": return VisibilityTypes.Package;
            }
            return VisibilityTypes.Package;
        }

        /// <summary>
        /// Building and wiring are kept together so relations can connect to items from the same
        /// batch or to items already on the diagram; the cast throws if the created element is not
        /// a ConcreteDiagramItem.
        /// </summary>
        public static ConcreteDiagramItem CreateConcreteItem(Diagram diagram, ModelElement modelElement, Dictionary<IModelElement, ConcreteDiagramItem> allElements)
        {
            ConcreteDiagramItem concreteItem = (ConcreteDiagramItem)modelElement.CreateDiagramElement();
            if (concreteItem is ConcreteRelation)
            {
                ConcreteRelation concreteRelation = (ConcreteRelation)concreteItem;
                AbstractRelation relation = (AbstractRelation)modelElement;

                // Items created in the current batch take priority; otherwise the first diagram
                // item carrying the element's Uid is used, and if neither exists this end is left
                // as CreateDiagramElement set it.
                if (allElements.ContainsKey(relation.FromItem))
                {
                    concreteRelation.FromItem = allElements[relation.FromItem];
                }
                else if (relation.FromItem.Uid != null)
                {
                    concreteRelation.FromItem = diagram.GetAllItems(relation.FromItem.Uid).FirstOrDefault();
                }

                if (allElements.ContainsKey(relation.ToItem))
                {
                    concreteRelation.ToItem = allElements[relation.ToItem];
                }
                else if (relation.ToItem.Uid != null)
                {
                    concreteRelation.ToItem = diagram.GetAllItems(relation.ToItem.Uid).FirstOrDefault();
                }
            }
            return concreteItem;
        }
    }
}
