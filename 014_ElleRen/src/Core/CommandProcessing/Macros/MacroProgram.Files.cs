using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.CommandProcessing.Macros
{
    /// <summary>
    /// A macro in a file (*.simm): its name and its steps, each a command of the catalog by name
    /// with its arguments as text and type.
    /// </summary>
    public partial class MacroProgram
    {
        public void Save(string fileName)
        {
            new XDocument(ToXElement()).Save(fileName);
        }

        /// <summary>
        /// The macro as its file holds it (the project file holds the same element).
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement("macro", new XAttribute("name", Name ?? ""),
                Actions.Select(action => new XElement("action", new XAttribute("command", action.Command.Name),
                    action.Arguments.Select(SaveArgument))));
        }

        /// <summary>
        /// The macro of the file; a step whose command the catalog does not hold is left out.
        /// </summary>
        public static MacroProgram Load(string fileName)
        {
            return FromXElement(XDocument.Load(fileName).Root);
        }

        public static MacroProgram FromXElement(XElement root)
        {
            var macro = new MacroProgram { Name = (string)root.Attribute("name") };
            foreach (XElement actionElement in root.Elements("action"))
            {
                CommandDefinition command = CommandCatalog.Default.GetCommand((string)actionElement.Attribute("command") ?? "");
                if (command != null)
                {
                    macro.Actions.Add(new MacroAction(command, actionElement.Elements("argument").Select(LoadArgument)));
                }
            }
            return macro;
        }

        private static XElement SaveArgument(CommandArgument argument)
        {
            var element = new XElement("argument");
            if (argument.Data != null)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(argument.Data.GetType());
                element.Add(new XAttribute("type", argument.Data.GetType().AssemblyQualifiedName),
                    converter.ConvertToInvariantString(argument.Data));
            }
            return element;
        }

        /// <summary>
        /// The argument as it was saved; null when it was null or its type can't be read back from text.
        /// </summary>
        private static CommandArgument LoadArgument(XElement element)
        {
            Type type = Type.GetType((string)element.Attribute("type") ?? "", false);
            if (type == null)
            {
                return new CommandArgument(null);
            }
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            return new CommandArgument(converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromInvariantString(element.Value) : null);
        }
    }
}
