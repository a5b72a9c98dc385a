/*
 * TemplateParser reads a template script line by line and returns every line as a
 * CommandWithParameters. While it does this, it collects the user-input questions in
 * UserInputCommands, grouped by Optional blocks. Optional blocks can nest, and a stack tracks
 * which block each line belongs to. UserInput and Optional commands share one name set, so only
 * the first command of a given name is recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.TemplateEvaluating.Parsing
{
    public class TemplateParser
    {
        private string script;

        public IReadOnlyList<ITemplateCommand> UserInputCommands
        {
            get { return userInputCommands; }
        }
        private List<ITemplateCommand> userInputCommands = new List<ITemplateCommand>();

        public TemplateParser(string script)
        {
            this.script = script;
        }

        //---------------------------------------------------------------------------------------------------
        public List<CommandWithParameters> Parse()
        {
            List<CommandWithParameters> allCommands = new List<CommandWithParameters>();
            // Both kinds share this name set, so a UserInput and an Optional with the same name
            // also count as duplicates.
            HashSet<string> definedCommands = new HashSet<string>();

            Stack<OptionalCommand> optionalCommandStack = new Stack<OptionalCommand>();
            // This always refers to the top of optionalCommandStack, or is null at top level, and
            // it decides where each new command is attached.
            OptionalCommand curOptionalCommand = null;

            // A null script is treated as empty and returns an empty list.
            foreach (var line in StringUtils.SplitLines(script ?? "").ToList())
            {
                /* Process Line
                 * Populate the variables based on the templates
                 * by finding the commands that they defined with in the file.
                 */
                CommandWithParameters commandWithParameters = new CommandWithParameters(line);
                // Every line is kept whatever its keyword, so the result has one entry for each
                // line of the script.
                allCommands.Add(commandWithParameters);

                // Find UserInput Commands
                if (commandWithParameters.KeywordPrefix == "UserInput")
                {
                    UserInputCommand userInputCommand = new UserInputCommand(
                        commandWithParameters.AssignmentIdentifier,
                        commandWithParameters.FirstPrefix,
                        commandWithParameters.Parameters);
                    // Non-Namespaced commands are global and defined only once in the order found.
                    if (!definedCommands.Contains(userInputCommand.Name))
                    {
                        definedCommands.Add(userInputCommand.Name);
                        // Example: an Optional line, a UserInput line, EndOptional, then another
                        // UserInput gives two top-level entries; the first UserInput is stored in
                        // the optional's NestedCommands.
                        if (curOptionalCommand == null)
                        {
                            userInputCommands.Add(userInputCommand);
                        }
                        else
                        {
                            curOptionalCommand.NestedCommands.Add(userInputCommand);
                        }
                    }
                }
                else if (commandWithParameters.KeywordPrefix == "Optional")
                {
                    OptionalCommand optionalCommand = new OptionalCommand(
                        commandWithParameters.FirstPrefix,
                        commandWithParameters.Parameters);
                    if (!definedCommands.Contains(optionalCommand.Name))
                    {

                        definedCommands.Add(optionalCommand.Name);
                        if (curOptionalCommand == null)
                        {
                            userInputCommands.Add(optionalCommand);
                        }
                        else
                        {
                            curOptionalCommand.NestedCommands.Add(optionalCommand);
                        }
                        // The block is pushed only when it is new, so its later lines nest under
                        // it.
                        optionalCommandStack.Push(optionalCommand);
                        curOptionalCommand = optionalCommand;
                    }
                }
                else if (commandWithParameters.FullCommand == "EndOptional")
                {
                    // An EndOptional with no open block leaves the stack unchanged.
                    if (optionalCommandStack.Count > 0)
                        optionalCommandStack.Pop();
                    // After closing a block, parsing returns to the enclosing block, or to the top
                    // level if none is open.
                    if (optionalCommandStack.Count == 0)
                    {
                        curOptionalCommand = null;
                    }
                    else
                    {
                        curOptionalCommand = optionalCommandStack.Peek();
                    }
                }
            }
            return allCommands;
        }
    }
}
