/*
 * Parses an object's fast-editor text. The "name : class" line is applied to the object at once.
 * The first partition's "name = value" lines become one SetObjectAttributesCommand. Each attribute
 * line is matched by name against a copy of the object's attributes taken at construction, so a
 * matched attribute's other data carries into the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Text.RegularExpressions;

namespace ElleRen.FastEditor.ElementParsers
{
    class ObjectParser : ElementParser
    {
        private List<UmlObjectAttribute> attributes = new List<UmlObjectAttribute>();

        private UmlObject Object { get { return (UmlObject)this.Element; } }

        public ObjectParser(Project project, UmlObject obj) : base(project, obj)
        {
            // Snapshot of the object's attributes, used only for matching lines by name.
            attributes = new List<UmlObjectAttribute>(obj.Attributes);
        }

        public override void ProcessParsedName(string name)
        {
            // Splits on every colon but reads only the first two pieces, so "o : A : B" names the
            // object "o" and looks up class "A".
            string[] parts = name.Split(new char[] { ':' });
            // Unlike the base hook, this sets the name directly instead of queuing a
            // RenameCommand.
            Object.Name = parts[0].Trim();
            if (parts.Length > 1)
            {
                string className = parts[1].Trim();
                IClassifier cls = Project.GetModelElementByName(className, typeof(IClassifier)) as IClassifier;

                if (cls == null)
                {
                    // A class name the project cannot resolve is kept as plain text in
                    // ClassifierName.
                    Object.ClassifierName = className;
                }
                else
                {
                    Object.ClassifierReference = cls;
                }
            }
            else
            {
                // With no colon, both the class text and the class reference are cleared.
                Object.ClassifierName = "";
                Object.ClassifierReference = null;
            }
        }

        public override void ProcessParsedOtherPartition(int partitionIndex, System.Collections.Generic.List<string> texts)
        {
            // Only the first partition after the name holds attribute lines; later ones are
            // ignored.
            if (partitionIndex == 0)
            {
                ProcessAttributes(texts);
            }
        }

        private void ProcessAttributes(System.Collections.Generic.List<string> texts)
        {
            List<UmlObjectAttribute> attrs = new List<UmlObjectAttribute>();
            foreach (string text in texts)
            {
                attrs.Add(ProcessAttribute(text));
            }

            this.Commands.Add(new Core.Commands.PropertiesCommands.SetObjectAttributesCommand(Object, attrs));
        }

        private UmlObjectAttribute ProcessAttribute(string text)
        {
            // Text before the first "=" is the name and the rest is the value: "a = b = c" gives
            // "a" and "b = c", and a line without "=" gives an empty value.
            Regex atRegex = new Regex(@"\s*([^=]*)?=?\s*(.*)", RegexOptions.IgnoreCase);
            Match atMatch = atRegex.Match(text);
            string name = atMatch.Groups[1].Value.Trim();
            string value = atMatch.Groups[2].Value.Trim();

            UmlObjectAttribute obj = attributes.FirstOrDefault(x => x.Name == name);
            if (obj == null)
            {
                obj = new UmlObjectAttribute();
            }
            else
            {
                // Builds a new attribute from the matched one through the constructor that takes
                // an attribute, then overwrites its name and value.
                obj = new UmlObjectAttribute(obj);
            }
            obj.Name = name;
            obj.Value = value;

            return obj;
        }
    }
}
