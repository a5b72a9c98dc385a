/*
 * Generate empties the shared state, then ReadParts walks each file's parts recursively, carrying
 * the dotted namespace and the file offset that nested parts' Start values count from. Types
 * become elements through the overridable CreateClassifier and CreateEnumeration, and members
 * become fields through CreateFields; each one is tagged with where its code stands. Base type
 * names are only collected in bases during the walk and resolved after every file is read, so a
 * base defined in a later file is still found. The namespaces dictionary, filled only through Add,
 * is shared by Generate, subclasses and GetNamespacesWithElements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Types;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// Makes UML elements of the parts that the parser read from source files: a class of each
    /// class, struct or interface (an interface carries the "interface" stereotype) with its fields
    /// and properties as attributes and its methods and constructors as operations, an enumeration
    /// of each enum, and a generalization (a realization for an interface) of each base type that
    /// the files define. Each element and field keeps where its code stands in tagged values
    /// (SourceCodePath, SourceCodeLanguage, SourceCodePosition, SourceCodeLength ...), and each
    /// element its namespace, by which the elements are grouped.
    /// </summary>
    public class UmlObjectStructureGenerator : IObjectStructureGenerator
    {
        /// <summary>
        /// Parts of these kinds become classifiers, and inside a body they are read as nested types
        /// instead of members.
        /// </summary>
        private static readonly HashSet<UnitType> ClassTypes = new HashSet<UnitType> { UnitType.Class, UnitType.Struct, UnitType.Interface };
        /// <summary>
        /// Only the first subpart of one of these kinds is taken as the body of a type.
        /// </summary>
        private static readonly HashSet<UnitType> BodyTypes = new HashSet<UnitType> { UnitType.ClassBody, UnitType.StructBody, UnitType.InterfaceBody, UnitType.EnumBody, UnitType.EnumBody2 };

        private readonly string language;
        private readonly Folder targetFolder;
        private readonly List<ParsedFile> files;
        /// <summary>
        /// Keyed by dotted namespace. Generate clears and refills this same instance, so a
        /// dictionary returned earlier by GetNamespacesWithElements changes with it.
        /// </summary>
        private readonly Dictionary<string, List<IModelElement>> namespaces = new Dictionary<string, List<IModelElement>>();
        /// <summary>
        /// One entry per base type name written in the code, holding the deriving element and the
        /// namespace its relation is added to.
        /// </summary>
        private readonly List<(ModelElement Element, string BaseName, string Namespace)> bases = new List<(ModelElement, string, string)>();

        protected Project Project { get; }

        /// <summary>Told the share of the files read (0 to 1) after each file.</summary>
        public Action<float> ShowProgressAction { get; set; }

        /// <param name="language">The language definition's name, kept in the SourceCodeLanguage tagged value.</param>
        /// <param name="project">The project the elements are made in.</param>
        /// <param name="targetFolder">The folder the elements go to (SourceCodeGroup); its project's paths are the ones kept.</param>
        public UmlObjectStructureGenerator(string language, Project project, Folder targetFolder, List<ParsedFile> files)
        {
            this.language = language;
            this.Project = project;
            this.targetFolder = targetFolder;
            this.files = files;
        }

        /// <summary>
        /// Can be called again, because it clears both collections first.
        /// </summary>
        public virtual List<IModelElement> Generate()
        {
            namespaces.Clear();
            bases.Clear();
            for (int i = 0; i < files.Count; i++)
            {
                ReadParts(files[i], files[i].Parts, "", 0);
                // With 4 files the values are 0.25, 0.5, 0.75 and 1; with no files the loop is
                // skipped, so there is no division by zero.
                ShowProgressAction?.Invoke((i + 1f) / files.Count);
            }
            // This snapshot holds only the types and their namespaces' elements, so a relation
            // made below is never matched as a base.
            var elements = namespaces.Values.SelectMany(x => x).ToList();
            foreach (var item in bases)
            {
                // Bases match by name alone, taking the first hit in any namespace; excluding the
                // element itself keeps a type from being linked to a same-named base as its own
                // parent.
                IModelElement relation = CreateRelation(item.Element, elements.FirstOrDefault(x => x != item.Element && x.Name == item.BaseName && x is ModelElement));
                if (relation != null)
                    Add(item.Namespace, relation);
            }
            // Rebuilt, not the earlier snapshot, so the relations just added are included.
            return namespaces.Values.SelectMany(x => x).ToList();
        }

        /// <summary>The generated elements by the namespace they stand in ("" for none).</summary>
        public Dictionary<string, List<IModelElement>> GetNamespacesWithElements()
        {
            return namespaces;
        }

        /// <summary>
        /// The offset is the position in the file of the text that these parts' Start values count
        /// from; top-level parts use 0.
        /// </summary>
        private void ReadParts(ParsedFile file, IEnumerable<ParsedPart> parts, string nmspace, int offset)
        {
            foreach (ParsedPart part in parts)
            {
                if (part.Type == UnitType.Namespace)
                {
                    string name = GetName(part);
                    // For example, namespace "B" inside "A" gives "A.B", and "A" at top level
                    // gives "A".
                    string nested = string.IsNullOrEmpty(nmspace) ? name : nmspace + "." + name;
                    ParsedPart body = Direct(part, UnitType.NamespaceBody).FirstOrDefault();
                    // A namespace without a body contributes nothing.
                    if (body != null)
                        ReadParts(file, body.SubParts, nested, ContentOffset(body, offset));
                }
                else if (ClassTypes.Contains(part.Type) || part.Type == UnitType.Enum)
                {
                    ModelElement element = part.Type == UnitType.Enum ? CreateEnumeration(part) : CreateClassifier(part, nmspace);
                    // An override that returns null skips the type together with its whole body,
                    // nested types included.
                    if (element == null)
                        continue;
                    Tag(element, file, part, offset);
                    element.AddTaggedValue(new TaggedValue("namespace", nmspace));
                    // Hidden; holds the element's name as generated.
                    element.AddTaggedValue(new TaggedValue("ReverseEngineered", element.Name) { IsHidden = true });
                    Add(nmspace, element);
                    ParsedPart body = part.SubParts.FirstOrDefault(x => BodyTypes.Contains(x.Type));
                    if (body == null)
                        continue;
                    // Members' Start values count from the body's content, not from the body's own
                    // start.
                    int bodyOffset = ContentOffset(body, offset);
                    foreach (ParsedPart member in body.SubParts)
                    {
                        // Nested types keep the enclosing namespace, not the outer type's name, so
                        // they are grouped beside it.
                        if (ClassTypes.Contains(member.Type) || member.Type == UnitType.Enum)
                            ReadParts(file, new[] { member }, nmspace, bodyOffset);
                        else
                            foreach (BaseField field in CreateFields(element, member))
                                Tag(field, file, member, bodyOffset);
                    }
                }
            }
        }

        /// <summary>The element of a class, struct or interface; the base types are kept for the relations.</summary>
        protected virtual ModelElement CreateClassifier(ParsedPart part, string nmspace)
        {
            // The Project property is used because the constructor stores it before any parts are
            // read.
            var element = new UmlClass(Project, GetName(part));
            element.Visibility = GetVisibility(part);
            element.IsAbstract = Has(part, UnitType.AbstractModifier);
            // Interface is checked first, so a part that is both an interface and a struct gets
            // only the "interface" stereotype.
            if (part.Type == UnitType.Interface || Has(part, UnitType.InterfaceModifier))
                element.AddStereotype("interface");
            else if (part.Type == UnitType.Struct || Has(part, UnitType.StructModifier))
                element.AddStereotype("struct");
            AddBases(element, part, nmspace);
            return element;
        }

        protected void AddBases(ModelElement element, ParsedPart part, string nmspace)
        {
            // Inherit and Implements parts are treated alike; which relation kind results is
            // decided later from the stereotypes.
            foreach (ParsedPart inherit in part.SubParts.Where(x => x.Type == UnitType.Inherit || x.Type == UnitType.Implements))
                foreach (ParsedPart type in Direct(inherit, UnitType.Type))
                    bases.Add((element, GetName(type), nmspace));
        }

        protected virtual ModelElement CreateEnumeration(ParsedPart part)
        {
            var enumeration = new UmlEnumeration(Project, GetName(part));
            enumeration.Visibility = GetVisibility(part);
            ParsedPart body = part.SubParts.FirstOrDefault(x => BodyTypes.Contains(x.Type));
            // Without a body the enumeration is kept with no items.
            foreach (ParsedPart item in body?.SubParts.Where(x => x.Type == UnitType.EnumItem) ?? Enumerable.Empty<ParsedPart>())
                enumeration.AddEnumerationItem(new EnumerationItemField(GetName(item), GetDefaultValue(item)));
            return enumeration;
        }

        /// <summary>The fields made of a member of a class body, already added to the element.</summary>
        protected virtual IEnumerable<BaseField> CreateFields(ModelElement element, ParsedPart member)
        {
            // Any other element, such as an enumeration, gets no fields.
            if (!(element is UmlClass umlClass))
                yield break;
            if (member.Type == UnitType.Field || member.Type == UnitType.Property || member.Type == UnitType.Constant)
            {
                // Read once from the outer member, so every declarator in the statement shares the
                // same type.
                string typeName = GetTypeName(member);
                // "int a, b;" declares b as a field part inside a's part, of a's type and modifiers
                foreach (ParsedPart declared in new[] { member }.Concat(Direct(member, UnitType.Field)))
                {
                    var attribute = new AttributeField(GetName(declared));
                    attribute.Type = Project.TypeManager.GetTypeByName(typeName, true);
                    attribute.Visibility = GetVisibility(member);
                    // The default value is per declarator; in "int a = 1, b;" only a has one.
                    attribute.DefaultValue = GetDefaultValue(declared);
                    // Constants count as static.
                    attribute.IsStatic = Has(member, UnitType.StaticModifier) || Has(member, UnitType.ConstantModifier);
                    umlClass.AddAttribute(attribute);
                    yield return attribute;
                }
            }
            else if (member.Type == UnitType.Method || member.Type == UnitType.Constructor || member.Type == UnitType.FactoryConstructor)
            {
                // Constructors take the class name and get no return type.
                var operation = new OperationField(member.Type == UnitType.Method ? GetName(member) : umlClass.Name);
                operation.ReturnType = member.Type == UnitType.Method ? Project.TypeManager.GetTypeByName(GetTypeName(member), true) : null;
                operation.Visibility = GetVisibility(member);
                operation.IsStatic = Has(member, UnitType.StaticModifier);
                operation.IsAbstract = Has(member, UnitType.AbstractModifier);
                operation.IsVirtual = Has(member, UnitType.VirtualModifier);
                // Parameters written directly under the member come first, then those inside a
                // Parameters group.
                foreach (ParsedPart parameter in Direct(member, UnitType.Parameter).Concat(Direct(member, UnitType.Parameters).SelectMany(x => Direct(x, UnitType.Parameter))))
                    operation.Parameters.Add(new OperationParameter(GetName(parameter), Project.TypeManager.GetTypeByName(GetTypeName(parameter), true)));
                umlClass.AddOperation(operation);
                yield return operation;
            }
        }

        /// <summary>The relation of an element to its base type, made when the files define the base.</summary>
        protected virtual IModelElement CreateRelation(ModelElement element, IModelElement baseElement)
        {
            if (baseElement == null)
                return null;
            // A realization is made only from a non-interface to an interface; an interface
            // extending an interface, or a class deriving from a class, gets a generalization.
            AbstractRelation relation = baseElement.Stereotypes.Contains("interface") && !element.Stereotypes.Contains("interface")
                ? new UmlRealization(Project, "")
                : new UmlGeneralization(Project, "");
            relation.FromItem = element;
            relation.ToItem = baseElement;
            return relation;
        }

        protected void Add(string nmspace, IModelElement element)
        {
            // The list of a namespace is made on its first element.
            if (!namespaces.TryGetValue(nmspace, out List<IModelElement> elements))
                namespaces.Add(nmspace, elements = new List<IModelElement>());
            elements.Add(element);
        }

        /// <summary>Where the part's code stands: the file (or code artifact), the language, the position and length.</summary>
        private void Tag(ITaggedValuable item, ParsedFile file, ParsedPart part, int offset)
        {
            // An artifact takes precedence over the file name; with neither, no path is kept, but
            // the tags below are still added.
            if (file.Artifact != null)
                item.AddTaggedValue(new TaggedValue("SourceCodePath", TaggedValueType.Reference, file.Artifact) { IsHidden = true });
            else if (file.FileName != null)
            {
                // Paths are made relative to the target folder's project when there is a folder,
                // else to this generator's project.
                item.AddTaggedValue(new TaggedValue("SourceCodePath", (targetFolder?.Project ?? Project).GetRelativePath(file.FileName)) { IsHidden = true });
                var info = new FileInfo(file.FileName);
                // Change date (UTC, round-trip format) and size in bytes are kept only for a file
                // that exists on disk.
                if (info.Exists)
                {
                    item.AddTaggedValue(new TaggedValue("SourceCodeFileChangeDate", info.LastWriteTimeUtc.ToString("o", CultureInfo.InvariantCulture)) { IsHidden = true });
                    item.AddTaggedValue(new TaggedValue("SourceCodeFileSize", info.Length.ToString(CultureInfo.InvariantCulture)) { IsHidden = true });
                }
            }
            item.AddTaggedValue(new TaggedValue("SourceCodeLanguage", language) { IsHidden = true });
            // For example, an offset of 120 and a Start of 15 give "135".
            item.AddTaggedValue(new TaggedValue("SourceCodePosition", (offset + part.Start).ToString(CultureInfo.InvariantCulture)) { IsHidden = true });
            item.AddTaggedValue(new TaggedValue("SourceCodeLength", part.Text.Length.ToString(CultureInfo.InvariantCulture)) { IsHidden = true });
            // Only model elements get the group; fields do not.
            if (targetFolder != null && item is IModelElement)
                item.AddTaggedValue(new TaggedValue("SourceCodeGroup", TaggedValueType.Reference, targetFolder) { IsHidden = true });
        }

        /// <summary>The offset in the file of the text that a block's parts count their Start from.</summary>
        private static int ContentOffset(ParsedPart block, int offset)
        {
            // For example, a block at Start 40 whose Content begins 2 characters into its Text
            // gives offset + 42; when Content is not found, IndexOf returns -1 and Max turns it
            // into 0.
            return offset + block.Start + Math.Max(0, block.Text.IndexOf(block.Content, StringComparison.Ordinal));
        }

        protected static IEnumerable<ParsedPart> Direct(ParsedPart part, UnitType type)
        {
            return part.SubParts.Where(x => x.Type == type);
        }

        protected static bool Has(ParsedPart part, UnitType type)
        {
            return part.SubParts.Any(x => x.Type == type);
        }

        protected static string GetName(ParsedPart part)
        {
            // A direct Name subpart wins; otherwise the Name text is searched for among all the
            // subparts.
            return (Direct(part, UnitType.Name).FirstOrDefault()?.Text ?? part.GetSubText(UnitType.Name)).Trim();
        }

        /// <summary>The text of the part's own type ("List&lt;int&gt;"); empty for none (void).</summary>
        protected static string GetTypeName(ParsedPart part)
        {
            return Direct(part, UnitType.Type).FirstOrDefault()?.Text.Trim() ?? "";
        }

        protected static string GetDefaultValue(ParsedPart part)
        {
            string text = Direct(part, UnitType.DefaultValue).FirstOrDefault()?.Text.Trim();
            // "= 5" becomes "5"; a missing or empty value becomes null.
            return string.IsNullOrEmpty(text) ? null : text.TrimStart('=').Trim();
        }

        protected static VisibilityType GetVisibility(ParsedPart part)
        {
            // The first modifier found wins in this order; package-protected maps to protected,
            // and no modifier at all gives package visibility.
            if (Has(part, UnitType.PublicModifier)) return VisibilityTypes.Public;
            if (Has(part, UnitType.ProtectedModifier) || Has(part, UnitType.PackageProtectedModifier)) return VisibilityTypes.Protected;
            if (Has(part, UnitType.PrivateModifier)) return VisibilityTypes.Private;
            return VisibilityTypes.Package;
        }
    }
}
