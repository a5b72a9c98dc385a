/*
 * Resolves template commands against UML properties, enumeration items, ERD attributes, ERD
 * relationships and operations. Each Evaluate*Command method switches on the command's first
 * prefix, produces one value, and returns it with the command minus that prefix so the caller can
 * keep resolving the rest against the value. A prefix no case matches leaves the value as
 * NotEvaluated.Value. Type names are resolved through the shared languageTypeSet field, and list
 * results become Iteration objects built with the shared position field. Attribute references
 * follow relationship attribute pairs and re-enter the attribute or entity evaluators with the
 * remaining command.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Generation.Templating;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Repositories;
using ElleRen.Core.Serialization;
using ElleRen.Core.Serialization.Factory;
using ElleRen.Resources;
using ElleRen.Resources.Serialization.Factory;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
	public abstract partial class TemplateEvaluator
	{
		#region Methods

		/// <summary>
		/// Casts the property to the UML interfaces that carry multiplicity, type, feature and
		/// redefinition data, so the property object must implement each interface a requested
		/// prefix uses. Several prefixes are aliases or derived views of the same data, for example
		/// IsUnique versus Uniqueness.
		/// </summary>
		private EvaluationResult EvaluatePropertyCommand(IUmlProperty property, CommandWithParameters command)
		{
			object value = NotEvaluated.Value;
			CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
			switch (command.FirstPrefix)
			{
				case "Multiplicity":
					value = ((IUmlMultiplicityElement)property).Multiplicity;
					break;
				case "MinMultiplicity":
					value = property.GetMinMultiplicity();
					break;
				case "MaxMultiplicity":
					value = property.GetMaxMultiplicity();
					break;
				case "IsArray":
					// True when a multiplicity is set and either contains "*" or has a maximum
					// above one. For "0..*" the star decides it, and for "1" it is false as long
					// as GetMaxMultiplicity returns 1. A null multiplicity is always false.
					value = ((IUmlMultiplicityElement)property).Multiplicity != null && 
						(((IUmlMultiplicityElement)property).Multiplicity.Contains("*") || property.GetMaxMultiplicity() > 1);
					break;
				case "Type":
					// With no type, Type yields an empty string so text output stays printable,
					// while ReplacedType below yields null and OriginalType yields the raw null.
					if (((IUmlTypedElement)property).Type == null)
					{
						value = "";
					}
					else
					{
						// The name is first mapped through the active language type set and then
						// passed through AdjustTypeName.
						value = AdjustTypeName(((IUmlTypedElement)property).Type.GetTypeNameByTypeSet(languageTypeSet));
					}
					break;
				case "ReplacedType":
					if (((IUmlTypedElement)property).Type == null)
					{
						value = null;
					}
					else
					{
						// Returns the mapped type object rather than its name, so later prefixes
						// in the command can be evaluated on it.
						value = ((IUmlTypedElement)property).Type.GetTypeByTypeSet(languageTypeSet);
					}
					break;
				case "OriginalType":
					value = ((IUmlTypedElement)property).Type;
					break;
				case "DefaultValue":
					value = property.DefaultValue;
					break;
				case "HasDefaultValue":
					// An empty default value counts as no default, the same as null.
					value = !string.IsNullOrEmpty(property.DefaultValue);
					break;
				case "IsStatic":
					value = ((IUmlFeature)property).IsStatic;
					break;
				case "Subsets":
					value = property.Subsets;
					break;
				case "Redefines":
					value = property.Redefines;
					break;
				case "Ordering":
					value = ((IUmlMultiplicityElement)property).Ordered;
					break;
				case "Uniqueness":
					value = ((IUmlMultiplicityElement)property).Uniqueness;
					break;
				case "AggregationKind":
					value = property.AggregationKind;
					break;
				case "Constraint":
					value = property.Constraint;
					break;
				case "IsDerived":
					value = property.IsDerived;
					break;
				case "IsDerivedUnion":
					value = property.IsDerivedUnion;
					break;
				case "IsID":
					value = property.IsID;
					break;
				case "IsLeaf":
					value = ((IUmlRedefinableElement)property).IsLeaf;
					break;
				case "IsReadOnly":
					value = ((IUmlStructuralFeature)property).IsReadOnly;
					break;
				case "IsUnique":
					// Boolean forms of the Uniqueness and Ordering enums, which the Uniqueness and
					// Ordering prefixes above return unconverted.
					value = ((IUmlMultiplicityElement)property).Uniqueness == Uniqueness.Unique;
					break;
				case "IsOrdered":
					value = ((IUmlMultiplicityElement)property).Ordered == Ordering.Ordered;
					break;
				case "Class":
				case "Owner":
					value = property.Class;
					break;
			}
			return new EvaluationResult(value, remainingCommand);
		}

		/// <summary>
		/// Several prefixes are aliases for one value: Value and DefaultValue, HasValue and
		/// HasDefaultValue, and Class, Owner and Enumeration.
		/// </summary>
		private EvaluationResult EvaluateEnumerationItemCommand(EnumerationItemField enumerationItem, CommandWithParameters command)
		{
			object value = NotEvaluated.Value;
			CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
			switch (command.FirstPrefix)
			{
				case "Uid":
					value = enumerationItem.Uid;
					break;
				case "CustomID":
					value = enumerationItem.CustomID;
					break;
				case "Name":
					value = AdjustName(enumerationItem.Name);
					break;
				case "Value":
				case "DefaultValue":
					value = enumerationItem.Value;
					break;
				case "Documentation":
					// The first string parameter, if any, is passed to GetDocumentation. The HTML
					// variant converts the same text.
					value = GetDocumentation(enumerationItem, command.TryGetStringParameter(0));
					break;
				case "HtmlDocumentation":
					value = GetHtmlDocumentation(GetDocumentation(enumerationItem, command.TryGetStringParameter(0)));
					break;
				case "HasValue":
				case "HasDefaultValue":
					value = !string.IsNullOrEmpty(enumerationItem.Value);
					break;
				case "DocumentationLines":
					// The first parameter names the loop variable and defaults to
					// "DocumentationLine", and the second is the documentation argument. The
					// documentation text is split by GetLines into one iteration item per line.
					value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetDocumentation(enumerationItem, command.TryGetStringParameter(1))), position);
					break;
				case "SimpleHtmlDocumentationLines":
					value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetSimpleHtmlDocumentation(GetDocumentation(enumerationItem, command.TryGetStringParameter(1)))), position);
					break;
				case "Class":
				case "Owner":
				case "Enumeration":
					value = enumerationItem.Owner;
					break;
			}
			return new EvaluationResult(value, remainingCommand);
		}

		/// <summary>
		/// Returns the bracketed size part of the mapped type name, parentheses included. For
		/// "varchar(50)", the opening bracket is at 7 and the end index is 11, so Substring(7, 4)
		/// gives "(50)". With no brackets, both indexes become the name length and the result is an
		/// empty string. A null attribute also gives an empty string.
		/// </summary>
		private string GetAttributeTypeLength(AttributeField att)
		{
			if (att == null)
			{
				return "";
			}
			string typeName = att.Type.GetTypeNameByTypeSet(languageTypeSet);
			int _bracket = typeName.IndexOf('(');
			if (_bracket == -1)
			{
				_bracket = typeName.Length;
			}
			// LastIndexOf returns -1 when no ")" is found, so adding one gives 0. That 0 is
			// replaced by the length so the size part comes out empty.
			int bracket_ = typeName.LastIndexOf(')') + 1;
			if (bracket_ == 0)
			{
				bracket_ = typeName.Length;
			}
			return typeName.Substring(_bracket, bracket_ - _bracket).Trim();
		}

		/// <summary>
		/// Returns the mapped type name up to its first "(", trimmed. "varchar(50)" gives
		/// "varchar", and a name with no bracket comes back whole. The counterpart of
		/// GetAttributeTypeLength.
		/// </summary>
		private string GetAttributeTypeName(AttributeField att)
		{
			if (att == null)
			{
				return "";
			}
			string typeName = att.Type.GetTypeNameByTypeSet(languageTypeSet);
			int _bracket = typeName.IndexOf("(");
			if (_bracket == -1)
			{
				_bracket = typeName.Length;
			}
			int bracket_ = typeName.LastIndexOf(")") + 1;
			if (bracket_ == 0)
			{
				bracket_ = typeName.Length;
			}
			string result = typeName.Substring(0, _bracket).Trim();
			return result;
		}

		/// <summary>
		/// A null attribute gives a NotEvaluated result instead of throwing. This case occurs when
		/// GetRefAttribute finds no matching attribute on the other entity.
		/// </summary>
		private EvaluationResult EvaluateAttributeCommand(ErdEntityAttribute attribute, CommandWithParameters command)
		{
			object value = NotEvaluated.Value;
			CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
			if (attribute != null)
			{
				switch (command.FirstPrefix)
				{
					case "Uid":
						value = attribute.Uid;
						break;
					case "CustomID":
						value = attribute.CustomID;
						break;
					case "Name":
						value = AdjustName(attribute.Name);
						break;
					// Type and TypeName give the same adjusted name and differ only for a missing
					// type, where Type gives null and TypeName gives an empty string.
					case "Type":
						if (attribute.Type == null)
						{
							value = null;
						}
						else
						{
							value = AdjustTypeName(attribute.Type.GetTypeNameByTypeSet(languageTypeSet));
						}
						break;
					case "TypeLength":
						// Returns the stored TypeSize string directly. The size is not parsed out
						// of the type name here.
						value = attribute.TypeSize;
						break;
					case "TypeName":
						if (attribute.Type == null)
						{
							value = "";
						}
						else
						{
							value = AdjustTypeName(attribute.Type.GetTypeNameByTypeSet(languageTypeSet));
						}
						break;
					case "ReplacedType":
						if (attribute.Type == null)
						{
							value = null;
						}
						else
						{
							value = attribute.Type.GetTypeByTypeSet(languageTypeSet);
						}
						break;
					case "OriginalType":
						value = attribute.Type;
						break;
					case "DefaultValue":
						value = attribute.DefaultValue;
						break;
					case "DefaultValueName":
						value = attribute.DefaultValueConstraintName;
						break;
					case "Description":
						value = attribute.Description;
						break;
					case "Documentation":
						value = GetDocumentation(attribute, command.TryGetStringParameter(0));
						break;
					case "IsNullable":
						value = attribute.IsNullable;
						break;
					case "IsPrimaryKey":
						value = attribute.IsPrimaryKey;
						break;
					case "IsForeignKey":
						value = attribute.IsForeignKey;
						break;
					case "IsAutoIncrement":
						value = attribute.IsAutoIncrement;
						break;
					case "HasCollation":
						value = !string.IsNullOrWhiteSpace(attribute.Collation);
						break;
					case "Collation":
						value = attribute.Collation;
						break;
					case "HasDefaultValue":
						value = !string.IsNullOrEmpty(attribute.DefaultValue);
						break;
					case "IsDefaultIdentity":
						// True only when both the identity seed and the increment are null or
						// empty. If either one is set, the template must emit explicit identity
						// values.
						value = string.IsNullOrEmpty(attribute.IdentitySeed) && string.IsNullOrEmpty(attribute.IdentityIncrement);
						break;
					case "IdentitySeed":
						value = attribute.IdentitySeed;
						break;
					case "IdentityIncrement":
						value = attribute.IdentityIncrement;
						break;
					case "HasTypeLength":
						value = !string.IsNullOrEmpty(attribute.TypeSize);
						break;
					case "HasDescription":
						value = !string.IsNullOrEmpty(attribute.Description);
						break;
					case "RefEntity":
						// The remaining command is handed on so that the related entity or
						// attribute evaluates it. The returned object becomes this result's value.
						value = GetRefEntity(attribute, remainingCommand);
						break;
					case "RefAttribute":
						value = GetRefAttribute(attribute, remainingCommand);
						break;
					case "PreviousState":
						value = GetPreviousState(attribute);
						break;
					case "Entity":
					case "Owner":
						value = attribute.Owner;
						break;
				}
			}
			return new EvaluationResult(value, remainingCommand);
		}

		/// <summary>
		/// A null relation gives a NotEvaluated result. Each attribute list becomes an Iteration
		/// whose loop variable defaults to "Attribute" unless the first parameter names another.
		/// </summary>
		private EvaluationResult EvaluateErdRelationshipCommand(ErdRelation relation, CommandWithParameters command)
		{
			object value = NotEvaluated.Value;
			CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
			if (relation != null)
			{
				switch (command.FirstPrefix)
				{
					case "Name":
						value = AdjustName(relation.Name);
						break;
					case "FromAttributes":
						value = new Iteration(command.TryGetParameter(0) ?? "Attribute", relation.GetFromAttributes(), position);
						break;
					case "ToAttributes":
						value = new Iteration(command.TryGetParameter(0) ?? "Attribute", relation.GetToAttributes(), position);
						break;
					case "PrimaryKeyAttributes":
						value = new Iteration(command.TryGetParameter(0) ?? "Attribute", relation.GetPrimaryKeyAttributes(), position);
						break;
					case "ForeignKeyAttributes":
						value = new Iteration(command.TryGetParameter(0) ?? "Attribute", relation.GetForeignKeyAttributes(), position);
						break;
					case "FromEntity":
						// The "as" cast gives null when the relationship end is not an ErdEntity,
						// so templates see null rather than another diagram item.
						value = relation.FromItem as ErdEntity;
						break;
					case "ToEntity":
						value = relation.ToItem as ErdEntity;
						break;
					case "PrimaryKeyEntity":
						value = relation.GetPrimaryKeyEntity();
						break;
					case "ForeignKeyEntity":
						value = relation.GetForeignKeyEntity();
						break;
				}
			}
			return new EvaluationResult(value, remainingCommand);
		}

		/// <summary>
		/// Searches only the relationships of the attribute's owner entity. First it looks for one
		/// where the attribute is on the From side of a pair, and evaluates the command on the To
		/// entity. Failing that, it looks for one where the attribute is on the To side, and
		/// evaluates the command on the From entity. The first match wins. The method returns null
		/// when nothing matches or when the other end is not an ErdEntity.
		/// </summary>
		private object GetRefEntity(ErdEntityAttribute attribute, CommandWithParameters command)
		{
			IErdRelationship relationship =
				attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.FromAttribute == attribute)).FirstOrDefault();

			// If the first From-side match points at something other than an ErdEntity, the method
			// moves on to the To-side search instead of trying further From-side relationships.
			if (relationship != null && relationship.ToItem is ErdEntity)
			{
				return EvaluateBaseErdEntityCommand(relationship.ToItem as ErdEntity, command);
			}

			relationship = attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.ToAttribute == attribute)).FirstOrDefault();

			if (relationship != null && relationship.FromItem is ErdEntity)
			{
				return EvaluateBaseErdEntityCommand(relationship.FromItem as ErdEntity, command);
			}

			return null;
		}

		/// <summary>
		/// Uses the same two-direction search as GetRefEntity. It then finds the specific pair
		/// containing this attribute and evaluates the command on the attribute at the other end of
		/// that pair. The result is the EvaluationResult from EvaluateAttributeCommand, or null
		/// when no relationship applies.
		/// </summary>
		private object GetRefAttribute(ErdEntityAttribute attribute, CommandWithParameters command)
		{
			IErdRelationship relationship =
				attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.FromAttribute == attribute)).FirstOrDefault();

			if (relationship != null)
			{
				ErdEntity anotherEntity = relationship.ToItem as ErdEntity;

				if (anotherEntity != null)
				{
					AttributePair fromPair = relationship.AttributePairs.FirstOrDefault(x => x.FromAttribute == attribute);

					if (fromPair != null)
					{
						// The paired attribute is looked up in the other entity's attribute list.
						// If it is not there, null is passed and EvaluateAttributeCommand returns
						// a NotEvaluated result.
						return EvaluateAttributeCommand(anotherEntity.Attributes.FirstOrDefault(x => x == fromPair.ToAttribute), command);
					}
				}
			}

			relationship = attribute.Owner.Relationships.Where(x => x.AttributePairs.Any(y => y.ToAttribute == attribute)).FirstOrDefault();

			if (relationship != null)
			{
				ErdEntity anotherEntity = relationship.FromItem as ErdEntity;

				if (anotherEntity != null)
				{
					AttributePair toPair = relationship.AttributePairs.FirstOrDefault(x => x.ToAttribute == attribute);

					if (toPair != null)
					{
						return EvaluateAttributeCommand(anotherEntity.Attributes.FirstOrDefault(x => x == toPair.FromAttribute), command);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Most prefixes read the operation directly. List prefixes produce Iteration objects with
		/// a default loop variable name that the first parameter can override.
		/// </summary>
		private EvaluationResult EvaluateOperationCommand(OperationField operation, CommandWithParameters command)
		{
			object value = NotEvaluated.Value;
			CommandWithParameters remainingCommand = command.GetWithoutFirstPrefix();
			switch (command.FirstPrefix)
			{
				case "Visibility":
					value = GetVisibilityString(operation.Visibility);
					break;
				case "ReturnType":
				case "Type":
					value = AdjustTypeName(operation.Type.GetTypeNameByTypeSet(languageTypeSet));
					break;
				case "HasUndefinedType":
					// A missing type and the void type both count as undefined.
					if (operation.Type == null || operation.Type == UmlType.Void)
					{
						value = true;
					}
					else
					{
						value = false;
					}
					break;
				case "ReturnMultiplicity":
					value = operation.ReturnMultiplicity;
					break;
				case "ReturnIsArray":
					// Uses the same rule as the property IsArray: a set return multiplicity
					// containing "*" or with a maximum above one.
					value = operation.ReturnMultiplicity != null && 
						(operation.ReturnMultiplicity.Contains("*") || operation.GetMaxReturnMultiplicity() > 1);
					break;
				case "ReplacedReturnType":
					if (operation.Type == null)
					{
						value = null;
					}
					else
					{
						value = operation.Type.GetTypeByTypeSet(languageTypeSet);
					}
					break;
				case "OriginalReturnType":
				case "OriginalType":
					value = operation.Type;
					break;
				case "HasDocumentation":
					value = EvaluationHelper.HasDocumentation(operation, command.TryGetStringParameter(0));
					break;
				case "HasNestedDocumentation":
					{
						string sectionName = command.TryGetStringParameter(0);
						// True when at least one parameter has documentation for the given section
						// name. An operation without parameters gives false.
						value = operation.Parameters.Count > 0 && operation.Parameters.Any(p => p.HasDocumentation(sectionName));
					}
					break;
				case "Documentation":
					value = GetDocumentation(operation, command.TryGetStringParameter(0));
					break;
				case "HtmlDocumentation":
					value = GetHtmlDocumentation(GetDocumentation(operation, command.TryGetStringParameter(0)));
					break;
				case "SourceCodeBody":
					{
						// The path parameter is evaluated through this evaluator, so it can itself
						// be a template expression rather than a literal.
						string path = command.GetEvaluatedStringParameter(this, 0);

						value = GetSourceCodeBody(operation?.SourceCodeBody, path);
					}
					break;
				case "HasReturnType":
					// A type whose name is empty counts as having no return type.
					value = operation.Type != null && !string.IsNullOrEmpty(operation.Type.Name);
					break;
				case "HasPointerType":
					// Each of these checks the type's parameters for one meaning. A missing type
					// gives false.
					value = operation.Type?.HasParameterWithMeaning(TypeParameterMeaning.Pointer) ?? false;
					break;
				case "HasNullableType":
					value = operation.Type?.HasParameterWithMeaning(TypeParameterMeaning.Nullable) ?? false;
					break;
				case "HasReferenceType":
					value = operation.Type?.HasParameterWithMeaning(TypeParameterMeaning.Reference) ?? false;
					break;
				case "IsOverride":
				case "IsOverridden":
					if (operation.Owner is UmlClass umlClass)
					{
						// Matches by name only against every superclass's operations, without
						// comparing parameters. Any operation named the same as one in a
						// superclass counts as an override. IsOverride and IsOverridden give the
						// same answer.
						value = umlClass.GetSuperClasses().Any(x => x.Operations.Any(y => y.Name == operation.Name));
					}
					else
					{
						value = false;
					}
					break;
				case "IsOverloaded":
					// True when the owner has another operation with the same name. The reference
					// comparison excludes the operation itself.
					value = operation.Owner.Operations.Any(x => x.Name == operation.Name && x != operation);
					break;
				case "IsAbstract":
					value = operation.IsAbstract;
					break;
				case "IsStatic":
					value = operation.IsStatic;
					break;
				case "IsVirtual":
					value = operation.IsVirtual;
					break;
				case "IsUnique":
					value = operation.IsUnique;
					break;
				case "IsQuery":
					value = operation.IsQuery;
					break;
				case "IsOrdered":
					value = operation.IsOrdered;
					break;
				case "IsRoot":
					value = operation.IsRoot;
					break;
				case "IsLeaf":
					value = operation.IsLeaf;
					break;
				case "Method":
					value = operation.Method;
					break;
				case "Concurrency":
					value = operation.Concurrency;
					break;
				case "Redefines":
					value = operation.Redefines;
					break;
				case "IsConstructor":
					// An operation counts as a constructor when its name equals the owning model's
					// name. Without an owner element or model, the result is false.
					value = operation.OwnerElement?.Model != null && operation.Name == operation.OwnerElement.Model.Name;
					break;
				case "Parameters":
					value = new Iteration(command.TryGetParameter(0) ?? "Parameter", operation.Parameters, position);
					break;
				case "Preconditions":
					value = new Iteration(command.TryGetParameter(0) ?? "Precondition", operation.Preconditions, position);
					break;
				case "Postconditions":
					value = new Iteration(command.TryGetParameter(0) ?? "Postcondition", operation.Postconditions, position);
					break;
				case "Exceptions":
				case "RaisedExceptions":
					value = new Iteration(command.TryGetParameter(0) ?? "Exception", operation.RaisedExceptions, position);
					break;
				case "ParameterString":
					value = OperationParameter.GetParametersString(operation.Parameters);
					break;
				case "DocumentationLines":
					// The first parameter names the loop variable and the second is the
					// documentation argument, the reverse of the Documentation prefix, which takes
					// that argument first.
					value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetDocumentation(operation, command.TryGetStringParameter(1))), position);
					break;
				case "SimpleHtmlDocumentationLines":
					value = new Iteration(command.TryGetParameter(0) ?? "DocumentationLine", GetLines(GetSimpleHtmlDocumentation(GetDocumentation(operation, command.TryGetStringParameter(1)))), position);
					break;
				case "Definition":
					// The flags passed to GetOperationString select the full signature text used
					// for Definition.
					value = operation.GetOperationString(true, true, true);
					break;
				case "PreviousState":
					value = GetPreviousState(operation);
					break;
			}
			return new EvaluationResult(value, remainingCommand);
		}

		#endregion Methods
	}
}
