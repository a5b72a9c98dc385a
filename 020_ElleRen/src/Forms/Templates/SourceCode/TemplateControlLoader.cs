/*
 * Turns a TemplateFile's flat sequence of parts into a tree of editor elements. Load walks the
 * parts in order, adding each new element to the current container; GetCommandElement maps each
 * command string to an element and, for block commands, names the container that subsequent parts
 * should go into. A stack shared by both methods remembers the enclosing containers so that an end
 * command returns to the outer one.
 */
using System;
using System.Collections.Generic;
using ElleRen.Controls.TemplateEditor.Elements;
using ElleRen.Core.Generation.Templates;

namespace ElleRen.Forms.Templates.SourceCode
{
    public class TemplateControlLoader
    {
        TemplateFile file;
        /// <summary>
        /// The container that receives newly created elements while Load runs.
        /// </summary>
        IContainerTemplateElement currentContainer;

        public TemplateFile File
        {
            get { return file; }
            set { file = value; }
        }

        /// <summary>
        /// Holds the containers that were current before each open ForEach or If block.
        /// </summary>
        Stack<IContainerTemplateElement> containerStack =
            new Stack<IContainerTemplateElement>();

        public TemplateControlLoader(TemplateFile file)
        {
            this.file = file;        
        }

        /// <summary>
        /// Parts that are neither commands nor text are skipped.
        /// </summary>
        internal List<TemplateElement> Load()
        {
            var root = new RootTemplateElement();

            currentContainer = root;

            foreach (ITemplatePart part in file.Parts)
            {
                if (part is CommandPart)
                {
                    IContainerTemplateElement newContainer = null;
                    TemplateElement newPart =
                        GetCommandElement(((CommandPart)part).Command, ref newContainer);

                    // The block element is added to the outer container before the switch below,
                    // so it becomes a child there and later parts land inside it.
                    if (newPart != null)
                        currentContainer.AddElement(newPart);

                    if (newContainer != null)
                    {
                        currentContainer = newContainer;
                    }
                }
                else if (part is TextPart)
                {
                    currentContainer.AddElement(new TextTemplateElement(((TextPart)part).Text));
                }
            }

            // Only top-level elements are returned; nested ones are reached through their
            // containers.
            return root.Elements;
        }

        TemplateElement GetCommandElement(string command, ref IContainerTemplateElement newContainer)
        {
            // Saves the current container so the matching end command can return to it.
            if (command.StartsWith("ForEach:"))
            {
                containerStack.Push(currentContainer);
                newContainer = new CycleTemplateElement(command);
                return newContainer as TemplateElement;
            }
            // Either end command pops the same stack; with an empty stack newContainer stays null
            // and Load keeps the current container.
            if (command == "EndFor" || command == "EndIf")
            {
                if (containerStack.Count > 0)
                    newContainer = containerStack.Pop();
                return null;
            }
            else if (command.StartsWith("If:") || command.StartsWith("IfNot:"))
            {
                containerStack.Push(currentContainer);
                newContainer = new ConditionTemplateElement(command);
                return newContainer as TemplateElement;
            }
            else if (command.StartsWith("Set:"))
            {
                // Removes the four-character "Set:" prefix, so "Set:x=1" passes "x=1".
                return new ExpressionTemplateElement("Set", command.Substring(4));
            }

            // Any other command becomes a plain command element.
            return new CommandTemplateElement(command);

        }
    }
}
