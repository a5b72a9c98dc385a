/*
 * Converts a flat sequence of parsed code units into UML class models: each class start creates a
 * UmlClass, and the fields and methods inside it become attributes and operations with types
 * resolved through the project's type manager. Generate walks the units once. A stack of class
 * contexts handles nested classes, and a stack of block markers tracks brace depth and which
 * opening brace belongs to a class or a method. Source text is collected per operation and per
 * class under the Language key, with placeholder tags marking where members sit in the class body.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.SourceCodeParsing.DefaultParser;
using ElleRen.Types;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.SourceCodeParsing.ObjectStructureGeneration
{
    /// <summary>
    /// Summary description for ObjectStructureGenerator.
    /// </summary>
    public class ObjectStructureGenerator
    {
        /// <summary>
        /// Source of the units that Generate iterates; it must be non-null before Generate is
        /// called.
        /// </summary>
        private ParsedResult parsedResult = null;

        /// <summary>
        /// Gets or sets ParsedResult.
        /// </summary>
        /// <value>ParsedResult.</value>
        public ParsedResult ParsedResult
        {
            get { return parsedResult; }
            set { parsedResult = value; }
        }

        /// <summary>
        /// Key under which source text is stored in each SourceCodeBody dictionary, so it should be
        /// set before Generate runs.
        /// </summary>
        private string language = "Undefined";

        /// <summary>
        /// Gets or sets Language.
        /// </summary>
        /// <value>Language.</value>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Generate resolves types through its own project argument, not through this property.
        /// </summary>
        private Project project;

        /// <summary>
        /// Gets or sets Project.
        /// </summary>
        /// <value>Project.</value>
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }    

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectStructureGenerator"/> class.
        /// </summary>
        /// <param name="parsedResult">The parsed result.</param>
        public ObjectStructureGenerator(ParsedResult parsedResult)
        {
            this.parsedResult = parsedResult;
        }

        /// <summary>
        /// Generates the specified project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public List<ModelElement> Generate(Project project)
        {
            // Holds every UmlClass created, nested ones included, in the order their class starts
            // appear.
            List<ModelElement> unitedList = new List<ModelElement>();

            // Enclosing class contexts are saved here while a nested class is being built and
            // restored when it ends.
            Stack<ClassParserContext> contextStack = new Stack<ClassParserContext>();            
            StringBuilder body = new StringBuilder();
            ClassParserContext context = null;
            OperationField currentOperation = null;
            
            // Each BlockStart pushes the marker held in blockContext, so a matching BlockEnd can
            // tell whether it closes a class body.
            Stack<CodeUnitType> blockStack = new Stack<CodeUnitType>();
            CodeUnitType blockContext = CodeUnitType.Unknown;        

            foreach (ParsedUnit unit in parsedResult.ParsedUnits)
            {
                CodeUnitType type = unit.ParsedBy.Type;

                // A new class suspends the current context, adds itself to the result, and writes
                // a class tag into the body that was active before switching to its own builder.
                if (type == CodeUnitType.ClassStart)
                {
                    if (context != null)
                    {
                        contextStack.Push(context);
                    }

                    context = new ClassParserContext();
                    context.ClassElement = new UmlClass(project, unit.GetFirstValueFor("Name"));
                    context.ClassElement.Visibility = GetVisibility(unit.GetFirstValueFor("Visibility"));
                    unitedList.Add(context.ClassElement);

                    if (body != null)
                    {
                        if (context.ClassElement.Uid != null)
                        {
                            body.Append("<#Class:");
                            body.Append(context.ClassElement.Uid);
                            body.Append(">");
                        }
                    }

                    body = context.Builder;
                    // The depth at the class start is recorded so later code can tell which units
                    // lie directly inside this class's braces.
                    context.NestingLevel = blockStack.Count;
                    // Marks the next opening brace as the class body, so the brace that closes it
                    // is recognised as the class end.
                    blockContext = CodeUnitType.ClassEnd;

                }
                else if (type == CodeUnitType.ClassEnd || (type == CodeUnitType.BlockEnd && blockStack.Count > 0 && blockStack.Peek() == CodeUnitType.ClassEnd))
                {
                    if (context != null)
                    {                        
                        // Throws if this class already has source stored under the same Language
                        // key, because Dictionary.Add rejects duplicates.
                        context.ClassElement.SourceCodeBody.Add(Language, body.ToString());                        
                        context = null;
                    }

                    if(contextStack.Count > 0)
                        context = contextStack.Pop();
                }

                if (context != null)
                {
                    if (type == CodeUnitType.FieldDefinition)
                    {
                        // Type names are built by concatenation, so for example TypeName "int"
                        // with ArrayType "[]" becomes "int[]"; a missing part adds nothing.
                        AttributeField attribute = new AttributeField(unit.GetFirstValueFor("Name"));
                        string typeName = unit.GetFirstValueFor("TypeName");
                        typeName += unit.GetFirstValueFor("GenericParam");
						typeName += unit.GetFirstValueFor("ArrayType");
                        attribute.Type = project.TypeManager.GetTypeByName(typeName, true);                        
                        attribute.Visibility = GetVisibility(unit.GetFirstValueFor("Visibility"));
                        attribute.DefaultValue = unit.GetFirstValueFor("DefaultValue");
                        attribute.IsStatic = unit.HasValueFor("Modifier", "static");
                        context.ClassElement.AddAttribute(attribute);

                        body.Append("<#Attribute:");
                        body.Append(attribute.Uid);
                        body.Append(">");
                    }
                    else if (type == CodeUnitType.MethodStart)
                    {                        
                        OperationField operation = new OperationField(unit.GetFirstValueFor("Name"));
                        string returnTypeName = unit.GetFirstValueFor("ReturnType");
                        returnTypeName += unit.GetFirstValueFor("GenericParam");
						returnTypeName += unit.GetFirstValueFor("ArrayType");
                        operation.IsStatic = unit.HasValueFor("Modifier", "static");
                        operation.IsVirtual = unit.HasValueFor("Modifier", "virtual");
                        operation.IsAbstract = unit.HasValueFor("Modifier", "abstract");

                        operation.ReturnType = project.TypeManager.GetTypeByName(returnTypeName, true);
                        
                        //Parameters
                        if (unit.Values.ContainsKey("ParamName"))
                        {
                            List<string> paramNames = unit.Values["ParamName"];
                            List<string> paramTypes;
                            if (unit.Values.ContainsKey("ParamType"))
                            {
                                paramTypes = unit.Values["ParamType"];
                            }
                            else
                            {
                                paramTypes = new List<string>();
                            }

                            // Parameters are paired by index only when the name and type counts
                            // match. With no types at all they are added untyped, and with any
                            // other mismatch no parameters are added.
                            if (paramNames.Count == paramTypes.Count)
                            {
                                for (int i = 0; i < paramNames.Count; i++)
                                {                                    
                                    OperationParameter parameter = new OperationParameter(paramNames[i]);
                                    parameter.Type = project.TypeManager.GetTypeByName(paramTypes[i], true);
                                    operation.Parameters.Add(parameter);
                                }
                            }
                            else if (paramTypes.Count == 0)
                            {
                                for (int i = 0; i < paramNames.Count; i++)
                                {
                                    OperationParameter parameter = new OperationParameter(paramNames[i]);
                                    operation.Parameters.Add(parameter);
                                }
                            }
                        }
                        //Parameters end

                        operation.Visibility = GetVisibility(unit.GetFirstValueFor("Visibility"));                        
                        context.ClassElement.AddOperation(operation);
                        currentOperation = operation;
                        // Makes the method's opening brace push the MethodEnd marker; the
                        // following BlockStart resets blockContext to Unknown.
                        blockContext = CodeUnitType.MethodEnd;

                        // The tag records the operation's position in the class body, while its
                        // code is stored on the operation itself.
                        body.Append("<#Operation:");
                        body.Append(currentOperation.Uid);
                        body.Append(">");

                    }
                    else if (unit.ParsedBy.Type == CodeUnitType.MethodEnd ||
                        (unit.ParsedBy.Type == CodeUnitType.BlockEnd && blockContext == CodeUnitType.MethodEnd))
                    {
                        currentOperation = null;
                    }
                    else if (type == CodeUnitType.Unknown || ((type == CodeUnitType.BlockStart || type == CodeUnitType.BlockEnd) && currentOperation != null))
                    {
                        //Добавляем исходный код

                        string code = unit.ParsedFrom;

                        if (currentOperation != null)
                        {
                            if (currentOperation.SourceCodeBody.ContainsKey(Language))
                            {
                                // Code is appended because one operation receives many units, one
                                // after another.
                                currentOperation.SourceCodeBody[Language] += code;
                            }
                            else
                                currentOperation.SourceCodeBody.Add(Language, code);
                        }

                        // Because the block stack is updated only after this step, the count here
                        // is the depth before the unit's own brace. For a class at level 0, whose
                        // brace makes the count 1, the method's opening brace is copied to the
                        // class body, but statements at count 2 are not.
                        if ((context.NestingLevel + 1) == blockStack.Count)
                        {
                            body.Append(code);
                        }
                    }
                }

                // Pushes and pops come after all handling above, so every check in this iteration
                // sees the depth that surrounds the current unit.
                if (type == CodeUnitType.BlockStart)
                {
                    blockStack.Push(blockContext);
                    blockContext = CodeUnitType.Unknown;
                }
                else if (blockStack.Count > 0 && type == CodeUnitType.BlockEnd)
                {
                    blockStack.Pop();
                }
            }

            return unitedList;
        }        

        /// <summary>
        /// Maps the four known visibility keywords; any other string, including null, falls back to
        /// Package.
        /// </summary>
        private VisibilityType GetVisibility(string visibilityName)
        {
            switch(visibilityName)
            {
                case "public": return VisibilityTypes.Public;
				case "private": return VisibilityTypes.Private;
				case "protected": return VisibilityTypes.Protected;				
				case "package" : return VisibilityTypes.Package;
            }

            return VisibilityTypes.Package;
        }        
    }
}
