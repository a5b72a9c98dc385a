/*
 * Builds one shared list of template command groups, each tied to the kind of value its commands
 * apply to, and lets callers look commands up by name across all groups. The private constructor
 * fills the groups in a fixed order: first the "%" group of block keywords and UserInput with
 * typed parameters, then a null-type group of values that need no target, then one group per kind
 * of value. Commands added through AddGroup get only a name and a return type guessed from that
 * name. Keyword commands are created directly with their parameters. Every command passes through
 * Add, which links it back to its group before storing it.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Generation.TemplateEvaluating.Commands
{
    /// <summary>
    /// The commands that the template evaluator answers, grouped by the kind of value they are
    /// given ("%" the template keywords, null the values that need none), for the template
    /// editor's completion and help.
    /// </summary>
    public class TemplateCommandCatalog
    {
        /// <summary>
        /// Built once when the type is first used; the private constructor leaves this property as
        /// the only way to get an instance.
        /// </summary>
        public static TemplateCommandCatalog Default { get; } = new TemplateCommandCatalog();

        /// <summary>
        /// Filled only by AddGroup, so the order of groups is the order of the AddGroup calls in
        /// the constructor.
        /// </summary>
        public IList<TemplateCommandGroup> CommandGroups { get; } = new List<TemplateCommandGroup>();

        private TemplateCommandCatalog()
        {
            // The keyword group is kept in a variable so the block commands below can be added
            // with parameters, which AddGroup's list of bare names cannot express.
            TemplateCommandGroup keywords = AddGroup("%");
            // Each opening keyword takes one Command-typed Expression parameter and returns
            // nothing.
            foreach (string name in new[] { "If", "ElseIf", "ForEach", "Optional" })
                Add(keywords, new BlockTemplateCommand(name, BuiltInTypes.None, new TemplateCommandParameter("Expression", BuiltInTypes.Command)));
            // Else and the closing keywords take no parameters at all.
            foreach (string name in new[] { "Else", "EndIf", "EndFor", "EndOptional" })
                Add(keywords, new BlockTemplateCommand(name, BuiltInTypes.None));
            // The evaluator's ExecuteCommand reads the last written parameter of a UserInput line
            // as its default, which matches DefaultValue being declared last here.
            Add(keywords, new TemplateCommand("UserInput", BuiltInTypes.None, new TemplateCommandParameter("Caption", BuiltInTypes.String), new TemplateCommandParameter("DefaultValue", BuiltInTypes.String)));

            // This group mixes names that Evaluate or ExecuteForEach store as variables (Element,
            // Project, Context, Index, IsFirst, IsLast and others) with names that
            // EvaluateGlobalCommand computes (NewLine, Tab, Date, Concat, NextNumber, UniqueName).
            AddGroup(null, "Element", "Project", "Diagram", "Model", "DiagramElement", "Context", "NewLine", "Tab", "Date", "Time", "Language",
                "Concat", "NextNumber", "UniqueName", "Index", "IsFirst", "IsLast");
            // A name may appear in several groups (Name, Owner, Type, Documentation), which is why
            // GetCommands returns a list rather than one command.
            AddGroup("Element", "Name", "OriginalName", "Uid", "CustomID", "FullName", "Owner", "Documentation", "HtmlDocumentation", "HasDocumentation",
                "DocumentationLines", "SimpleHtmlDocumentationLines", "Stereotypes", "HasStereotype", "TaggedValues", "TaggedValue", "HasTaggedValue",
                "OwnedItems", "Relations", "PreviousState");
            // Return types here come only from GetReturnType, so Type and Owner are typed Object,
            // while IsArray and HasDefaultValue are typed Boolean.
            AddGroup("Attribute", "Multiplicity", "MinMultiplicity", "MaxMultiplicity", "IsArray", "Type", "ReplacedType", "OriginalType", "DefaultValue",
                "HasDefaultValue", "IsStatic", "Subsets", "Redefines", "Ordering", "Uniqueness", "AggregationKind", "Constraint", "IsDerived",
                "IsDerivedUnion", "IsID", "IsLeaf", "IsReadOnly", "IsUnique", "IsOrdered", "Class", "Owner");
            AddGroup("Operation", "Visibility", "ReturnType", "Type", "HasUndefinedType", "ReturnMultiplicity", "ReturnIsArray", "ReplacedReturnType",
                "OriginalReturnType", "HasDocumentation", "HasNestedDocumentation", "Documentation", "HtmlDocumentation", "SourceCodeBody", "HasReturnType",
                "HasPointerType", "HasNullableType", "HasReferenceType", "IsOverride", "IsOverloaded", "IsAbstract", "IsStatic", "IsVirtual", "IsUnique",
                "IsQuery", "IsOrdered", "IsRoot", "IsLeaf", "Method", "Concurrency", "Redefines", "IsConstructor", "Parameters", "Preconditions",
                "Postconditions", "Exceptions", "ParameterString", "DocumentationLines", "SimpleHtmlDocumentationLines", "Definition", "PreviousState");
            AddGroup("Parameter", "Name", "Type", "HasUndefinedType", "ReplacedType", "OriginalType", "HasDefaultValue", "DocumentationLines",
                "SimpleHtmlDocumentationLines", "Direction", "Documentation", "Definition", "DefaultValue", "Multiplicity", "IsArray", "IsInOut",
                "IsReference", "IsOut", "IsIn", "IsReturn", "HasPointerType", "HasNullableType", "HasReferenceType", "TaggedValues", "HasStereotype", "Stereotypes");
            AddGroup("Type", "Name", "NameWithParameters", "LocalName", "Parameters", "TemplateParameters", "Id", "HasClassifier", "Classifier", "IsNumber",
                "IsInteger", "IsString", "IsBoolean", "IsDateTime", "IsChar", "IsEnum", "IsGeneric", "IsNullable", "HasLength", "IsPointer", "IsReference");
            AddGroup("TypeParameter", "Name", "Kind", "Code", "Description", "Meaning", "Id", "IsNullable", "IsLength", "IsPointer", "IsReference", "IsOther",
                "IsFlag", "HasEnumValue", "HasNumericValue", "HasTextValue");
            AddGroup("Rule", "Name", "Constraint", "ConstraintType", "DocumentationLines", "SimpleHtmlDocumentationLines", "Documentation");
            AddGroup("EnumerationItem", "Uid", "CustomID", "Name", "Value", "DefaultValue", "Documentation", "HtmlDocumentation", "HasValue",
                "HasDefaultValue", "DocumentationLines", "SimpleHtmlDocumentationLines", "Class", "Owner", "Enumeration");
            AddGroup("ErdAttribute", "Uid", "CustomID", "Name", "Type", "TypeLength", "TypeName", "ReplacedType", "OriginalType", "DefaultValue",
                "DefaultValueName", "Description", "Documentation", "IsNullable", "IsPrimaryKey", "IsForeignKey", "IsAutoIncrement", "HasCollation",
                "Collation", "HasDefaultValue", "IsDefaultIdentity", "IdentitySeed", "IdentityIncrement", "HasTypeLength", "HasDescription", "RefEntity",
                "RefAttribute", "PreviousState", "Entity", "Owner");
            AddGroup("ErdRelationship", "Name", "FromAttributes", "ToAttributes", "PrimaryKeyAttributes", "ForeignKeyAttributes", "FromEntity", "ToEntity",
                "PrimaryKeyEntity", "ForeignKeyEntity");
            // The String and List groups name exactly the cases that EvaluateStringCommand and
            // EvaluateListCommand handle.
            AddGroup("String", "Length", "IsEmpty", "ToUpper", "ToLower", "Trim", "FirstToUpper", "FirstToLower", "Replace", "StartsWith", "EndsWith",
                "Contains", "Lines");
            AddGroup("List", "Count", "IsEmpty", "Any", "First", "Last", "Join");
        }

        /// <summary>
        /// The commands of that name, in every group.
        /// </summary>
        public List<TemplateCommand> GetCommands(string name)
        {
            // Groups are searched in insertion order. Name yields one entry for each group that
            // lists it, and an unknown name yields an empty list rather than null.
            return CommandGroups.SelectMany(x => x.Commands).Where(x => x.Name == name).ToList();
        }

        private TemplateCommandGroup AddGroup(string type, params string[] commandNames)
        {
            // The type is stored as given, including null and "%"; nothing here prevents two
            // groups from sharing a type.
            TemplateCommandGroup group = new TemplateCommandGroup(type);
            CommandGroups.Add(group);
            // Each name becomes a parameterless command whose return type is inferred from the
            // name alone.
            foreach (string name in commandNames)
                Add(group, new TemplateCommand(name, GetReturnType(name)));
            return group;
        }

        private static void Add(TemplateCommandGroup group, TemplateCommand command)
        {
            // Owner is set before the command is stored, so a command found through GetCommands
            // can report which group it came from.
            command.Owner = group;
            group.Commands.Add(command);
        }

        private static string GetReturnType(string name)
        {
            // Names are tested by prefix only, so IsFirst, HasStereotype, StartsWith and EndsWith
            // all become Boolean. Contains and Any must match in full.
            if (name.StartsWith("Is") || name.StartsWith("Has") || name.StartsWith("Starts") || name.StartsWith("Ends") || name == "Contains" || name == "Any")
                return BuiltInTypes.Boolean;
            // Only these four exact names are typed Number.
            if (name == "Count" || name == "Length" || name == "Index" || name == "NextNumber")
                return BuiltInTypes.Number;
            // Every other name, lists such as OwnedItems and texts such as Name alike, is typed
            // Object.
            return BuiltInTypes.Object;
        }
    }
}
