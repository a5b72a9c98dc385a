/*
 * Resolves template commands against four kinds of model object: operation parameters, rules, UML
 * types and chosen type parameters. Each Evaluate*Command method reads the command's first prefix
 * and switches on it to produce a string, boolean, model object or Iteration. It returns that
 * value in an EvaluationResult together with the command minus that prefix. A prefix that matches
 * no case leaves the NotEvaluated.Value marker as the result. Two helpers look up per-language
 * source code bodies using the evaluator's language field, and two read entries from the variables
 * dictionary, falling back to a default when a name is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Documenting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// Provides a common functionality needed for the <see cref="TemplateEvaluator"/>.
    /// </summary>
    public abstract partial class TemplateEvaluator
    {
        #region evaluation methods

        #region EvaluateOperationParameterCommand

        /// <summary>
        /// Evaluates an operation parammeter command.
        /// <para>The <paramref name="command"/> argument must already have the first prefix removed.</para>
        /// </summary>
        /// <param name="parameter">The operation parameter whose command to evaluate.</param>
        /// <param name="command">The command to evaluate.</param>
        /// <returns>The result of the evaluation.</returns>
        private EvaluationResult EvaluateOperationParameterCommand(OperationParameter parameter, CommandWithParameters command)
        {
            // The result starts as the NotEvaluated marker, so an unrecognised prefix is told
            // apart from a real null result such as ReplacedType on an untyped parameter.
            object result = NotEvaluated.Value;
            // The remainder is computed once, before the switch, so every branch returns the same
            // remaining command; the cases themselves only read the first prefix and the command's
            // own parameters.
            CommandWithParameters nextCommand = command.GetWithoutFirstPrefix();
            switch (command.FirstPrefix)
            {
                case @"Name":
                    result = AdjustName(parameter.Name);
                    break;
                case @"Type":
                    // The type name is first mapped through the evaluator's languageTypeSet and
                    // then passed to AdjustTypeName, whereas OriginalType below returns the
                    // UmlType object untouched.
                    result = AdjustTypeName(parameter.Type.GetTypeNameByTypeSet(this.languageTypeSet));
                    break;
                case @"HasUndefinedType":
                    // A parameter counts as having an undefined type both when it has no type at
                    // all and when its type is the Void type.
                    result = ((parameter.Type == null) || (parameter.Type == UmlType.Void));
                    break;
                case @"ReplacedType":
                    // A missing type yields null instead of a language-mapped type object, which
                    // callers must distinguish from the NotEvaluated marker.
                    if (parameter.Type == null)
                        result = null;
                    else
                        result = parameter.Type.GetTypeByTypeSet(this.languageTypeSet);
                    break;
                case @"OriginalType":
                    result = parameter.Type;
                    break;
                case @"HasDefaultValue":
                    // IsNullOrEmpty makes an empty default value count the same as having none.
                    result = !string.IsNullOrEmpty(parameter.DefaultValue);
                    break;
                case @"DocumentationLines":
                    // Parameter 0 names the iteration variable, defaulting to DocumentationLine,
                    // and parameter 1 is passed as a string to GetDocumentation; the resulting
                    // text goes through GetLines to become the iterated items, bound to the
                    // evaluator's current position.
                    result = new Iteration(command.TryGetParameter(0) ?? @"DocumentationLine", GetLines(GetDocumentation(parameter, command.TryGetStringParameter(1))), this.position);
                    break;
                case @"SimpleHtmlDocumentationLines":
                    // Same layout as DocumentationLines, except that the documentation text is
                    // passed through GetSimpleHtmlDocumentation before GetLines.
                    result = new Iteration(command.TryGetParameter(0) ?? @"DocumentationLine", GetLines(GetSimpleHtmlDocumentation(GetDocumentation(parameter, command.TryGetStringParameter(1)))), this.position);
                    break;
                case @"Direction":
                    result = ParameterDirectionSerializer.ToString(parameter.Direction);
                    break;
                case @"Documentation":
                    // The documentation argument sits at index 0 here rather than 1 because,
                    // unlike the line iterations, there is no iteration-variable name in front of
                    // it.
                    result = GetDocumentation(parameter, command.TryGetStringParameter(0));
                    break;
                case @"Definition":
                    result = parameter.GetParameterString();
                    break;
                case @"DefaultValue":
                    result = parameter.DefaultValue;
                    break;
                case @"Multiplicity":
                    result = parameter.Multiplicity;
                    break;
                case @"IsArray":
                    // A null multiplicity short-circuits to false before Contains is reached;
                    // otherwise a star anywhere makes it an array, and a multiplicity without a
                    // star is an array only when GetMaxMultiplicity reports more than 1.
                    result = (parameter.Multiplicity != null) && (parameter.Multiplicity.Contains("*") || (parameter.GetMaxMultiplicity() > 1));
                    break;
                // IsInOut and IsReference are aliases and both test for the InOut direction.
                case @"IsInOut":
                case @"IsReference":
                    result = parameter.Direction == ParameterDirectionType.InOut;
                    break;
                case @"IsOut":
                    result = parameter.Direction == ParameterDirectionType.Out;
                    break;
                case @"IsIn":
                    result = parameter.Direction == ParameterDirectionType.In;
                    break;
                case @"IsReturn":
                    result = parameter.Direction == ParameterDirectionType.Return;
                    break;
                case @"HasPointerType":
                    // The null-conditional call plus ?? false makes an untyped parameter report
                    // false instead of throwing; the two cases below follow the same pattern.
                    result = parameter.Type?.HasParameterWithMeaning(TypeParameterMeaning.Pointer) ?? false;
                    break;
                case @"HasNullableType":
                    result = parameter.Type?.HasParameterWithMeaning(TypeParameterMeaning.Nullable) ?? false;
                    break;
                case @"HasReferenceType":
                    result = parameter.Type?.HasParameterWithMeaning(TypeParameterMeaning.Reference) ?? false;
                    break;
                case @"TaggedValues":
                    // The whole command is handed to the shared helper so that it can read its own
                    // parameters when building the tagged-value iteration.
                    result = GetTaggedValuesIteration(parameter.TaggedValues, this.position, command);
                    break;
                case @"HasStereotype":
                    // Parameter 0 is evaluated against this evaluator, so it may itself be an
                    // expression, and the resulting string is cast to Stereotype before the
                    // lookup.
                    result = parameter.ContainsStereotype((Stereotype)command.GetEvaluatedStringParameter(this, 0), false);
                    break;
                case @"Stereotypes":
                    // ToList builds a new list from the stereotypes at evaluation time, and that
                    // list is what the iteration walks.
                    result = new Iteration(command.TryGetParameter(0) ?? @"Stereotype", parameter.Stereotypes.ToList(), this.position);
                    break;
            }

            // Whatever the switch produced, including the NotEvaluated marker, travels back with
            // the remaining command.
            return new EvaluationResult(result, nextCommand);
        }

        #endregion EvaluateOperationParameterCommand

        #region EvaluateRuleCommand

        /// <summary>
        /// Evaluates a rule command.
        /// <para>The <paramref name="command"/> argument must already have the first prefix removed.</para>
        /// </summary>
        /// <param name="rule">The rule whose command to evaluate.</param>
        /// <param name="command">The command to evaluate.</param>
        /// <returns>The result of the evaluation.</returns>
        private EvaluationResult EvaluateRuleCommand(RuleField rule, CommandWithParameters command)
        {
            // As with parameters, an unknown prefix keeps the NotEvaluated marker.
            object result = NotEvaluated.Value;
            CommandWithParameters nextCommand = command.GetWithoutFirstPrefix();
            switch (command.FirstPrefix)
            {
                case @"Name":
                    // Only the rule name goes through AdjustName; Constraint and ConstraintType
                    // below are returned as stored.
                    result = AdjustName(rule.Name);
                    break;
                case @"Constraint":
                    result = rule.Constraint;
                    break;
                case @"ConstraintType":
                    result = rule.ConstraintType;
                    break;
                case @"DocumentationLines":
                    // Uses the same parameter layout as for operation parameters: index 0 is the
                    // iteration name and index 1 the documentation argument.
                    result = new Iteration(command.TryGetParameter(0) ?? @"DocumentationLine", GetLines(GetDocumentation(rule, command.TryGetStringParameter(1))), this.position);
                    break;
                case @"SimpleHtmlDocumentationLines":
                    result = new Iteration(command.TryGetParameter(0) ?? @"DocumentationLine", GetLines(GetSimpleHtmlDocumentation(GetDocumentation(rule, command.TryGetStringParameter(1)))), this.position);
                    break;
                case @"Documentation":
                    // The documentation argument is at index 0 here because no iteration name
                    // precedes it.
                    result = GetDocumentation(rule, command.TryGetStringParameter(0));
                    break;
            }

            return new EvaluationResult(result, nextCommand);
        }

        #endregion EvaluateRuleCommand

        #region EvaluateTypeCommand

        /// <summary>
        /// Evaluates a type command.
        /// <para>The <paramref name="command"/> argument must already have the first prefix removed.</para>
        /// </summary>
        /// <param name="type">The type whose command to evaluate.</param>
        /// <param name="command">The command to evaluate.</param>
        /// <returns>The result of the evaluation.</returns>
        private EvaluationResult EvaluateTypeCommand(UmlType type, CommandWithParameters command)
        {
            // Unlike the parameter and rule evaluators, every case here reads the type directly,
            // so the type passed in is expected to be non-null.
            object result = NotEvaluated.Value;
            CommandWithParameters nextCommand = command.GetWithoutFirstPrefix();
            switch (command.FirstPrefix)
            {
                case @"Name":
                    // Name gives the plain name, while NameWithParameters below returns the full
                    // Name property.
                    result = type.GetPlainName();
                    break;
                case @"NameWithParameters":
                    result = type.Name;
                    break;
                case @"LocalName":
                    result = type.GetLocalName();
                    break;
                case @"Parameters":
                    // Parameters and TemplateParameters both default their iteration variable to
                    // Parameter, so a template nesting one inside the other must supply an
                    // explicit name to keep them apart.
                    result = new Iteration(command.TryGetParameter(0) ?? @"Parameter", type.Parameters, this.position);
                    break;
                case @"TemplateParameters":
                    result = new Iteration(command.TryGetParameter(0) ?? @"Parameter", type.TemplateParameters, this.position);
                    break;
                case @"Id":
                    result = type.CommonTypeId;
                    break;
                case @"HasClassifier":
                    // HasClassifier and Classifier both read ReferencedElement; Classifier can
                    // therefore return null, while HasClassifier gives the matching boolean test.
                    result = (type.ReferencedElement != null);
                    break;
                case @"Classifier":
                    result = type.ReferencedElement;
                    break;
                case @"IsNumber":
                    // The IsNumber through IsChar checks all classify the type by its CommonTypeId
                    // through CommonType rather than by its name.
                    result = CommonType.IsNumberType(type.CommonTypeId);
                    break;
                case @"IsInteger":
                    result = CommonType.IsIntegerType(type.CommonTypeId);
                    break;
                case @"IsString":
                    result = CommonType.IsStringType(type.CommonTypeId);
                    break;
                case @"IsBoolean":
                    result = CommonType.IsBooleanType(type.CommonTypeId);
                    break;
                case @"IsDateTime":
                    result = CommonType.IsDateType(type.CommonTypeId);
                    break;
                case @"IsChar":
                    result = CommonType.IsCharType(type.CommonTypeId);
                    break;
                case @"IsEnum":
                    // The is test also yields false when the type references no element.
                    result = type.ReferencedElement is UmlEnumeration;
                    break;
                case @"IsGeneric":
                    result = type.IsGeneric;
                    break;
                case @"IsNullable":
                    // The remaining checks ask whether the type carries any parameter with the
                    // given meaning, mirroring the Has*Type checks on operation parameters.
                    result = type.HasParameterWithMeaning(TypeParameterMeaning.Nullable);
                    break;
                case @"HasLength":
                    result = type.HasParameterWithMeaning(TypeParameterMeaning.Length);
                    break;
                case @"IsPointer":
                    result = type.HasParameterWithMeaning(TypeParameterMeaning.Pointer);
                    break;
                case @"IsReference":
                    result = type.HasParameterWithMeaning(TypeParameterMeaning.Reference);
                    break;
            }

            return new EvaluationResult(result, nextCommand);
        }

        #endregion EvaluateTypeCommand

        #region EvaluateTypeParameterCommand

        /// <summary>
        /// Evaluates a type parameter command.
        /// <para>The <paramref name="command"/> argument must already have the first prefix removed.</para>
        /// </summary>
        /// <param name="parameter">The type parameter whose command to evaluate.</param>
        /// <param name="command">The command to evaluate.</param>
        /// <returns>The result of the evaluation.</returns>
        private EvaluationResult EvaluateTypeParameterCommand(ChosenTypeParameter parameter, CommandWithParameters command)
        {
            // Every case reads the wrapped Parameter definition; the ChosenTypeParameter is used
            // here only as a holder for it.
            object result = NotEvaluated.Value;
            CommandWithParameters nextCommand = command.GetWithoutFirstPrefix();
            switch (command.FirstPrefix)
            {
                case @"Name":
                    result = parameter.Parameter.Name;
                    break;
                case @"Kind":
                    result = parameter.Parameter.Kind;
                    break;
                case @"Code":
                    result = parameter.Parameter.Code;
                    break;
                case @"Description":
                    result = parameter.Parameter.Description;
                    break;
                case @"Meaning":
                    result = parameter.Parameter.Meaning;
                    break;
                case @"Id":
                    // The Id command maps to the definition's Uid.
                    result = parameter.Parameter.Uid;
                    break;
                case @"IsNullable":
                    // IsNullable through IsOther compare the Meaning, while IsFlag and the
                    // Has*Value cases below compare the Kind.
                    result = parameter.Parameter.Meaning == TypeParameterMeaning.Nullable;
                    break;
                case @"IsLength":
                    result = parameter.Parameter.Meaning == TypeParameterMeaning.Length;
                    break;
                case @"IsPointer":
                    result = parameter.Parameter.Meaning == TypeParameterMeaning.Pointer;
                    break;
                case @"IsReference":
                    result = parameter.Parameter.Meaning == TypeParameterMeaning.Reference;
                    break;
                case @"IsOther":
                    result = parameter.Parameter.Meaning == TypeParameterMeaning.Other;
                    break;
                case @"IsFlag":
                    // The Kind comparisons tell a template what sort of value the parameter
                    // carries: flag, enumeration, numeric or text.
                    result = parameter.Parameter.Kind == TypeParameterKind.Flag;
                    break;
                case @"HasEnumValue":
                    result = parameter.Parameter.Kind == TypeParameterKind.Enumeration;
                    break;
                case @"HasNumericValue":
                    result = parameter.Parameter.Kind == TypeParameterKind.Numeric;
                    break;
                case @"HasTextValue":
                    result = parameter.Parameter.Kind == TypeParameterKind.Text;
                    break;
            }

            return new EvaluationResult(result, nextCommand);
        }

        #endregion EvaluateTypeParameterCommand

        #region source code methods

        /// <summary>
        /// Returns the source code body of the given <paramref name="item"/>.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The source code.</returns>
        private string GetSourceCodeBody(IModelElement item)
        {
            // Only UmlClass items carry a source code body here; any other element kind yields an
            // empty string.
            if (item is UmlClass realItem)
            {
                // The lookup uses the evaluator's language field; when no language is set or the
                // class has no entry for it, the method falls through to an empty string.
                if ((language != null) && (realItem.SourceCodeBody.ContainsKey(language)))
                    return realItem.SourceCodeBody[language];
            }
            return "";
        }

        /// <summary>
        /// Returns the source code body from the given source codes.
        /// </summary>
        /// <param name="sourceCodes">The item source codes.</param>
        /// <param name="language">Optional language of the wanted source code. If provided, it overrides the current language of the evaluator.</param>
        /// <returns>The source code.</returns>
        private string GetSourceCodeBody(IDictionary<string, string> sourceCodes, string language = null)
        {
            // A null or empty dictionary yields null, while a non-empty dictionary lacking the
            // language yields an empty string, so callers can tell no source codes at all from
            // none for this language.
            if (sourceCodes == null || sourceCodes.Count == 0) return null;
            // The argument shadows the field, so the field is reached through this; a non-null
            // argument wins and the evaluator's language is used only as a fallback.
            language ??= this.language;
            if ((language != null) && (sourceCodes.ContainsKey(language)))
                return sourceCodes[language];
            return "";
        }

        #endregion source code methods

        #region variable methods

        /// <summary>
        /// Gets the value of the given variable.
        /// </summary>
        /// <param name="identifier">The name of the variable.</param>
        /// <param name="defaultValue">The default value to return if the variable does not exist.</param>
        /// <returns>The value of the variable.</returns>
        public object GetVariableValue(string identifier, string defaultValue)
        {
            // A null identifier is not passed to the lookup and goes straight to the default; a
            // variable stored with a null value is still returned as null, not replaced by the
            // default.
            if ((identifier != null) && this.variables.ContainsKey(identifier))
                return this.variables[identifier];
            return defaultValue;
        }

        /// <summary>
        /// Gets the value of the given variable.
        /// </summary>
        /// <param name="identifier">The name of the variable.</param>
        /// <returns>The value of the variable.</returns>
        public object GetVariableValue(string identifier)
        {
            // Missing variables yield null through this overload.
            return GetVariableValue(identifier, null);
        }

        #endregion variable methods

        #endregion evaluation methods
    }
}
