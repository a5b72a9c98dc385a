/*
 * Turns a TemplateFile's flat parts into a tree of editor elements. Text parts become text
 * elements in the current container. Command parts are sorted by prefix: loop and condition
 * commands push the current container onto a stack and open a new one, EndFor and EndIf pop back
 * to the container below, and every other command becomes a leaf. Load hangs everything under a
 * fresh root and returns that root's children.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Generation.Templates;
using ElleRen.Controls.TemplateEditor.Elements;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using TemplateElement = ElleRen.Controls.TemplateEditor.Elements.TemplateElement;

namespace ElleRen.Forms.Templates.SourceCode
{
    public class TemplateControlLoader
    {
        private TemplateFile file;
        /// <summary>
        /// Load does not clear this stack, so containers left on it by one call remain for the
        /// next.
        /// </summary>
        Stack<IContainerTemplateElement> containerStack = new Stack<IContainerTemplateElement>();
        IContainerTemplateElement currentContainer;

        public TemplateFile File
        {
            get { return file; }
            set { file = value; }
        }

        public TemplateControlLoader(TemplateFile @file)
        {
            this.file = file;
        }

        internal List<TemplateElement> Load()
        {
            RootTemplateElement root = new RootTemplateElement();
            this.currentContainer = root;

            foreach (ITemplatePart part in file.Parts)
            {
                if (part is CommandPart)
                {
                    IContainerTemplateElement newContainer = null;
                    // newContainer comes back non-null only when the command opens a block or pops
                    // one.
                    TemplateElement element = GetCommandElement(((CommandPart)part).Command, ref newContainer);

                    if (element != null)
                    {
                        currentContainer.AddElement(element);
                    }

                    if (newContainer != null)
                    {
                        // An EndFor or EndIf with an empty stack leaves newContainer null, so the
                        // current container stays.
                        currentContainer = newContainer;
                    }
                }
                else if (part is TextPart)
                {
                    currentContainer.AddElement(
                        new TextTemplateElement(((TextPart)part).Text)); 
                }
            }

            // Only the root's children are returned, not the root itself.
            return root.Elements;
        }

        private TemplateElement GetCommandElement(string command, ref IContainerTemplateElement newContainer)
        {
            // Both "ForEach:Items" and "ForEach(...)" forms open a cycle container.
            if (command.StartsWith("ForEach:")
                || command.StartsWith("ForEach("))
            {
                containerStack.Push(currentContainer);
                newContainer = new CycleTemplateElement(command);
                return newContainer as TemplateElement;
            }
            else if (command == "EndFor" || command == "EndIf")
            {
                // EndFor and EndIf are handled alike: either one pops the most recently pushed
                // container, whatever its kind.
                if (containerStack.Count > 0)
                {
                    newContainer = containerStack.Pop();
                }
                return null;
            }
            else if (command.StartsWith("If:")
                || command.StartsWith("IfNot:")
                || command.StartsWith("ElseIf:")
                || command.StartsWith("Else"))
            {
                // ElseIf and Else also push the current container, so they nest inside their If.
                // For example, If:a, Else, EndIf adds the Else under the If, and the EndIf returns
                // to the If rather than to the If's parent.
                containerStack.Push(currentContainer);
                newContainer = new ConditionTemplateElement(command);
                return newContainer as TemplateElement;
            }
            else if (command.StartsWith("Set:"))
            {
                // Substring(4) drops the "Set:" prefix, so "Set:x=1" yields "x=1".
                return new ExpressionTemplateElement("Set", command.Substring(4));
            }
            else
            {
                // Every command that matches no prefix above becomes a plain leaf element.
                return new CommandTemplateElement(command);
            }
        }
    }
}
