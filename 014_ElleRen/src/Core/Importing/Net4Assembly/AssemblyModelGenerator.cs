/*
 * Turns analyzed assembly classes into unattached model elements of the project, one element per
 * class and in the same order, so a caller can pair each class with its element by position. A
 * class flagged as an enumeration becomes an enumeration whose items are its fields; every other
 * class becomes a UML class whose fields become attributes and whose methods become operations
 * with their parameters. Type names are looked up through the project's type manager, and each
 * member's visibility comes from its access flags.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Importing.AssemblyImporting;
using ElleRen.Types;

namespace ElleRen.Core.Importing.Net4Assembly
{
    /// <summary>
    /// Makes the classes of an analyzed assembly into model elements of a project: a UML class
    /// with its fields as attributes and its methods as operations, or an enumeration with its
    /// items. The caller adds the returned elements to the project.
    /// </summary>
    public class AssemblyModelGenerator
    {
        private readonly Project project;

        public AssemblyModelGenerator(Project project)
        {
            this.project = project;
        }

        public List<ModelElement> Generate(IEnumerable<AnalyzedClass> classes)
        {
            // Select keeps the input order and yields exactly one element per class, which lets
            // the result be zipped with the input list.
            return classes.Select(Generate).ToList();
        }

        private ModelElement Generate(AnalyzedClass analyzedClass)
        {
            if (analyzedClass.IsEnumeration)
            {
                var enumeration = new UmlEnumeration(project, analyzedClass.Name);
                // the runtime's value__ field holds an enum's value; the others are its items
                foreach (AnalyzedField field in analyzedClass.Fields.Where(x => x.Name != "value__"))
                    enumeration.AddEnumerationItem(new EnumerationItemField(field.Name));
                return enumeration;
            }

            // Only IsEnumeration is checked, so every other analyzed class, whatever its kind,
            // ends up as a UmlClass.
            var umlClass = new UmlClass(project, analyzedClass.Name);
            foreach (AnalyzedField field in analyzedClass.Fields)
            {
                umlClass.AddAttribute(new AttributeField(field.Name)
                {
                    Type = project.TypeManager.GetTypeByName(field.Type, true),
                    IsStatic = field.IsStatic,
                    Visibility = GetVisibility(field.IsPublic, field.IsPrivate, field.IsProtected)
                });
            }
            foreach (AnalyzedMethod method in analyzedClass.Methods)
            {
                var operation = new OperationField(method.Name)
                {
                    IsStatic = method.IsStatic,
                    IsVirtual = method.IsVirtual,
                    IsAbstract = method.IsAbstract,
                    ReturnType = project.TypeManager.GetTypeByName(method.ReturnType, true),
                    Visibility = GetVisibility(method.IsPublic, method.IsPrivate, method.IsProtected)
                };
                // Parameters are added in the order the analyzed method lists them, so the
                // operation's signature keeps that order.
                foreach (var parameter in method.Parameters)
                {
                    operation.Parameters.Add(new OperationParameter(parameter.Name)
                    {
                        Type = project.TypeManager.GetTypeByName(parameter.Type, true)
                    });
                }
                umlClass.AddOperation(operation);
            }
            return umlClass;
        }

        /// <summary>
        /// The flags are tested in a fixed order and the first true one wins: (false, true, true)
        /// gives Private, and all false gives Package.
        /// </summary>
        private static VisibilityType GetVisibility(bool isPublic, bool isPrivate, bool isProtected)
        {
            return isPublic ? VisibilityTypes.Public
                : isPrivate ? VisibilityTypes.Private
                : isProtected ? VisibilityTypes.Protected
                : VisibilityTypes.Package;
        }
    }
}
